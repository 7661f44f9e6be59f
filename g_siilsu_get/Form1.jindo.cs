// Rows for the printed plans from the progress tables (sj1/sj2.mdb), the assessments (suh_s.mdb, bname.mdb) and a specialist's classes.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.g_siilsu_get
{
    public partial class Form1 : Form
    {
        /// <summary>With it, the theme plans leave out the lessons and keep the counts.</summary>
        public bool Ee_jujaea_onlysisu { get; set; }

        /// <summary>Progress-table name of a subject: its first letter, A and B as they are.</summary>
        static string sjt(string subj) { return subj == "" ? "" : subj.Substring(0, 1); }

        /// <summary>
        /// Per subject, one entry a week of term hakgi (ypone/yptwo): "unitsレlessonsレlessons so far" from the
        /// subject's progress table (sdan, aweekt); totals the term's lessons a subject.
        /// </summary>
        public List<string>[] dan_cha_per_week_autoAdj(List<string> subjlist, string hakgi, out List<int> totals, OleDbConnection Conn_smmd, OleDbConnection Conn_sj)
        {
            return dan_cha_per_week_autoAdj(subjlist, hakgi, out totals, false, Conn_smmd, Conn_sj);
        }

        public List<string>[] dan_cha_per_week_autoAdj(List<string> subjlist, string hakgi, out List<int> totals, bool nusisu, OleDbConnection Conn_smmd, OleDbConnection Conn_sj)
        {
            List<string> weeks = getn_month_week_gigan_perhakgi(Conn_smmd)[hakgi == "2" ? 1 : 0][1];
            totals = new List<int>();
            List<string>[] r = new List<string>[subjlist.Count];
            for (int i = 0; i < subjlist.Count; i++)
            {
                List<string[]> l = rdt(Conn_sj, "Select sdan, aweekt From " + sjt(subjlist[i]) + " order by sno");
                int sum = 0;
                r[i] = new List<string>();
                foreach (string w in weeks)
                {
                    List<string[]> wl = l.Where(x => x[1] == w).ToList();
                    sum += wl.Count;
                    r[i].Add(string.Join("\r\n", wl.Select(x => x[0]).Where(s => s != "").Distinct().ToArray()) + "レ" + (wl.Count == 0 ? "" : wl.Count.ToString()) + "レ" + sum);
                }
                totals.Add(l.Count);
            }
            return r;
        }

        /// <summary>Units of subj taught in week weekt with their lessons, "unit(3~5/12)", one a line.</summary>
        public string get_week_dan_chasi(string subj, string weekt, string nn, string syear, OleDbConnection Conn_sj)
        {
            List<string[]> l = rdt(Conn_sj, "Select sdan, scs, sct From " + sjt(subj) + " Where aweekt = ? order by sno", weekt);
            return string.Join("\r\n", l.GroupBy(x => x[0]).Select(g => g.Key + "(" + g.First()[1] + (g.Count() > 1 ? "~" + g.Last()[1] : "") + "/" + g.First()[2] + ")").ToArray());
        }

        /// <summary>Week numbers → [0] the week labels and [1] the date ranges of month_week_gigan_per_hakgi_autoAdj ("" when not found).</summary>
        public List<string>[] conv_week_adjsetting(List<string> a_week, string hakgi)
        {
            List<string>[] m, w, g, t;
            month_week_gigan_per_hakgi_autoAdj(out m, out w, out g, out t);
            int h = hakgi == "2" ? 1 : 0;
            return new[] { a_week.Select(x => t[h].IndexOf(x) < 0 ? x : w[h][t[h].IndexOf(x)]).ToList(), a_week.Select(x => t[h].IndexOf(x) < 0 ? "" : g[h][t[h].IndexOf(x)]).ToList() };
        }

        /// <summary>Assessment subjects' tables in suh_s.mdb (dbpath: its folder).</summary>
        static OleDbConnection op_suh(string dbpath) { return op(dbpath == "" ? "suh_s.mdb" : dbpath + "\\suh_s.mdb"); }

        /// <summary>The week's assessments of the login grade's subjects, "subject: content".</summary>
        public List<string> suh_nae(string weekt, string dbpath)
        {
            using (OleDbConnection c = op_suh(dbpath))
                return ini("orid.ini", "subjlong", login_year()).Split(',').SelectMany(s => rdt(c, "Select anae From " + s + " Where aweekt = ? order by sgno", weekt).Select(x => s + ": " + x[0])).ToList();
        }

        const string SUHCOL = "sdan, ayung, asigim, anae, ayu, sungchi, dan1, dan2, dan3, dan4, dan5, d31, d32, d33, d41, d42, d43, d44, d51, d52, d53, d54, d55";

        /// <summary>
        /// Assessment plan of term hakgi: fields joined by 'も': [0] subject, [1] unit, [2] area, [3] time, [4] content,
        /// [5] method, [6] standard, [7]..[11] levels, [12]..[14], [15]..[18], [19]..[23] the criteria of 3, 4 and 5
        /// levels. counts: the items of each subject.
        /// </summary>
        public List<string> suh_plan(string hakgi, List<string> subj, out int[] counts, bool all)
        {
            List<string> r = new List<string>();
            counts = new int[subj.Count];
            using (OleDbConnection c = op_suh(""))
                for (int i = 0; i < subj.Count; i++)
                    foreach (string[] x in rdt(c, "Select " + SUHCOL + " From " + subj[i] + " Where ahak = ? order by sgno, sdan", hakgi))
                    {
                        r.Add(subj[i] + "も" + string.Join("も", x));
                        counts[i]++;
                    }
            return r;
        }

        public List<string> suh_plan2(string hakgi, List<string> subj, out int[] counts, bool all) { return suh_plan(hakgi, subj, out counts, all); }

        /// <summary>Assessments by week: [0] subject, [1] week, [2] date, [3] unit, [4] content, [5] method, [6] standard, [7] area.</summary>
        public List<string> suh_plan_aweekt(string hakgi, List<string> subj, out int[] counts)
        {
            List<string> r = new List<string>();
            counts = new int[subj.Count];
            using (OleDbConnection c = op_suh(""))
                for (int i = 0; i < subj.Count; i++)
                    foreach (string[] x in rdt(c, "Select aweekt, amd, sdan, anae, ayu, sungchi, ayung From " + subj[i] + " Where ahak = ? order by aweekt, sgno", hakgi))
                    {
                        r.Add(subj[i] + "も" + string.Join("も", x));
                        counts[i]++;
                    }
            return r.OrderBy(s => ni(s.Split('も')[1])).ToList();
        }

        /// <summary>The students of a result table (bno, bname) with their columns cols; a missing column stays "".</summary>
        static List<Dictionary<string, string>> rows_by_name(OleDbConnection c, string table, IEnumerable<string> cols)
        {
            List<Dictionary<string, string>> l = rdt(c, "Select bno, bname From " + table + " order by bno").Select(x => new Dictionary<string, string> { { "bno", x[0] }, { "bname", x[1] } }).ToList();
            foreach (string k in cols)
                foreach (string[] x in rdt(c, "Select bno, " + k + " From " + table))
                    foreach (Dictionary<string, string> d in l.Where(d => d["bno"] == x[0])) d[k] = x[1];
            return l;
        }

        static string val(Dictionary<string, string> d, string k) { string v; return d != null && d.TryGetValue(k, out v) ? v : ""; }

        /// <summary>A stored result "1잘함" (027: the level's order, then its name) as its level name of suh.ini, "잘함".</summary>
        static string level(string v) { return v == "" ? "" : v.Substring(1); }

        /// <summary>"subj" or a specialist's "subj_grade_class": the item table in suh_s.mdb and the result table in bname.mdb.</summary>
        static string[] suh_tables(string subj)
        {
            string[] s = subj.Split('_');
            return s.Length >= 2 ? new[] { s[1] + s[0], subj } : new[] { subj, subj };
        }

        /// <summary>
        /// Results of one subject: one row a student, "numberもnameもresult…"; suh_list the items "areaもunitもcontent", as 022's sheet splits them.
        /// A result is the level name of the student's column r{prim} of the subject's table in bname.mdb.
        /// </summary>
        public List<string> suh_result_subj(string subj, string hakgi, out List<string> suh_list, OleDbConnection Conn_suhs, OleDbConnection Conn_ban)
        {
            string[] t = suh_tables(subj);
            List<string[]> it = rdt(Conn_suhs, "Select prim, sdan, anae, ayung From " + t[0] + " Where ahak = ? order by sgno, sdan", hakgi);
            suh_list = it.Select(x => x[3] + "も" + x[1] + "も" + x[2]).ToList();
            return rows_by_name(Conn_ban, t[1], it.Select(x => "r" + x[0])).Select(d => val(d, "bno") + "も" + val(d, "bname") + string.Concat(it.Select(x => "も" + level(val(d, "r" + x[0]))))).ToList();
        }

        /// <summary>
        /// One student's results in the subjects ppnn: [0] subject, [1] unit, [2] content, [3] standard, [4] result
        /// (its level name), [5] method, [6] area, [7] time, [8] the class's results of the item joined by ','. name the
        /// student's name, pdic the count of each level name.
        /// </summary>
        public List<string> suh_result_st(string ayear, string bno, string hakgi, string pdan, out string name, out Dictionary<string, int> pdic, List<string> ppnn, OleDbConnection Conn_suhs, OleDbConnection Conn_ban)
        {
            List<string> r = new List<string>();
            name = "";
            pdic = new Dictionary<string, int>();
            foreach (string s in ppnn)
            {
                string[] t = suh_tables(s);
                List<string[]> it = rdt(Conn_suhs, "Select prim, sdan, anae, sungchi, ayu, ayung, asigim From " + t[0] + " Where ahak = ? order by sgno, sdan", hakgi);
                List<Dictionary<string, string>> st = rows_by_name(Conn_ban, t[1], it.Select(x => "r" + x[0]));
                Dictionary<string, string> me = st.FirstOrDefault(d => val(d, "bno") == bno);
                if (me != null) name = val(me, "bname");
                foreach (string[] x in it)
                {
                    string v = level(val(me, "r" + x[0]));
                    if (v != "") pdic[v] = (pdic.ContainsKey(v) ? pdic[v] : 0) + 1;
                    r.Add(string.Join("も", new[] { s, x[1], x[2], x[3], v, x[4], x[5], x[6], string.Join(",", st.Select(d => val(d, "r" + x[0])).ToArray()) }));
                }
            }
            return r;
        }

        /// <summary>year_table slots by anow: adate, aday, achasi, aweekt, amm.</summary>
        static Dictionary<string, string[]> slots(OleDbConnection Conny)
        {
            Dictionary<string, string[]> d = new Dictionary<string, string[]>();
            foreach (string[] x in rd(Conny, "Select anow, adate, aday, achasi, aweekt, amm From year_table")) d[x[0]] = x;
            return d;
        }

        /// <summary>Themes of a list file (jujaea: cross-curricular, anjuns: safety), the first field of each line.</summary>
        static List<string> themes(string file)
        {
            return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(',')[0].Trim()).Where(l => l != "").Distinct().ToList() : new List<string>();
        }

        /// <summary>
        /// Lessons of the subjects whose theme words (sp_t, or the columns cols) hold a theme, in terms 1 and 2
        /// (hakgi "0": both), fields joined by 'レ': [0] theme, [1] term, [2] subject, [3] unit, [4] lesson, [5] pages,
        /// [6] materials, [7] lesson n/m, [8] slot, [9]..[13] "", [14] date, [15] weekday, [16] period, [17] n, [18] of.
        /// </summary>
        List<string> jujae_rows(string hakgi, string subjarr, List<string> thm, List<string> cols, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2, OleDbConnection Conny)
        {
            Dictionary<string, string[]> sl = slots(Conny);
            List<string[]> l = new List<string[]>();
            OleDbConnection[] cs = { Conn_sj1, Conn_sj2 };
            for (int h = 0; h < 2; h++)
            {
                if (hakgi == (2 - h).ToString()) continue;
                foreach (string s in subjarr.Split(',').Where(x => x != ""))
                    foreach (string[] x in rdt(cs[h], "Select sdan, ssub, sgs, sjun, scs, sct, sgno, sp_t" + (cols == null || cols.Count == 0 ? "" : ", " + string.Join(", ", cols.ToArray())) + " From " + sjt(s) + " order by sno"))
                        foreach (string t in thm.Where(t => x.Skip(7).Any(v => v.Replace(" ", "").Contains(t.Replace(" ", "")))))
                        {
                            string[] y; sl.TryGetValue(x[6], out y);
                            l.Add(new[] { t, (h + 1).ToString(), sjt(s), x[0], x[1], x[2], x[3], x[4] + "/" + x[5], x[6], "", "", "", "", "", y == null ? "" : y[1], y == null ? "" : y[2], y == null ? "" : (ni(y[3]) + 1).ToString() });
                        }
            }
            return l.GroupBy(x => x[0]).SelectMany(g => g.Select((x, i) => string.Join("レ", x) + "レ" + (i + 1) + "レ" + g.Count())).ToList();
        }

        public List<string> select_all_jujaea(string syear, string hakgi, string subjarr, string jjae, string jujaea, out List<string> yg_cltag, out List<int> yg_numt)
        {
            return select_jujaea(syear, hakgi, subjarr, jjae, jujaea, null, out yg_cltag, out yg_numt);
        }

        /// <summary>Lessons of theme jujaea ("": every theme of the list file jjae, "jujaea" when empty) as jujae_rows; yg_cltag the themes, yg_numt their lessons.</summary>
        public List<string> select_jujaea(string syear, string hakgi, string subjarr, string jjae, string jujaea, List<string> search_col, out List<string> yg_cltag, out List<int> yg_numt)
        {
            List<string> thm = jujaea != "" ? new List<string> { jujaea } : themes(jjae == "" ? "jujaea" : jjae);
            List<string> r;
            using (OleDbConnection c1 = op("sj1.mdb"), c2 = op("sj2.mdb"), cy = op("year_table.mdb"))
                r = jujae_rows(hakgi, subjarr, thm, search_col, c1, c2, cy);
            yg_cltag = r.Select(x => x.Split('レ')[0]).Distinct().ToList();
            yg_numt = yg_cltag.Select(t => r.Count(x => x.Split('レ')[0] == t)).ToList();
            return r;
        }

        /// <summary>
        /// Cross-curricular themes (list file jujaea) with their lessons: "theme(n)も subject(n), …も term-1 nも term-2 n",
        /// then, unless Ee_jujaea_onlysisu, the lessons "subject unit: lesson" a line. os: all the lessons.
        /// </summary>
        public List<string> get_jujaea_bum(string syear, string subjarr, out int os, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2, OleDbConnection Conn_year)
        {
            return jujae_plan("jujaea", syear, subjarr, out os, Conn_sj1, Conn_sj2, Conn_year);
        }

        /// <summary>As get_jujaea_bum for the safety themes (list file anjuns).</summary>
        public List<string> get_jujaea_an(string syear, string subjarr, out int os, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2, OleDbConnection Conn_year)
        {
            return jujae_plan("anjuns", syear, subjarr, out os, Conn_sj1, Conn_sj2, Conn_year);
        }

        List<string> jujae_plan(string file, string syear, string subjarr, out int os, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2, OleDbConnection Conn_year)
        {
            if (subjarr == "") subjarr = string.Join(",", subjects(syear)) + ",창"; // 022's plans pass "" for every subject
            List<string[]> r = jujae_rows("0", subjarr, themes(file), null, Conn_sj1, Conn_sj2, Conn_year).Select(x => x.Split('レ')).ToList();
            os = r.Count;
            return themes(file).Select(t =>
            {
                List<string[]> l = r.Where(x => x[0] == t).ToList();
                string s = t + "(" + l.Count + ")も" + string.Join(", ", l.GroupBy(x => x[2]).Select(g => conv_subjname_2name(g.Key) + "(" + g.Count() + ")").ToArray())
                    + "も" + l.Count(x => x[1] == "1") + "も" + l.Count(x => x[1] == "2");
                return Ee_jujaea_onlysisu ? s : s + "も" + string.Join("\r\n", l.Select(x => conv_subjname_2name(x[2]) + " " + x[3] + ": " + x[4]).ToArray());
            }).ToList();
        }

        public List<string> jujaetong_nae(string hakgi, string jj, out Dictionary<string, int> gwa_sihu, out int total_time, string ano)
        {
            using (OleDbConnection c = op("sj" + (hakgi == "2" ? "2" : "1") + ".mdb")) return jujaetong_nae(hakgi, jj, out gwa_sihu, out total_time, ano, c);
        }

        /// <summary>
        /// Theme-integration lessons (tongnae) of plan ano ("": all), fields joined by 'も' as 022's plans read them: [0] plan,
        /// [1] big theme (tong), [2] sub-theme, [3] date(weekday), [4] subject, [5] unit, [6] lesson, [7] wc, [8] lesson n/m,
        /// [9] pages, [10] achievement standard, [11] lesson before and [12] after the rework, [13] period, [14] slot, [15] note,
        /// [16] keywords. The lesson n/m is the one 026 numbers before a print (set_chasi_jujae_tonghap, table 주 of the print copy
        /// bin\sjN.mdb). gwa_sihu the lessons of each subject, total_time all of them.
        /// </summary>
        public List<string> jujaetong_nae(string hakgi, string jj, out Dictionary<string, int> gwa_sihu, out int total_time, string ano, OleDbConnection Connsj)
        {
            Dictionary<string, string> big = rdt(Connsj, "Select ano, big_title From tong").ToDictionary(x => x[0], x => x[1]), chasi;
            using (OleDbConnection b = op(Path.Combine("bin", "sj" + (hakgi == "2" ? "2" : "1") + ".mdb"))) chasi = rdt(b, "Select seno, scs, sct From 주").ToDictionary(x => x[0], x => x[1] + "/" + x[2]);
            List<string[]> l = rdt(Connsj, "Select ano, so_title, mmdd, yuil, subj, sdan, ssub, w_chasi, scs, sct, sgs, sp3, w_ssub, gyosi, sgno, stjun, sp_t, seno From tongnae" + (ano == "" ? "" : " Where ano = " + ni(ano)) + " order by ano, seno");
            gwa_sihu = l.GroupBy(x => x[4]).ToDictionary(g => g.Key, g => g.Count());
            total_time = l.Count;
            return l.Select(x => string.Join("も", new[] { x[0], big.ContainsKey(x[0]) ? big[x[0]] : "", x[1], x[2] + (x[3] == "" ? "" : "(" + x[3] + ")"), x[4], x[5], x[6], x[7], chasi.ContainsKey(x[17]) ? chasi[x[17]] : x[8] + "/" + x[9], x[10], x[11], x[12], x[6], x[13], x[14], x[15], x[16] })).ToList();
        }

        /// <summary>A specialist's classes "grade-class-subject" in jundam order; a class's year_table code is its index there.</summary>
        static List<string> jd_classes() { return jundam_rows("").Select(x => x[0] + "-" + x[1] + "-" + x[2]).ToList(); }

        /// <summary>
        /// A specialist's weekly lessons over the school weeks: per term [0], [1] the month, week label, date range and
        /// week number of each week; s_data (term 1) and yp_data (term 2) one list a week, one entry a class;
        /// term_sum the classes' sums a term, so_far their running sums at each week of term 1.
        /// </summary>
        public List<string> jundam_week_sisu(string dbpath, out List<string>[] ddata, out List<string>[] ydata, out List<string>[] mgubun, out List<string>[] mname, out List<int>[] s_data, out List<int>[] term_sum, out List<int>[] yp_data, out List<int>[] so_far, OleDbConnection Conn_smmd, OleDbConnection Conn_y)
        {
            List<string> cls = jd_classes();
            Cal c = cal(Conn_smmd);
            Yt y = yt(Conn_y);
            ddata = new List<string>[2]; ydata = new List<string>[2]; mgubun = new List<string>[2]; mname = new List<string>[2];
            List<int>[][] wk = new List<int>[2][];
            for (int h = 0; h < 2; h++)
            {
                List<string[]> w = c.sweeks(h);
                ddata[h] = w.Select(x => x[0]).ToList(); mgubun[h] = w.Select(x => x[2]).ToList(); mname[h] = w.Select(x => x[1]).ToList();
                ydata[h] = w.Select((x, i) => (i + 1).ToString()).ToList();
                wk[h] = w.Select(x => Enumerable.Range(0, cls.Count).Select(i => y.n(new[] { i.ToString() }, h, z => z[1] == x[1])).ToList()).ToArray();
            }
            s_data = wk[0]; yp_data = wk[1];
            term_sum = wk.Select(t => Enumerable.Range(0, cls.Count).Select(i => t.Sum(l => l[i])).ToList()).ToArray();
            so_far = wk[0].Select((l, k) => Enumerable.Range(0, cls.Count).Select(i => wk[0].Take(k + 1).Sum(m => m[i])).ToList()).ToArray();
            return cls;
        }

        /// <summary>A specialist's lessons of the classes schsubj ("3-2수학"): year_sum over the year, term_sum in term hakgi.</summary>
        public void jundam_p_sisu_nu(string hakgi, string dbpath, List<string> schsubj, out List<int> year_sum, out List<int> term_sum, string jj, OleDbConnection Conny)
        {
            List<string> keys = jundam_rows("").Select(x => x[0].Substring(0, 1) + "-" + x[1] + x[2]).ToList();
            Yt y = yt(Conny);
            int h = hakgi == "1" ? 0 : 1;
            year_sum = schsubj.Select(s => y.n(new[] { keys.IndexOf(s).ToString() }, 2, null)).ToList();
            term_sum = schsubj.Select(s => y.n(new[] { keys.IndexOf(s).ToString() }, h, null)).ToList();
        }

        /// <summary>The school's planned hours of each class "grade-class-subject" (the subject's entry for that grade): term 2, term 1, year.</summary>
        public void jd_gijunsisu(string dbpath, List<string> subjlist, out List<int> term2, out List<int> term1, out List<int> year)
        {
            List<int[]> p = subjlist.Select(s =>
            {
                string[] k = s.Split('-');
                if (k.Length < 3) return new int[3];
                int i = ini("orid.ini", "subjlong", k[0]).Split(',').ToList().FindIndex(n => n != "" && sjt(n) == sjt(k[2]));
                List<int>[] g = get_school_psisu_hakgi(k[0]);
                return i < 0 ? new int[3] : new[] { g[1][i], g[0][i], g[2][i] };
            }).ToList();
            term2 = p.Select(x => x[0]).ToList(); term1 = p.Select(x => x[1]).ToList(); year = p.Select(x => x[2]).ToList();
        }

        /// <summary>
        /// A specialist's timetable by school week of term hakgi: str_row month, str_col week label, str_value date
        /// range; [0] the week's classes "class lessons" joined by 'レ', [1] the week's lessons, [2] the school days.
        /// hakgi_2_change the term's name, hapsaGiCount the weeks, true_tableHead the classes; the merge lists stay empty.
        /// </summary>
        public List<string>[] yeartime_per_week_jd_new(int hakgi, out List<string> str_row, out List<string> str_col, out List<string> str_value, out string hakgi_2_change, out int hapsaGiCount, out List<int> true_row, out List<int> true_col, out List<int> true_endRow, out List<int> true_endCol, out List<string> true_tableHead, string subj_only, OleDbConnection Conn_smmd, OleDbConnection Conn_y)
        {
            List<string>[] dd, yd, mg, mn;
            List<int>[] s1, ts, s2, sf;
            List<string> cls = jundam_week_sisu("", out dd, out yd, out mg, out mn, out s1, out ts, out s2, out sf, Conn_smmd, Conn_y);
            int h = hakgi == 2 ? 1 : 0;
            List<int>[] wk = h == 0 ? s1 : s2;
            Cal c = cal(Conn_smmd);
            str_row = dd[h]; str_col = yd[h].Select(x => x + "주").ToList(); str_value = mg[h];
            hakgi_2_change = hakgi + "학기"; hapsaGiCount = wk.Length;
            true_row = new List<int>(); true_col = new List<int>(); true_endRow = new List<int>(); true_endCol = new List<int>();
            true_tableHead = cls;
            List<string>[] r = { new List<string>(), new List<string>(), new List<string>() };
            for (int i = 0; i < wk.Length; i++)
            {
                r[0].Add(string.Join("レ", Enumerable.Range(0, cls.Count).Where(k => wk[i][k] > 0 && (subj_only == "" || cls[k].EndsWith(subj_only))).Select(k => cls[k] + " " + wk[i][k]).ToArray()));
                r[1].Add(wk[i].Sum().ToString());
                r[2].Add(c.count(0, h, x => x[3] == mn[h][i])[2].ToString());
            }
            return r;
        }
    }
}
