/*
 * Builds row lists for generated document tables from Access databases opened through Jet OLE DB,
 * and hands them to hml_maker or hml_maker_sja. For the activity tables, get_changche_haldong_sj
 * reads tables "창" and "행" from sj1.mdb and sj2.mdb and looks up dates in year_table.mdb. The two
 * hml_chang methods take their rows and per-area hour arrays from g_siilsu_get.Form1.
 * h_sjjindo_allsubj splits the subjects into groups and asks the private overload for one table's
 * weekly rows per group and semester. Rows use も between cells and ヲ between a placeholder and its
 * value, and fields inside stored strings are split on レ.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.tukbulsil;
using dravalio.web_hamsu;
using dravalio.schoolmaster.g_siilsu_get;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Opens sj1.mdb, sj2.mdb and year_table.mdb from the working directory. It runs the
        /// four-argument overload with them and closes all three before returning that overload's
        /// list unchanged.
        /// </summary>
        private List<string> get_changche_haldong_sj(string syear)
        {
            OleDbConnection sj1_conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source = sj1.mdb");
            sj1_conn.Open();
            OleDbConnection sj2_conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source = sj2.mdb");
            sj2_conn.Open();
            OleDbConnection Connyear = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source = year_table.mdb");
            Connyear.Open();
            List<string> h_lt = get_changche_haldong_sj(sj1_conn, sj2_conn, Connyear, syear);
            sj1_conn.Close();
            sj2_conn.Close();
            Connyear.Close();
            return h_lt;
        }
        /// <summary>
        /// Works in two passes. Pass one scans "창" and "행" in both databases, collects each
        /// distinct area/sub-area pair as "digitレayoung" and counts rows per area in g_siis. Pass
        /// two re-queries every pair, gathers session number, date and text columns, orders the
        /// sessions and emits one row per session. The result is ordered by area digit, then
        /// sub-area, then session order.
        /// </summary>
        private List<string> get_changche_haldong_sj(OleDbConnection Connsj1, OleDbConnection Connsj2, OleDbConnection Conny, string syear)
        {
            List<string> im_lt = new List<string>(300);
            List<string> g_lt = new List<string>(30);
            // Indexed by the area number 0–3 from conv_chang_num. It counts every qualifying row
            // across both tables and both databases, and that count later appears as the area's
            // hour total.
            int[] g_siis = new int[5];
            OleDbCommand cmdi;
            OleDbDataReader DrDB_g;
            cmdi = new OleDbCommand("Select sgs, ayoung, sgno From 창", Connsj1);
            DrDB_g = cmdi.ExecuteReader();
            while (DrDB_g.Read())
            {
                #region
                // Rows with an empty sgno are skipped entirely, so they add neither to the area
                // count nor to the pair list.
                if (DrDB_g[2].ToString() != "")
                {
                    // In "창" the area comes from the first character of sgs, so an sgs starting
                    // with "동" maps to 1. Unrecognised characters give -1 and the row is dropped
                    // by the check below.
                    char s0 = DrDB_g[0].ToString()[0];
                    int snum = this.conv_chang_num(s0.ToString());
                    string sayoung = DrDB_g[1].ToString();
                    if (snum == -1 || sayoung == "") continue;
                    g_siis[snum]++;
                    // The area digit leads the key so that g_lt.Sort groups pairs by area. For
                    // example, area 1 with ayoung "축구" gives "1レ축구".
                    string m = snum.ToString() + "レ" + sayoung;
                    if (!g_lt.Contains(m))
                    {
                        g_lt.Add(m);
                    }
                }
                #endregion
            }
            DrDB_g.Close();

            // Same scan on the second database, feeding the same counters and list; the Contains
            // check means a pair found in both files is listed once.
            cmdi = new OleDbCommand("Select sgs, ayoung, sgno From 창", Connsj2);
            DrDB_g = cmdi.ExecuteReader();
            while (DrDB_g.Read())
            {
                #region
                if (DrDB_g[2].ToString() != "")
                {
                    char s0 = DrDB_g[0].ToString()[0];
                    int snum = this.conv_chang_num(s0.ToString());
                    string sayoung = DrDB_g[1].ToString();
                    if (snum == -1 || sayoung == "") continue;
                    g_siis[snum]++;
                    string m = snum.ToString() + "レ" + sayoung;
                    if (!g_lt.Contains(m))
                    {
                        g_lt.Add(m);
                    }
                }
                #endregion
            }
            DrDB_g.Close();

            // "행" stores the area in subj, which is passed whole to conv_chang_num. It therefore
            // only matches when subj is exactly one of the four single characters.
            cmdi = new OleDbCommand("Select subj, ayoung, sgno From 행", Connsj1);
            DrDB_g = cmdi.ExecuteReader();
            while (DrDB_g.Read())
            {
                #region
                if (DrDB_g[2].ToString() != "")
                {
                    int snum = this.conv_chang_num(DrDB_g[0].ToString());
                    string sayoung = DrDB_g[1].ToString();
                    if (snum == -1 || sayoung == "") continue;
                    g_siis[snum]++;
                    string m = snum.ToString() + "レ" + sayoung;
                    if (!g_lt.Contains(m))
                    {
                        g_lt.Add(m);
                    }
                }
                #endregion
            }
            DrDB_g.Close();

            // sj2 version of the "행" scan, again sharing g_siis and g_lt.
            cmdi = new OleDbCommand("Select subj, ayoung, sgno From 행", Connsj2);
            DrDB_g = cmdi.ExecuteReader();
            while (DrDB_g.Read())
            {
                #region
                if (DrDB_g[2].ToString() != "")
                {
                    int snum = this.conv_chang_num(DrDB_g[0].ToString());
                    string sayoung = DrDB_g[1].ToString();
                    if (snum == -1 || sayoung == "") continue;
                    g_siis[snum]++;
                    string m = snum.ToString() + "レ" + sayoung;
                    if (!g_lt.Contains(m))
                    {
                        g_lt.Add(m);
                    }
                }
                #endregion
            }
            DrDB_g.Close();
            // Because each key starts with its area digit, sorting puts pairs in area order before
            // sub-area.
            g_lt.Sort();
            foreach (string g in g_lt)
            {
                // Five parallel lists with one entry per session. Every read below adds to all
                // five, so one index gk later picks a consistent session.
                List<string> ganesu_lt = new List<string>(30);
                List<string> ganemd_lt = new List<string>(30);
                List<string> ganesubj_lt = new List<string>(30);
                List<string> ganesdan_lt = new List<string>(30);
                List<string> ganestjun_lt = new List<string>(30);
                string[] gs = g.Split('レ');

                // gs[0] here is always "0"–"3", because pairs that mapped to -1 were never added,
                // so the name is non-empty. The syear check inside only changes the label for area
                // 0.
                string chang_full_nm = this.conv_changnum_full(gs[0], syear);
                // For example, 34 qualifying rows for area 0 give the area name, a line break and
                // "(34시간)". This total covers every sub-area of the area, unlike chang_gan_size
                // below.
                string chang_full_nm1 = chang_full_nm + "\r\n(" + g_siis[int.Parse(gs[0])] + "시간)";
                if (chang_full_nm != "")
                {
                    #region
                    // "창" rows are matched here on the full area name in sgs plus ayoung, with
                    // single quotes doubled before they go into the SQL text.
                    cmdi = new OleDbCommand("Select sgno, sdan, ssub, stjun From 창 where sgs = '" + chang_full_nm.Replace("'", "''") + "' and ayoung = '" + gs[1].Replace("'", "''") + "'", Connsj1);
                    DrDB_g = cmdi.ExecuteReader();
                    while (DrDB_g.Read())
                    {
                        string ganesu = DrDB_g[0].ToString();
                        if (ganesu == "") continue;
                        ganesu_lt.Add(ganesu);
                        // Each session number is looked up in year_table for its date text. An
                        // unmatched number yields "", but the row is still kept, so the five lists
                        // stay the same length.
                        ganemd_lt.Add(this.get_mmddyy_fromyeartble(ganesu, Conny));
                        ganesdan_lt.Add(DrDB_g[1].ToString());
                        ganesubj_lt.Add(DrDB_g[2].ToString());
                        ganestjun_lt.Add(DrDB_g[3].ToString());
                    }
                    DrDB_g.Close();

                    cmdi = new OleDbCommand("Select sgno, sdan, ssub, stjun From 창 where sgs = '" + chang_full_nm.Replace("'", "''") + "' and ayoung = '" + gs[1].Replace("'", "''") + "'", Connsj2);
                    DrDB_g = cmdi.ExecuteReader();
                    while (DrDB_g.Read())
                    {
                        string ganesu = DrDB_g[0].ToString();
                        if (ganesu == "") continue;
                        ganesu_lt.Add(ganesu);
                        ganemd_lt.Add(this.get_mmddyy_fromyeartble(ganesu, Conny));
                        ganesdan_lt.Add(DrDB_g[1].ToString());
                        ganesubj_lt.Add(DrDB_g[2].ToString());
                        ganestjun_lt.Add(DrDB_g[3].ToString());
                    }
                    DrDB_g.Close();

                    // "행" is matched on the first character of the full name, the same character
                    // conv_chang_num reads; for example "봉사활동"[0] is "봉".
                    cmdi = new OleDbCommand("Select sgno, sub, nae, sdan, stjun From 행 where subj = '" + chang_full_nm[0].ToString().Replace("'", "''") + "' and ayoung = '" + gs[1].Replace("'", "''") + "'", Connsj1);
                    DrDB_g = cmdi.ExecuteReader();
                    while (DrDB_g.Read())
                    {
                        string ganesu = DrDB_g[0].ToString();
                        if (ganesu == "") continue;
                        ganesu_lt.Add(ganesu);
                        ganemd_lt.Add(this.get_mmddyy_fromyeartble(ganesu, Conny));
                        string ganesdan = DrDB_g[3].ToString();
                        // When "행" has no sdan, the sub column is shown instead with a leading
                        // "◈". stjun gets the same fallback a few lines below.
                        if (ganesdan == "") ganesdan = "◈" + DrDB_g[1].ToString();
                        ganesdan_lt.Add(ganesdan);
                        ganesubj_lt.Add(DrDB_g[2].ToString());
                        string ganestjun = DrDB_g[4].ToString();
                        if (ganestjun == "") ganestjun = "◈" + DrDB_g[1].ToString();
                        ganestjun_lt.Add(ganestjun);
                    }
                    DrDB_g.Close();

                    // sj2 version of the "행" session read, appending to the same five lists.
                    cmdi = new OleDbCommand("Select sgno, sub, nae, sdan, stjun From 행 where subj = '" + chang_full_nm[0].ToString().Replace("'", "''") + "' and ayoung = '" + gs[1].Replace("'", "''") + "'", Connsj2);
                    DrDB_g = cmdi.ExecuteReader();
                    while (DrDB_g.Read())
                    {
                        string ganesu = DrDB_g[0].ToString();
                        if (ganesu == "") continue;
                        ganesu_lt.Add(ganesu);
                        ganemd_lt.Add(this.get_mmddyy_fromyeartble(ganesu, Conny));
                        string ganesdan = DrDB_g[3].ToString();
                        if (ganesdan == "") ganesdan = "◈" + DrDB_g[1].ToString();
                        ganesdan_lt.Add(ganesdan);
                        ganesubj_lt.Add(DrDB_g[2].ToString());
                        string ganestjun = DrDB_g[4].ToString();
                        if (ganestjun == "") ganestjun = "◈" + DrDB_g[1].ToString();
                        ganestjun_lt.Add(ganestjun);
                    }
                    DrDB_g.Close();
                    #endregion
                }

                // Counts the sessions actually found for this one sub-area. It can differ from the
                // per-area figure in chang_full_nm1, which sums all sub-areas.
                int chang_gan_size = ganemd_lt.Count;
                string chang_gan_nm1 = gs[1] + "\r\n(" + chang_gan_size + "시간)";
                List<int> gorder = new List<int>(chang_gan_size);
                for (int gi = 0; gi < chang_gan_size; gi++) gorder.Add(gi);
                // Orders indices by session number text: shorter strings first, then ordinal
                // order, then original position. So "9" comes before "10", equal numbers keep
                // their read order, and the five lists themselves are never reordered.
                gorder.Sort((x, y) => ganesu_lt[x].Length != ganesu_lt[y].Length ? ganesu_lt[x].Length.CompareTo(ganesu_lt[y].Length) : (string.CompareOrdinal(ganesu_lt[x], ganesu_lt[y]) != 0 ? string.CompareOrdinal(ganesu_lt[x], ganesu_lt[y]) : x.CompareTo(y)));
                for (int gi = 0; gi < ganemd_lt.Count; gi++)
                {
                    // a is the 1-based display position, so the 3rd of 12 sessions gets cursihi
                    // "3/12". gk maps that position back to the list index.
                    int a = gi + 1;
                    int gk = gorder[gi];
                    string cursihi = a.ToString() + "/" + chang_gan_size.ToString();
                    // The part before ム is only a sort key: area digit, sub-area label, then the
                    // zero-padded position in session number order. It is removed after sorting.
                    im_lt.Add(gs[0] + "_" + chang_gan_nm1 + "_" + a.ToString().PadLeft(chang_gan_size.ToString().Length, '0') + "ム" + chang_full_nm1 + "も" + chang_gan_nm1 + "も" + ganemd_lt[gk] + "も" + ganesubj_lt[gk] + "も" + ganestjun_lt[gk] + "も" + cursihi + "も" + ganesdan_lt[gk]);
                }
            }
            // Sorts on the prefix key. Padding the position to the digit width of chang_gan_size
            // ("01" to "12" for 12 sessions) keeps 10 after 9 within one sub-area.
            im_lt.Sort();
            List<string> g_lt2 = new List<string>(im_lt.Count);
            foreach (string m1 in im_lt)
            {
                // Keeps only the text after ム, which is the actual row of seven も-separated cells.
                g_lt2.Add(m1.Split('ム')[1]);
            }
            return g_lt2;
        }
        /// <summary>
        /// Maps an area digit to its display name, where "0" depends on whether syear is "1" to
        /// "4". Any other input returns "", and the caller then skips its queries for that pair.
        /// </summary>
        private string conv_changnum_full(string a, string syear)
        {
            #region
            switch (a)
            {
                case "0":
                    if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                        return "자율⋅자치활동";
                    else
                        return "자율활동";
                case "1":
                    return "동아리활동";
                case "2":
                    return "봉사활동";
                case "3":
                    return "진로활동";
                default:
                    return "";
            }
            #endregion
        }
        /// <summary>
        /// Reverse of conv_changnum_full, keyed by a single character. Anything else, including
        /// longer strings, returns -1, which callers must drop before using the result as an index
        /// into g_siis.
        /// </summary>
        private int conv_chang_num(string a)
        {
            #region
            switch (a)
            {
                case "자":
                    return 0;
                case "동":
                    return 1;
                case "봉":
                    return 2;
                case "진":
                    return 3;
                default:
                    return -1;
            }
            #endregion
        }
        /// <summary>
        /// Looks up a session number in year_table's anow column through a bound parameter. It
        /// returns the first row as adate followed by aday in parentheses, or "" when no row
        /// matches.
        /// </summary>
        private string get_mmddyy_fromyeartble(string sgno, OleDbConnection Conny)
        {
            string overtxt = "";
            OleDbCommand cmdo;
            OleDbDataReader DrDB_o;
            cmdo = new OleDbCommand("Select adate, aday From year_table Where anow = ?", Conny);
            cmdo.Parameters.AddWithValue("?", sgno);
            DrDB_o = cmdo.ExecuteReader();
            while (DrDB_o.Read())
            {
                #region
                overtxt = DrDB_o[0].ToString() + "(" + DrDB_o[1].ToString() + ")";
                // Only the first matching row is used, even if several rows share the same anow.
                break;
                #endregion
            }
            DrDB_o.Close();
            return overtxt;
        }
        /// <summary>
        /// Builds a one-table document of activity hours for one grade. The rows and the per-area
        /// hours array siis come from g_siilsu; the rows are passed on unchanged, and the hours
        /// become a summary value for the "○시간" placeholder.
        /// </summary>
        public void hml_chang_hsy(string syear)
        {
            List<List<string>> hmlsm_list = new List<List<string>>();
            List<List<string>> dk_lt = new List<List<string>>();
            List<List<string>> depsp_lt = new List<List<string>>();
            List<List<string>> depsm_lt = new List<List<string>>();
            List<List<string>> boldark = new List<List<string>>();
            List<List<string>> boldccm = new List<List<string>>();
            List<string> dan_lt = new List<string>();
            List<string> ddan_lt = new List<string>();
            List<string> cuju_lt = new List<string>();
            List<string> bold_lt = new List<string>();
            List<string> page_lt = new List<string>();

            List<int> dankan_ga = new List<int>();
            List<int> hmlsl_kan = new List<int>();

            Cursor.Current = Cursors.WaitCursor;
            g_siilsu_get.Form1 g_siilsu = new g_siilsu_get.Form1(1);
            List<string> ganesu = new List<string>();
            int[] siis;
            foreach (string s in g_siilsu.get_changche_hsy(syear, out siis))
            {
                ganesu.Add(s);
            }

            string changche_str = "";
            string[] changche_nm = { "자율활동", "동아리활동", "봉사활동", "진로활동" };
            // For syear "1" to "4" there are three area labels, otherwise four. Labels are read by
            // position alongside siis.
            if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
            {
                changche_nm = new string[] { "자율⋅자치활동", "동아리활동", "진로활동" };
            }
            for (int c = 0; c < siis.Length; c++)
            {
                // For example, syear "2" with siis {34, 34, 17} gives "▪ 자율⋅자치활동(34) ▪ 동아리활동(34) ▪
                // 진로활동(17)" after Trim.
                changche_str += "▪ " + changche_nm[c] + "(" + siis[c] + ") ";
            }
            changche_str = changche_str.Trim();
            List<string> gan_head_lt = new List<string>();
            List<string> gan_tail_lt = new List<string>();
            // Each placeholder in gan_head_lt pairs with the value at the same index in
            // gan_tail_lt. The first three get empty values and the hours placeholder gets the
            // summary.
            gan_head_lt.Add("20○○학년도");
            gan_tail_lt.Add("");
            gan_head_lt.Add("○학기");
            gan_tail_lt.Add("");
            gan_head_lt.Add("○학년 ○반");
            gan_tail_lt.Add("");
            gan_head_lt.Add("○시간");
            gan_tail_lt.Add(changche_str);

            // The hours pair is also placed in the list sent to hml_maker as depsp_lt.
            ddan_lt.Add("○시간ヲ" + changche_str);
            Cursor.Current = Cursors.Default;
            for (int c = 0; c < gan_head_lt.Count; c++)
            {
                dan_lt.Add(gan_head_lt[c] + "ヲ" + gan_tail_lt[c]);
            }
            string title_nm = "창의적체험활동_영역별_시수계획-" + syear + "학년";
            string tablename = "chang_hsy";
            // Each outer list holds exactly one inner list for the single table. dankan_ga gets 0
            // and hmlsl_kan gets 1 at the matching index.
            hmlsm_list.Add(ganesu);
            dk_lt.Add(dan_lt);
            depsp_lt.Add(ddan_lt);
            boldark.Add(cuju_lt);
            boldccm.Add(bold_lt);
            dankan_ga.Add(0);
            hmlsl_kan.Add(1);
            int m = 0;
            hml_maker(tablename, hmlsm_list, null, null, depsm_lt, dk_lt, depsp_lt, title_nm
                , dankan_ga, true, false, true,
                "010", 0, "11111111", 3, hmlsl_kan, "", boldark, boldccm, null, true, null, 0, m,
                null, false, 1, "", "", "", "", "", "", null, null, null, 2000);
        }
        /// <summary>
        /// Same single-table layout as hml_chang_hsy but with no grade argument. Here the summary
        /// lists hours per grade instead of per area.
        /// </summary>
        public void hml_chang_hs()
        {
            List<List<string>> hmlsm_list = new List<List<string>>();
            List<List<string>> dk_lt = new List<List<string>>();
            List<List<string>> depsp_lt = new List<List<string>>();
            List<List<string>> depsm_lt = new List<List<string>>();
            List<List<string>> boldark = new List<List<string>>();
            List<List<string>> boldccm = new List<List<string>>();
            List<string> dan_lt = new List<string>();
            List<string> ddan_lt = new List<string>();
            List<string> cuju_lt = new List<string>();
            List<string> bold_lt = new List<string>();
            List<string> page_lt = new List<string>();

            List<int> dankan_ga = new List<int>();
            List<int> hmlsl_kan = new List<int>();

            Cursor.Current = Cursors.WaitCursor;
            g_siilsu_get.Form1 g_siilsu = new g_siilsu_get.Form1(1);
            List<string> ganesu = new List<string>();
            int[] siis;
            foreach (string s in g_siilsu.get_changche_hs(out siis))
            {
                ganesu.Add(s);
            }
            string changche_str = "";

            // For example, siis {102, 102, 68} gives "1학년(102) 2학년(102) 3학년(68)".
            for (int c = 0; c < siis.Length; c++)
            {
                int a = c + 1;
                changche_str += a.ToString() + "학년(" + siis[c] + ") ";
            }
            changche_str = changche_str.Trim();

            List<string> gan_head_lt = new List<string>();
            List<string> gan_tail_lt = new List<string>();
            gan_head_lt.Add("20○○학년도");
            gan_tail_lt.Add("");
            gan_head_lt.Add("○학기");
            gan_tail_lt.Add("");
            gan_head_lt.Add("○학년 ○반");
            gan_tail_lt.Add("");
            // Unlike hml_chang_hsy, this hours pair goes only into ddan_lt; the header list keeps
            // its three year, semester and class pairs.
            ddan_lt.Add("○시간ヲ" + changche_str);
            Cursor.Current = Cursors.Default;
            for (int c = 0; c < gan_head_lt.Count; c++)
            {
                dan_lt.Add(gan_head_lt[c] + "ヲ" + gan_tail_lt[c]);
            }
            string title_nm = "창의적체험활동_영역별_시수계획";
            string tablename = "chang_hs";
            hmlsm_list.Add(ganesu);
            dk_lt.Add(dan_lt);
            depsp_lt.Add(ddan_lt);
            boldark.Add(cuju_lt);
            boldccm.Add(bold_lt);
            dankan_ga.Add(0);
            hmlsl_kan.Add(1);
            int m = 0;
            hml_maker(tablename, hmlsm_list, null, null, depsm_lt, dk_lt, depsp_lt, title_nm
                , dankan_ga, true, false, true,
                "010", 0, "11111111", 3, hmlsl_kan, "", boldark, boldccm, null, true, null, 0, m,
                null, false, 1, "", "", "", "", "", "", null, null, null, 2000);
        }
        /// <summary>
        /// Builds the full-subject progress table for one class and returns what hml_maker_sja
        /// returns. It returns "" early when a subject list has a count with no grouping rule.
        /// </summary>
        public string h_sjjindo_allsubj(string syear, string hakgi)
        {
            List<List<string>> hmlsm_list = new List<List<string>>();
            List<List<string>> dk_lt = new List<List<string>>();
            List<List<string>> depsp_lt = new List<List<string>>();
            List<List<string>> depsm_lt = new List<List<string>>();

            List<int> dankan_ga = new List<int>();
            List<int> hmldan_ga = new List<int>();
            List<int> hmlsl_kan = new List<int>();
            // The subject list comes from orid.ini, section "subjlong", key syear. A second copy
            // is read into subjm for the second semester.
            string subj = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear);
            g_siilsu_get.Form1 g_siilsu = new g_siilsu_get.Form1(1);

            string Conn_file_name = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = year_table.mdb";
            if (sj_dbpath != "") Conn_file_name = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = " + sj_dbpath + "\\year_table.mdb";
            OleDbConnection Conn = new OleDbConnection(Conn_file_name);
            Conn.Open();

            // Positions 0 and 1 of hakj_sisu1 decide whether A and B are added to the
            // first-semester list, and positions 2 and 3 decide the same for the second.
            int[] hakj_sisu1 = g_siilsu.hakgi_hakja_sisu2(syear, Conn);
            Conn.Close();

            if (hakj_sisu1[0] > 0) subj += ",A";
            if (hakj_sisu1[1] > 0) subj += ",B";
            string subjm = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear);
            if (hakj_sisu1[2] > 0) subjm += ",A";
            if (hakj_sisu1[3] > 0) subjm += ",B";

            string[] gans = subj.Split(',');
            // The entry count picks the table grouping, and each size set sums to that count (7 is
            // 3+4, 13 is 4+4+5), so the loop below uses every entry exactly once. Counts of 9,
            // below 6 or above 13 return "" with nothing built.
            int gol_fage = gans.Length;
            int[] subj_gaes;
            if (gol_fage == 6) subj_gaes = new int[] { 3, 3 };
            else if (gol_fage == 7) subj_gaes = new int[] { 3, 4 };
            else if (gol_fage == 8) subj_gaes = new int[] { 4, 4 };
            else if (gol_fage == 10) subj_gaes = new int[] { 3, 3, 4 };
            else if (gol_fage == 11) subj_gaes = new int[] { 3, 4, 4 };
            else if (gol_fage == 12) subj_gaes = new int[] { 4, 4, 4 };
            else if (gol_fage == 13) subj_gaes = new int[] { 4, 4, 5 };
            else return "";
            // subj_ga[a] holds one table's consecutive subjects. For example, 7 entries fill
            // indices {0,1,2} and {3,4,5,6}.
            List<string>[] subj_ga = new List<string>[subj_gaes.Length];
            int subj_gaec = 0;
            for (int a = 0; a < subj_gaes.Length; a++)
            {
                subj_ga[a] = new List<string>();
                for (int b = 0; b < subj_gaes[a]; b++)
                {
                    subj_ga[a].Add(gans[subj_gaec]);
                    subj_gaec++;
                }
            }
            // Same grouping for the second-semester list, which can differ from the first because
            // its A and B flags are set separately.
            gans = subjm.Split(',');
            gol_fage = gans.Length;

            if (gol_fage == 6) subj_gaes = new int[] { 3, 3 };
            else if (gol_fage == 7) subj_gaes = new int[] { 3, 4 };
            else if (gol_fage == 8) subj_gaes = new int[] { 4, 4 };
            else if (gol_fage == 10) subj_gaes = new int[] { 3, 3, 4 };
            else if (gol_fage == 11) subj_gaes = new int[] { 3, 4, 4 };
            else if (gol_fage == 12) subj_gaes = new int[] { 4, 4, 4 };
            else if (gol_fage == 13) subj_gaes = new int[] { 4, 4, 5 };
            else return "";
            List<string>[] subj_ga1 = new List<string>[subj_gaes.Length];
            subj_gaec = 0;
            for (int a = 0; a < subj_gaes.Length; a++)
            {
                subj_ga1[a] = new List<string>();
                for (int b = 0; b < subj_gaes[a]; b++)
                {
                    subj_ga1[a].Add(gans[subj_gaec]);
                    subj_gaec++;
                }
            }

            // An empty sj_dbpath means the files are read from the working directory; otherwise
            // the folder is prefixed. The sm_md connection serves both semester passes and is
            // closed after both.
            Conn_file_name = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = sm_md.mdb";
            if (sj_dbpath != "") Conn_file_name = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = " + sj_dbpath + "\\sm_md.mdb";

            OleDbConnection Conn_smmd = new OleDbConnection(Conn_file_name);
            Conn_smmd.Open();
            //hakgi sm 생성
            if (hakgi == "1" || hakgi == "0")
            {
                // Runs when hakgi is "1" or "0", so "0" builds tables for both semesters, first
                // semester first.
                Conn_file_name = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = sj1.mdb";
                if (sj_dbpath != "") Conn_file_name = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = " + sj_dbpath + "\\sj1.mdb";
                OleDbConnection Conn_sj = new OleDbConnection(Conn_file_name);
                Conn_sj.Open();
                for (int a = 0; a < subj_ga.Length; a++)
                {
                    List<string> dbnae_lt, replace_tablehead_lt, replace_tabletail_lt, nae_replace_lt;
                    // Each group becomes one table. Its four out lists go to the same index of the
                    // four outer lists, and dankan_ga records how many subjects that table holds.
                    this.h_sjjindo_allsubj(subj_ga[a], syear, (1).ToString(), Conn_smmd, Conn_sj, out dbnae_lt, out replace_tablehead_lt, out replace_tabletail_lt, out nae_replace_lt);
                    hmlsm_list.Add(dbnae_lt);
                    dk_lt.Add(replace_tablehead_lt);
                    depsp_lt.Add(replace_tabletail_lt);
                    depsm_lt.Add(nae_replace_lt);
                    dankan_ga.Add(subj_ga[a].Count);
                    hmldan_ga.Add(0);
                    hmlsl_kan.Add(1);
                }
                Conn_sj.Close();
            }
            if (hakgi == "2" || hakgi == "0")
            {
                // Second-semester pass, run for hakgi "2" or "0". It appends after any
                // first-semester tables, using the subjm grouping.
                Conn_file_name = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = sj2.mdb";
                if (sj_dbpath != "") Conn_file_name = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source = " + sj_dbpath + "\\sj2.mdb";

                OleDbConnection Conn_sj = new OleDbConnection(Conn_file_name);
                Conn_sj.Open();
                for (int a = 0; a < subj_ga1.Length; a++)
                {
                    List<string> dbnae_lt, replace_tablehead_lt, replace_tabletail_lt, nae_replace_lt;
                    this.h_sjjindo_allsubj(subj_ga1[a], syear, (2).ToString(), Conn_smmd, Conn_sj, out dbnae_lt, out replace_tablehead_lt, out replace_tabletail_lt, out nae_replace_lt);
                    hmlsm_list.Add(dbnae_lt);
                    dk_lt.Add(replace_tablehead_lt);
                    depsp_lt.Add(replace_tabletail_lt);
                    depsm_lt.Add(nae_replace_lt);
                    dankan_ga.Add(subj_ga1[a].Count);
                    hmldan_ga.Add(0);
                    hmlsl_kan.Add(1);
                }
                Conn_sj.Close();
            }
            Conn_smmd.Close();
            string stablename = "sja";
            #region 제목

            string ayear = "";
            // The class number comes from usd.ini (login, aban) using the same folder rule as the
            // databases, and it goes into the title.
            if (sj_dbpath == "") ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
            else ayear = inicls.IniControl.getIni(sj_dbpath + "\\usd.ini", "login", "aban");
            string title_nm = syear + "학년_" + ayear + "반_전과목진도표";
            #endregion
            return hml_maker_sja(stablename, hmlsm_list, null, null, depsm_lt, dk_lt, depsp_lt, title_nm, hmldan_ga, true, false,
                true, "000", 0, "11111111", 3, hmlsl_kan, "", null, null, null, true, null, 0, 0,
                null, false, 1, "", "", "", "", "", "1_4", dankan_ga);
        }
        /// <summary>
        /// Builds one table's rows for a subject group and semester. Weekly data from
        /// dan_cha_per_week_autoAdj, one list per subject with one レ-separated entry per week, is
        /// aligned by index d with the semester's month, week and period lists.
        /// </summary>
        private void h_sjjindo_allsubj(List<string> subj, string syear, string hakgi, OleDbConnection Conn_smmd, OleDbConnection Conn_sj, out List<string> dbnae, out List<string> replace_tablehead, out List<string> replace_tabletail, out List<string> nae_replace)
        {
            dbnae = new List<string>();
            replace_tablehead = new List<string>();
            replace_tabletail = new List<string>();
            nae_replace = new List<string>();

            Cursor.Current = Cursors.WaitCursor;
            bool isnusi = false;
            // isnusi is set only when printhml.ini has "1" under set/nusisu in the working
            // directory. It decides whether each subject's third field is written.
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "nusisu") == "1") isnusi = true;

            g_siilsu_get.Form1 g_siilsu = new g_siilsu_get.Form1(1);
            string title_nm = "전과목 진도표";
            string message = "《 " + title_nm + "-" + hakgi + "학기 》양식을 작성하고 있습니다.";

            List<int> daehancha;
            List<string>[] dan_cha_lt = g_siilsu.dan_cha_per_week_autoAdj(subj, hakgi, out daehancha, Conn_smmd, Conn_sj);


            List<string>[] month_lt, week_lt, gigan_lt, gigan_lt1;
            g_siilsu.month_week_gigan_per_hakgi(out month_lt, out week_lt, out gigan_lt, out gigan_lt1, Conn_smmd);
            // hakgi "1" selects index 0 of the per-semester lists and "2" selects index 1.
            int c1 = int.Parse(hakgi) - 1;
            for (int d = 0; d < month_lt[c1].Count; d++)
            {
                string hamyong = "";
                // Each row starts with a month cell and a week cell that holds the week number and
                // the period on two lines.
                string bonmyong = month_lt[c1][d] + "も" + week_lt[c1][d] + "주\r\n(" + g_siilsu.conv_gigan_nomonth(gigan_lt[c1][d]) + ")も";
                for (int e = 0; e < subj.Count; e++)
                {
                    string[] ex = dan_cha_lt[e][d].Split('レ');
                    // Every subject adds three cells; without isnusi the third is empty, so the
                    // column count stays fixed. For example, three subjects give 2 + 3×3 = 11
                    // cells.
                    if (isnusi)
                        bonmyong += ex[0] + "も" + ex[1] + "も" + ex[2] + "も";
                    else
                        bonmyong += ex[0] + "も" + ex[1] + "もも";
                    hamyong += ex[0];
                }
                // Drops the trailing も left by the last subject's cells.
                bonmyong = bonmyong.Substring(0, bonmyong.Length - 1);
                // hamyong joins the first field of every subject, so a week is dropped only when
                // all subjects have an empty first field.
                if (hamyong != "")
                {
                    dbnae.Add(bonmyong);
                    string replace_nae = "";
                    string[] bonmyongs = bonmyong.Split('も');
                    for (int i = 0; i < bonmyongs.Length; i++)
                    {
                        // Each cell becomes "レ" plus conv_2num of its index, then "ヲ" and the cell
                        // text. nae_replace gets exactly one entry per row kept in dbnae.
                        string q = "レ" + this.conv_2num(i) + "ヲ" + bonmyongs[i];
                        replace_nae += q + "も";
                    }

                    nae_replace.Add(replace_nae.TrimEnd('も'));
                }
            }
            List<string> header1 = new List<string>();
            List<string> header2 = new List<string>();
            header1.Add("20○○학년도");
            // The school year is always read from inis.ini in the working directory, whatever
            // sj_dbpath is.
            header2.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            header1.Add("○학기");
            header2.Add(hakgi + "학기");
            header1.Add("○학년");
            header2.Add(syear + "학년");
            header1.Add("○반");
            string clasn = "";
            if (sj_dbpath == "") clasn = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
            else clasn = inicls.IniControl.getIni(sj_dbpath + "\\usd.ini", "login", "aban");
            header2.Add(clasn + "반");

            List<string> foot1 = new List<string>();
            List<string> foot2 = new List<string>();

            // tbsize is passed to conv_hakja_subjname: 9 for four subjects, 7 for five and 15 for
            // any other count.
            int tbsize = 15;
            if (subj.Count == 4) tbsize = 9;
            else if (subj.Count == 5) tbsize = 7;
            for (int b = 0; b < subj.Count; b++)
            {
                // Placeholders are numbered by position in the group, starting with "○○0". Each
                // footer "계b○" gets daehancha[b], so daehancha must have at least subj.Count
                // entries.
                header1.Add("○○" + b);
                header2.Add(this.conv_hakja_subjname(subj[b], syear, tbsize, false));
                foot1.Add("계" + b + "○");
                foot2.Add(daehancha[b].ToString()
                );
            }
            // header1 and header2 always have the same length: four fixed pairs plus one per
            // subject. foot1 and foot2 likewise have one pair per subject.
            for (int i = 0; i < header1.Count; i++)
            {
                replace_tablehead.Add(header1[i] + "ヲ" + header2[i]);
            }
            for (int i = 0; i < foot1.Count; i++)
            {
                replace_tabletail.Add(foot1[i] + "ヲ" + foot2[i]);
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
