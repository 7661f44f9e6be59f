// Lesson hours: given hours counted in year_table.mdb and the school's planned hours in gsisup.mdb, per subject, week, term and year.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.g_siilsu_get
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The given lessons of year_table: one row is one lesson when ailsu is 1, 5 or 4. Rows below time_table's
        /// st2 (u1 = 2) are term 1. r: ano, aweekt, asubj, amm.
        /// </summary>
        class Yt
        {
            public List<string[]> r;
            public int st2;
            public Yt(OleDbConnection c)
            {
                st2 = ni(one(c, "Select st2 From time_table Where u1 = '2'"));
                if (st2 == 0) st2 = int.MaxValue;
                r = rd(c, "Select ano, aweekt, asubj, amm From year_table Where ailsu in ('1', '5', '4') order by ano");
            }
            public int hk(string[] x) { return ni(x[0]) < st2 ? 0 : 1; }
            /// <summary>Lessons of the codes in term h (2: the year) passing f.</summary>
            public int n(string[] codes, int h, Func<string[], bool> f)
            {
                return r.Count(x => (h == 2 || hk(x) == h) && codes.Contains(x[2]) && (f == null || f(x)));
            }
        }

        static Yt yt(OleDbConnection Conny) { return new Yt(Conny); }

        static T with_yt<T>(Func<OleDbConnection, T> f)
        {
            using (OleDbConnection c = op("year_table.mdb")) return f(c);
        }

        /// <summary>year_table codes of a subject: 국 also 듣읽쓰, 창 (창체) every activity code, else the first letter.</summary>
        static string[] codes(string subj)
        {
            if (subj == "") return new string[0];
            char c = subj[0];
            if (c == '국') return new[] { "국", "듣", "읽", "쓰" };
            if (c == '창') return new[] { "창", "자", "동", "봉", "진", "안" };
            return new[] { c.ToString() };
        }

        /// <summary>Activity areas of a grade: 자, 동, 진 for grades 1..4, 자, 동, 봉, 진 for 5 and 6.</summary>
        static string[] areas(string syear) { return ni(syear) >= 1 && ni(syear) <= 4 ? new[] { "자", "동", "진" } : new[] { "자", "동", "봉", "진" }; }

        /// <summary>The grade's subjects without 창체 (orid.ini [subjlong]).</summary>
        static string[] subjects(string syear)
        {
            return ini("orid.ini", "subjlong", syear).Split(',').Where(s => s != "" && s != "error" && !s.StartsWith("창")).ToArray();
        }

        /// <summary>Subjects then activity areas, each as its codes.</summary>
        static List<string[]> subj_areas(string syear)
        {
            return subjects(syear).Select(codes).Concat(areas(syear).Select(a => new[] { a })).ToList();
        }

        static readonly string[] AC = { "A" }, BC = { "B" };

        public int[] year_hakja_sisu(string syear) { return with_yt(c => year_hakja_sisu(syear, c)); }

        /// <summary>Given lessons of the school subjects A and B in the year.</summary>
        public int[] year_hakja_sisu(string syear, OleDbConnection Conny)
        {
            Yt y = yt(Conny);
            return new[] { y.n(AC, 2, null), y.n(BC, 2, null) };
        }

        /// <summary>Given lessons of A and B in term hakgi ("1", "2"; other: the year).</summary>
        public int[] hakgi_hakja_sisu(string syear, string hakgi)
        {
            int h = hakgi == "1" ? 0 : hakgi == "2" ? 1 : 2;
            return with_yt(c => { Yt y = yt(c); return new[] { y.n(AC, h, null), y.n(BC, h, null) }; });
        }

        public int[] hakgi_hakja_sisu2(string syear) { return with_yt(c => hakgi_hakja_sisu2(syear, c)); }

        /// <summary>Given lessons of A and B: term 1 A, term 1 B, term 2 A, term 2 B.</summary>
        public int[] hakgi_hakja_sisu2(string syear, OleDbConnection Conny)
        {
            Yt y = yt(Conny);
            return new[] { y.n(AC, 0, null), y.n(BC, 0, null), y.n(AC, 1, null), y.n(BC, 1, null) };
        }

        /// <summary>
        /// Given lessons of term hakgi (1, 2; other: the year) per subject and then per activity area;
        /// tcsisu the activities' sum (every activity code), tcsisu1 the subjects' sum, ntss_nn A and B.
        /// </summary>
        public List<int> hakgi_subjsisu(string syear, int hakgi, out int tcsisu, out int tcsisu1, out int[] ntss_nn, OleDbConnection Conny)
        {
            Yt y = yt(Conny);
            int h = hakgi == 1 || hakgi == 2 ? hakgi - 1 : 2;
            List<int> r = subj_areas(syear).Select(c => y.n(c, h, null)).ToList();
            tcsisu1 = r.Take(subjects(syear).Length).Sum();
            tcsisu = y.n(codes("창"), h, null);
            ntss_nn = new[] { y.n(AC, h, null), y.n(BC, h, null) };
            return r;
        }

        /// <summary>hakgi_subjsisu for the year.</summary>
        public List<int> year_subjsisu(string syear, out int tcsisu, out int tcsisu1, out List<int> ntss_nn, OleDbConnection Conny)
        {
            int[] ab;
            List<int> r = hakgi_subjsisu(syear, 0, out tcsisu, out tcsisu1, out ab, Conny);
            ntss_nn = ab.ToList();
            return r;
        }

        /// <summary>Given lessons of a subject (code or name) in the year.</summary>
        public int get_subj_year_sisu(string subj, OleDbConnection Conny)
        {
            return yt(Conny).n(codes(subj), 2, null);
        }

        /// <summary>As get_subj_year_sisu for a specialist's year table, whose codes are the whole subject texts.</summary>
        public int get_subj_year_sisu_jdnew(string subj, OleDbConnection Conny)
        {
            return yt(Conny).n(new[] { subj }, 2, null);
        }

        /// <summary>Given lessons of subj in week weekt and the term's sum through that week (as numbers and texts).</summary>
        public int[] get_subj_week_sisu(string subj, string weekt, string st2year, string hakgi, string syear, out string[] s_n, OleDbConnection Conny)
        {
            Yt y = yt(Conny);
            if (ni(st2year) > 0) y.st2 = ni(st2year);
            int h = hakgi == "2" ? 1 : hakgi == "1" ? 0 : 2, w = ni(weekt);
            int[] r = { y.n(codes(subj), h, x => x[1] == weekt), y.n(codes(subj), h, x => ni(x[1]) <= w) };
            s_n = r.Select(v => v.ToString()).ToArray();
            return r;
        }

        /// <summary>Given lessons of all the subjects: [0] in term hakgi, [1] in the year.</summary>
        public string[] get_hakgi_sisu_all_subj(List<string> sublist, string st2year, string hakgi, string syear, OleDbConnection Conny)
        {
            Yt y = yt(Conny);
            if (ni(st2year) > 0) y.st2 = ni(st2year);
            int h = hakgi == "2" ? 1 : hakgi == "1" ? 0 : 2;
            return new[] { sublist.Sum(s => y.n(codes(s), h, null)).ToString(), sublist.Sum(s => y.n(codes(s), 2, null)).ToString() };
        }

        /// <summary>Given lessons of every subject: [0] term 1, [1] term 2, [2] the year.</summary>
        public int[] yearsisu_sisu_from_yeartable
        {
            get { return with_yt(c => { Yt y = yt(c); return new[] { y.r.Count(x => y.hk(x) == 0 && x[2] != ""), y.r.Count(x => y.hk(x) == 1 && x[2] != ""), y.r.Count(x => x[2] != "") }; }); }
        }

        /// <summary>Given lessons of every subject in each school week of term hakgi.</summary>
        public List<int> weeksisu_by_yeartable(string syear, int hakgi, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            int h = hakgi == 2 ? 1 : 0;
            return with_yt(cy => { Yt y = yt(cy); return c.sweeks(h).Select(w => y.r.Count(x => y.hk(x) == h && x[1] == w[1] && x[2] != "")).ToList(); });
        }

        /// <summary>
        /// Weekly given lessons of term hakgi_idx (1, 2) over the school weeks. Returns one list a subject and then an
        /// activity area, one entry a week; ch_cdata the activities' and calenda_hdata the subjects' weekly sums;
        /// calenda_ddata month, calenda_ydata week label, calenda_mgubun date range, calenda_mname week number;
        /// chm_data, cs_mdata, chdan_mdata the running sums through each week (subjects and areas, subjects, activities),
        /// as 022's running-total sheet reads them a week at a time; chss_mdata the running and chss_wdata the weekly sums for A and B.
        /// </summary>
        public List<int>[] week_subjsisu(string syear, int hakgi_idx, out List<int> ch_cdata, out List<int> calenda_hdata, out List<string> calenda_ddata, out List<string> calenda_ydata, out List<string> calenda_mgubun, out List<string> calenda_mname, out List<int>[] chm_data, out List<int> cs_mdata, out List<int> chdan_mdata, out List<int>[] chss_mdata, out List<int>[] chss_wdata, OleDbConnection Conn_smmd, OleDbConnection Conn_y)
        {
            int h = hakgi_idx == 2 ? 1 : 0, ns = subjects(syear).Length;
            Cal c = cal(Conn_smmd);
            Yt y = yt(Conn_y);
            List<string[]> sa = subj_areas(syear), weeks = c.sweeks(h);
            List<string> lab = conv_bangsisu2(Conn_smmd)[h];
            List<int>[] r = sa.Select(s => new List<int>()).ToArray();
            ch_cdata = new List<int>(); calenda_hdata = new List<int>();
            calenda_ddata = new List<string>(); calenda_ydata = new List<string>(); calenda_mgubun = new List<string>(); calenda_mname = new List<string>();
            chss_wdata = new[] { new List<int>(), new List<int>() };
            chm_data = sa.Select(s => new List<int>()).ToArray();
            cs_mdata = new List<int>(); chdan_mdata = new List<int>();
            chss_mdata = new[] { new List<int>(), new List<int>() };
            for (int i = 0; i < weeks.Count; i++)
            {
                string[] w = weeks[i];
                Func<string[], bool> f = x => x[1] == w[1];
                for (int j = 0; j < sa.Count; j++) r[j].Add(y.n(sa[j], h, f));
                calenda_hdata.Add(r.Take(ns).Sum(l => l[i]));
                ch_cdata.Add(y.n(codes("창"), h, f));
                chss_wdata[0].Add(y.n(AC, h, f)); chss_wdata[1].Add(y.n(BC, h, f));
                calenda_ddata.Add(w[0]); calenda_mgubun.Add(w[2]); calenda_mname.Add(w[1]);
                int k = c.yp[h].IndexOf(w);
                calenda_ydata.Add(ini("sett.ini", "set", "bangno") == "1" && k >= 0 ? lab[k] : w[1]);
                for (int j = 0; j < sa.Count; j++) chm_data[j].Add(r[j].Take(i + 1).Sum());
                cs_mdata.Add(calenda_hdata.Sum()); chdan_mdata.Add(ch_cdata.Sum());
                chss_mdata[0].Add(chss_wdata[0].Sum()); chss_mdata[1].Add(chss_wdata[1].Sum());
            }
            if (cs_mdata.Count == 0)
            {
                foreach (List<int> l in chm_data) l.Add(0);
                cs_mdata.Add(0); chdan_mdata.Add(0); chss_mdata[0].Add(0); chss_mdata[1].Add(0);
            }
            return r;
        }

        /// <summary>
        /// For the weekly plan's hours table, one entry a subject of subj_member: [0] planned hours of the term (getp
        /// "0": the year), [1] given this week, [2] given from the term's (year's) start through this week. An
        /// entry "창체(…)" adds its areas in brackets, "3(1/1/1)", when needjungline.
        /// </summary>
        public List<string>[] get_weeksisu_gaehak_silsi_nugae(string syear, string weekt, string[] subj_member, bool needjungline, string dbpath, string hakgi, string getp, OleDbConnection Conny)
        {
            Yt y = yt(Conny);
            int h = getp == "1" ? 0 : getp == "2" ? 1 : 2, w = ni(weekt);
            List<int> plan = h == 2 ? get_school_psisu_yaer_tong(syear, true) : get_school_psisu_hakgi(syear, true)[h];
            List<string>[] r = { new List<string>(), new List<string>(), new List<string>() };
            for (int i = 0; i < subj_member.Length; i++)
            {
                string s = subj_member[i];
                r[0].Add(i < plan.Count ? plan[i].ToString() : "");
                Func<Func<string[], bool>, string> cnt2 = f =>
                {
                    string v = y.n(codes(s), h, f).ToString();
                    if (needjungline && s.StartsWith("창")) v += "(" + string.Join("/", areas(syear).Select(a => y.n(new[] { a }, h, f).ToString()).ToArray()) + ")";
                    return v;
                };
                r[1].Add(cnt2(x => x[1] == weekt));
                r[2].Add(cnt2(x => ni(x[1]) <= w));
            }
            return r;
        }

        /// <summary>Planned hours table of grade y: gsisup when gmemo gg 0 has gc 1, else gsisup{y}.</summary>
        static List<int> gsisu(OleDbConnection c, string y, string ghakgi)
        {
            string t = one(c, "Select gc From gmemo Where gg = '0'") == "1" ? "gsisup" : "gsisup" + get_year_digits(y);
            return rdt(c, "Select gsisuin From " + t + " Where gyear = ? and ghakgi = ? order by gnum", y, ghakgi).Select(x => ni(x[0])).ToList();
        }

        /// <summary>Planned hours A and B of grade ayear: hakja{ayear} rows a1, b1 (term 1) and a2, b2 (term 2); [2] the year.</summary>
        public List<int>[] get_school_sisu_hakja_hakgi(string ayear)
        {
            using (OleDbConnection c = op("gsisup.mdb"))
            {
                Dictionary<string, int> v = rdt(c, "Select jj, nn From hakja" + get_year_digits(ayear) + " Where jj in ('a1', 'a2', 'b1', 'b2')").GroupBy(x => x[0]).ToDictionary(x => x.Key, x => ni(x.Last()[1]));
                Func<string, int> g = k => v.ContainsKey(k) ? v[k] : 0;
                return new[] { new List<int> { g("a1"), g("b1") }, new List<int> { g("a2"), g("b2") }, new List<int> { g("a1") + g("a2"), g("b1") + g("b2") } };
            }
        }

        /// <summary>For grades 1..6: [0], [1] A and B of terms 1, 2 of an odd grade, [2], [3] of an even grade, [4] the year's.</summary>
        public List<int>[][] get_school_sisu_hakja_hakgi_hakyungun_allhakyun(string syear)
        {
            return Enumerable.Range(1, 6).Select(g =>
            {
                List<int>[] ab = get_school_sisu_hakja_hakgi(g.ToString());
                List<int>[] r = Enumerable.Range(0, 5).Select(i => new List<int> { 0, 0 }).ToArray();
                r[g % 2 == 1 ? 0 : 2] = ab[0]; r[g % 2 == 1 ? 1 : 3] = ab[1]; r[4] = ab[2];
                return r;
            }).ToArray();
        }

        /// <summary>As above, with the A and B names of grades 1..6 (short and full).</summary>
        public List<int>[][] get_school_sisu_hakja_hakgi_hakyungun_allhakyun2(string syear, ref string[] nsmok, ref string[] okind, ref string[] bigo, ref string[] nbigo)
        {
            string[][] n = Enumerable.Range(1, 6).Select(g => get_hakja_subjname(g.ToString())).ToArray();
            nsmok = n.Select(x => x[0]).ToArray(); okind = n.Select(x => x[1]).ToArray();
            bigo = n.Select(x => x[0] == "" ? "학교자율과목 A" : x[0]).ToArray(); nbigo = n.Select(x => x[1] == "" ? "학교자율과목 B" : x[1]).ToArray();
            return get_school_sisu_hakja_hakgi_hakyungun_allhakyun(syear);
        }

        /// <summary>Pads or cuts l to n entries.</summary>
        static List<int> fit(List<int> l, int n) { return l.Concat(Enumerable.Repeat(0, Math.Max(0, n - l.Count))).Take(Math.Max(n, 0)).ToList(); }

        public List<int>[] get_school_psisu_hakgi(string ayear) { return get_school_psisu_hakgi(ayear, false); }

        /// <summary>
        /// Planned hours of grade ayear per subject of orid.ini [subjlong] (창체 last): [0] term 1, [1] term 2,
        /// [2] the year; with ab, A and B follow.
        /// </summary>
        public List<int>[] get_school_psisu_hakgi(string ayear, bool ab)
        {
            int n = ini("orid.ini", "subjlong", ayear).Split(',').Count(s => s != "" && s != "error");
            List<int>[] r;
            using (OleDbConnection c = op("gsisup.mdb")) r = new[] { fit(gsisu(c, ayear, "1"), n), fit(gsisu(c, ayear, "2"), n) };
            if (ab) { List<int>[] h = get_school_sisu_hakja_hakgi(ayear); r[0].AddRange(h[0]); r[1].AddRange(h[1]); }
            return new[] { r[0], r[1], r[0].Zip(r[1], (a, b) => a + b).ToList() };
        }

        public List<int> get_school_psisu_yaer_tong(string ayear, bool ab) { return get_school_psisu_hakgi(ayear, ab)[2]; }

        /// <summary>The year's planned hours per subject, 창체 last.</summary>
        public List<int> get_school_psisu_yaer(string syear) { return get_school_psisu_yaer_tong(syear, false); }

        public List<int>[] get_school_psisu_changche_yung(string ayear)
        {
            using (OleDbConnection c = op("gsisup.mdb")) return get_school_psisu_changche_yung(ayear, c);
        }

        /// <summary>
        /// Planned hours of the activity areas of grade ayear: [0] term 1, [1] term 2, [2] the year. From changche_d{ayear}
        /// (y1/y2 odd grades, y3/y4 even) or, when gmemo gg 0 has gc 1, changche_g (y{ayear}1/2); grades 1..4 skip the
        /// rows 봉사 and 안전. All -1 when gmemo gg 1 has gc 0 (no area plan).
        /// </summary>
        public List<int>[] get_school_psisu_changche_yung(string ayear, OleDbConnection Conn)
        {
            int g = ni(ayear), n = areas(ayear).Length;
            if (one(Conn, "Select gc From gmemo Where gg = '1'") == "0") return Enumerable.Range(0, 3).Select(i => Enumerable.Repeat(-1, n).ToList()).ToArray();
            bool per = one(Conn, "Select gc From gmemo Where gg = '0'") != "1";
            string t = per ? "changche_d" + g : "changche_g";
            string[] col = per ? (g % 2 == 1 ? new[] { "y1", "y2" } : new[] { "y3", "y4" }) : new[] { "y" + g + "1", "y" + g + "2" };
            List<int>[] r = col.Select(k => fit(rdt(Conn, "Select " + k + ", joung From " + t + " order by sno").Where(x => g > 4 || (x[1] != "봉사" && x[1] != "안전")).Select(x => ni(x[0])).ToList(), n)).ToArray();
            return new[] { r[0], r[1], r[0].Zip(r[1], (a, b) => a + b).ToList() };
        }

        /// <summary>
        /// [0], [1], [2] the planned hours of terms 1, 2 and the year per subject (without 창체) and then per activity
        /// area; [3] the three sums; [4], [5], [6] A and B of term 1, term 2 and the year.
        /// </summary>
        public List<int>[] get_school_psisu_hakgi_chang_yung(string syear)
        {
            List<int>[] p = get_school_psisu_hakgi(syear), ch = get_school_psisu_changche_yung(syear), ab = get_school_sisu_hakja_hakgi(syear);
            int ns = subjects(syear).Length;
            List<int>[] r = Enumerable.Range(0, 3).Select(h => p[h].Take(ns).Concat(ch[h].Select(v => Math.Max(v, 0))).ToList()).ToList().ToArray();
            return new[] { r[0], r[1], r[2], r.Select(l => l.Sum()).ToList(), ab[0], ab[1], ab[2] };
        }

        /// <summary>
        /// Planned hours per subject, then per activity area, then A and B: [0] term 1, [1] term 2, [2] the year;
        /// [2][0] is -1 when there is no activity-area plan.
        /// </summary>
        public List<int>[] get_school_gijunsisu_allsubj_fix_changcheyounk(string ayear)
        {
            List<int>[] r = get_school_psisu_hakgi_chang_yung(ayear);
            bool none = get_school_psisu_changche_yung(ayear)[0].Any(v => v == -1);
            List<int>[] o = Enumerable.Range(0, 3).Select(h => r[h].Concat(r[h + 4]).ToList()).ToArray();
            if (none && o[2].Count > 0) o[2][0] = -1;
            return o;
        }

        /// <summary>Event lessons given to each activity area (hangsasubj) of the login grade: [term][area].</summary>
        public int[][] changche_subjhangsasisu_hak_year
        {
            get
            {
                string y = login_year();
                using (OleDbConnection c = op_smmd())
                {
                    int s2 = ni(get_st2_mdno(c));
                    List<string[]> l = rd(c, "Select ahsubj, mdno From hangsasubj Where huyear like ?", "%" + y + "%");
                    return Enumerable.Range(0, 2).Select(h => { int[] a = new int[5]; string[] ar = areas(y); for (int i = 0; i < ar.Length; i++) a[i] = l.Count(x => (ni(x[1]) < s2 ? 0 : 1) == h && x[0].StartsWith(ar[i])); return a; }).ToArray();
                }
            }
        }

        /// <summary>The activity plan of grade syear (changche_y{syear}: area, activity, hours) as "areaもactivityもhours"; siis the areas' hours.</summary>
        public List<string> get_changche_hsy(string syear, out int[] siis)
        {
            string[] ar = areas(syear);
            List<string[]> l;
            using (OleDbConnection c = op("gsisup.mdb")) l = rdt(c, "Select dae_y1, dae_y2, y" + ni(syear) + " From changche_y" + ni(syear) + " order by sno, sno2, dae_y2");
            siis = ar.Select(a => l.Where(x => x[0].StartsWith(a)).Sum(x => ni(x[2]))).ToArray();
            return l.Select(x => x[0] + "も" + x[1] + "も" + x[2]).ToList();
        }

        /// <summary>As get_changche_hsy, with the area's hours after its name on the area's first row.</summary>
        public List<string> get_changche_hsy2(string syear, out int[] siis)
        {
            int[] s;
            List<string> l = get_changche_hsy(syear, out s);
            siis = s;
            string[] ar = areas(syear);
            string prev = "";
            return l.Select(x =>
            {
                string[] f = x.Split('も');
                int i = Array.FindIndex(ar, a => f[0].StartsWith(a));
                string a0 = f[0] != prev && i >= 0 ? f[0] + "(" + s[i] + ")" : f[0];
                prev = f[0];
                return a0 + "も" + f[1] + "も" + f[2];
            }).ToList();
        }

        /// <summary>The activity plans of grades 1..6 side by side, "areaもactivityもh1も…もh6"; siis the grades' sums.</summary>
        public List<string> get_changche_hs(out int[] siis)
        {
            List<string[]>[] t = new List<string[]>[6];
            using (OleDbConnection c = op("gsisup.mdb"))
                for (int g = 1; g < 7; g++) t[g - 1] = rdt(c, "Select dae_y1, dae_y2, y" + g + " From changche_y" + g + " order by sno, sno2, dae_y2");
            siis = t.Select(l => l.Sum(x => ni(x[2]))).ToArray();
            List<string> keys = t.SelectMany(l => l.Select(x => x[0] + "も" + x[1])).Distinct().ToList();
            return keys.Select(k => k + "も" + string.Join("も", t.Select(l => l.Where(x => x[0] + "も" + x[1] == k).Sum(x => ni(x[2])).ToString()).ToArray())).ToList();
        }
    }
}
