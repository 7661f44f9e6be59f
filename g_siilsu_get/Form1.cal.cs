// The school-day counting rules over sm_md.mdb: school days, whole-day events and lesson hours per grade, week, month and term.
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
        /// The calendar of one sm_md database. A day (sm_md_haksa: mdno, amd, ay, atweek, bcolor) is a school day of
        /// grade g when it lies in g's term, its bcolor is a lesson-day colour of that term, and no huhangsa row of
        /// kind 3 (closure) flags it for g. A school day flagged by kind 6 is a whole-day event day, with no lessons.
        /// Terms (basesmmd): term 1 from key date 1 (grade 1: key date 8) up to key date 4; term 2 from key date 4
        /// through key date 9 (grade 6: key date 7).
        /// </summary>
        class Cal
        {
            public List<string[]> d;
            public Dictionary<string, int> b = new Dictionary<string, int>();
            public HashSet<string>[] off = new HashSet<string>[7], ev = new HashSet<string>[7];
            public Dictionary<string, int>[] dan = new Dictionary<string, int>[7], ov = new Dictionary<string, int>[7];
            public int[][][] yt = new int[7][][];
            public List<string[]>[] yp;
            public static readonly string[] lc = { ",1,3,4,5,6,14,15,28,", ",1,3,4,5,6,20,21,22,25,26,27," };

            public Cal(OleDbConnection c, Form1 f)
            {
                d = rd(c, "Select mdno, amd, ay, atweek, bcolor From sm_md_haksa order by mdno");
                foreach (string[] r in rd(c, "Select abase, baseno From basesmmd")) b[r[0]] = ni(r[1]);
                for (int g = 0; g < 7; g++)
                {
                    off[g] = new HashSet<string>(); ev[g] = new HashSet<string>();
                    dan[g] = new Dictionary<string, int>(); ov[g] = new Dictionary<string, int>();
                    yt[g] = new[] { new int[6], new int[6] };
                }
                foreach (string[] r in rd(c, "Select huno, huha, y1, y2, y3, y4, y5, y6 From huhangsa Where huha in ('3', '6')"))
                    for (int g = 1; g < 7; g++) if (r[g + 1] == "1") (r[1] == "3" ? off : ev)[g].Add(r[0]);
                foreach (string[] r in rdt(c, "Select ayear, hakgi, y1, y2, y3, y4, y5, y6 From yuiltime"))
                {
                    int g = ni(r[0]);
                    if (g >= 1 && g <= 6) for (int i = 0; i < 6; i++) yt[g][r[1] == "2" ? 1 : 0][i] = ni(r[i + 2]);
                }
                foreach (string[] r in rd(c, "Select mdno, chasi, y0 From dan"))
                    for (int g = 1; g < 7; g++) if (r[2].Contains(g.ToString())) dan[g][r[0]] = r[1].Split(',').Length;
                foreach (string[] r in rd(c, "Select huno, huyear, huchasi, yuil From huhangsa Where huha = '4'"))
                    for (int g = 1; g < 7; g++)
                    {
                        if (!r[1].Contains(g.ToString())) continue;
                        int wd = "월화수목금토".IndexOf(r[3]);
                        int o = f.get_hangsa_overtime(r[2], wd < 0 || r[3] == "" ? 0 : yt[g][ni(r[0]) < st2 ? 0 : 1][wd]);
                        if (o > 0) ov[g][r[0]] = o;
                    }
                yp = new[] { rd(c, "Select pm, pw, pd From ypone order by pw"), rd(c, "Select pm, pw, pd From yptwo order by pw") };
            }

            int B(string k, int dflt) { int v; return b.TryGetValue(k, out v) && v > 0 ? v : dflt; }
            public int st2 { get { return B("4", 100000); } }
            public int[] rng(int g, int h)
            {
                return h == 0 ? new[] { g == 1 ? B("8", B("1", 1)) : B("1", 1), st2 - 1 } : new[] { st2, g == 6 ? B("7", B("9", 100000)) : B("9", 100000) };
            }
            public int hk(string[] x) { return ni(x[0]) < st2 ? 0 : 1; }
            /// <summary>Closing day of term h's vacation (its last school day before it): the summer's (key date 2), the winter's (key date 5).</summary>
            public int vac(int h) { return h == 0 ? B("2", st2) : B("5", 100000); }

            /// <summary>0 no school for grade g, 1 lesson day, 2 whole-day event day, within [lo, hi] of term h.</summary>
            public int kind(string[] x, int g, int h, int lo, int hi)
            {
                int n = ni(x[0]);
                if (n < lo || n > hi || !lc[h].Contains("," + x[4] + ",") || off[g].Contains(x[0])) return 0;
                return ev[g].Contains(x[0]) ? 2 : 1;
            }

            /// <summary>kind in g's own term; g 0 is the school: a lesson day for some grade, else an event day for some grade.</summary>
            public int kind(string[] x, int g)
            {
                if (g == 0)
                {
                    int k = 0;
                    for (int i = 1; i < 7; i++) { int j = kind(x, i); if (j == 1) return 1; if (j == 2) k = 2; }
                    return k;
                }
                int h = hk(x);
                int[] r = rng(g, h);
                return kind(x, g, h, r[0], r[1]);
            }

            /// <summary>
            /// Lesson hours of grade g on day x: none unless a lesson day; else the shortened-day periods (dan), else
            /// the event day's hours beyond the regular day (huha 4), else the regular hours of the weekday (yuiltime).
            /// </summary>
            public int hours(string[] x, int g)
            {
                if (g == 0 || kind(x, g) != 1) return 0;
                int v;
                if (dan[g].TryGetValue(x[0], out v) || ov[g].TryGetValue(x[0], out v)) return v;
                int wd = "월화수목금토".IndexOf(x[2]);
                return wd < 0 || x[2] == "" ? 0 : yt[g][hk(x)][wd];
            }

            /// <summary>Days of term h (2: the year) passing f, for grade g: [0] lesson days, [1] event days, [2] school days, [3] hours.</summary>
            public int[] count(int g, int h, Func<string[], bool> f)
            {
                int[] r = new int[4];
                foreach (string[] x in d)
                {
                    if ((h != 2 && hk(x) != h) || !f(x)) continue;
                    int k = kind(x, g);
                    if (k == 0) continue;
                    r[k - 1]++; r[2]++; r[3] += hours(x, g);
                }
                return r;
            }

            /// <summary>Weeks of term h (ypone/yptwo rows) that hold a school day; the others are vacation weeks.</summary>
            public List<string[]> sweeks(int h)
            {
                return yp[h].Where(w => d.Any(x => x[3] == w[1] && hk(x) == h && kind(x, 0) > 0)).ToList();
            }

            public static int mon(string[] x) { return ni(x[1].Split('.')[0]); }
            public string amd(string mdno) { string[] x = d.FirstOrDefault(y => y[0] == mdno); return x == null ? "" : x[1]; }
        }

        Cal cal(OleDbConnection c) { return new Cal(c, this); }

        static int grade(string syear) { int g = ni(syear); return g >= 1 && g <= 6 ? g : 0; }

        /// <summary>Month 3..2 → 0..11, the order of the school year.</summary>
        static int midx(int m) { return (m + 9) % 12; }

        /// <summary>basesmmd key date numbers "a.b.c" of the keys, or "0" unless every one of need is there once.</summary>
        static string base_nos(OleDbConnection c, string[] keys, string[] need)
        {
            List<string[]> r = rd(c, "Select abase, baseno From basesmmd Where abase in ('" + string.Join("', '", need) + "')");
            if (r.Count != need.Length || r.Select(x => x[0]).Distinct().Count() != need.Length) return "0";
            return string.Join(".", keys.Select(k => r.First(x => x[0] == k)[1]).ToArray());
        }

        /// <summary>"start.term-1-end.grade-1-start": key dates 1, 4 and 8.</summary>
        public string search_pililsu1(OleDbConnection Conn)
        {
            return base_nos(Conn, new[] { "1", "4", "8" }, new[] { "1", "2", "3", "4", "8" });
        }

        /// <summary>"term-2-start.grade-6-end.end": key dates 4, 7 and 9.</summary>
        public string search_pililsu2(OleDbConnection Conn)
        {
            return base_nos(Conn, new[] { "4", "7", "9" }, new[] { "4", "5", "6", "7", "9" });
        }

        /// <summary>First day number of term 2 (key date 4).</summary>
        string get_st2_mdno(OleDbConnection Conn)
        {
            string s = one(Conn, "Select baseno From basesmmd Where abase = '4'");
            return s == "" ? "100000" : s;
        }

        /// <summary>Term 2's first day number, for the second-term weekly plans.</summary>
        public int banghak2st1(OleDbConnection Conn)
        {
            return ni(get_st2_mdno(Conn));
        }

        /// <summary>Per term: [0] months, [1] week numbers (huweek), [2] date ranges, from ypone and yptwo.</summary>
        List<string>[][] getn_month_week_gigan_perhakgi(OleDbConnection Conn)
        {
            List<string>[][] r = new List<string>[2][];
            string[] t = { "ypone", "yptwo" };
            for (int h = 0; h < 2; h++)
            {
                List<string[]> l = rd(Conn, "Select pm, pw, pd From " + t[h] + " order by pw");
                r[h] = new[] { l.Select(x => x[0]).ToList(), l.Select(x => x[1]).ToList(), l.Select(x => x[2]).ToList() };
            }
            return r;
        }

        /// <summary>Per term: month, week label, date range and week number of every week.</summary>
        public void month_week_gigan_per_hakgi(out List<string>[] month, out List<string>[] week, out List<string>[] gigan, out List<string>[] weekt, OleDbConnection Conn)
        {
            List<string>[][] g = getn_month_week_gigan_perhakgi(Conn);
            month = new[] { g[0][0], g[1][0] };
            week = new[] { g[0][1].ToList(), g[1][1].ToList() };
            gigan = new[] { g[0][2], g[1][2] };
            weekt = new[] { g[0][1], g[1][1] };
        }

        public void month_week_gigan_per_hakgi_autoAdj(out List<string>[] month, out List<string>[] week, out List<string>[] gigan, out List<string>[] weekt)
        {
            using (OleDbConnection c = op_smmd()) month_week_gigan_per_hakgi_autoAdj(out month, out week, out gigan, out weekt, c);
        }

        /// <summary>
        /// As month_week_gigan_per_hakgi, without the vacation weeks. Week labels follow the settings: sett.ini bangno 1
        /// counts only school weeks, st2week 1 starts term 2 again at 1.
        /// </summary>
        public void month_week_gigan_per_hakgi_autoAdj(out List<string>[] month, out List<string>[] week, out List<string>[] gigan, out List<string>[] weekt, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            bool bang = ini("sett.ini", "set", "bangno") == "1", st2w = ini("sett.ini", "set", "st2week") == "1";
            month = new List<string>[2]; week = new List<string>[2]; gigan = new List<string>[2]; weekt = new List<string>[2];
            int n = 0;
            for (int h = 0; h < 2; h++)
            {
                List<string[]> w = c.sweeks(h);
                if (h == 1 && (st2w || bang)) n = 0;
                month[h] = w.Select(x => x[0]).ToList();
                gigan[h] = w.Select(x => x[2]).ToList();
                weekt[h] = w.Select(x => x[1]).ToList();
                int first = c.yp[h].Count > 0 ? ni(c.yp[h][0][1]) : 1;
                week[h] = new List<string>();
                foreach (string[] x in w) week[h].Add(bang ? (++n).ToString() : (h == 1 && st2w ? ni(x[1]) - first + 1 : ni(x[1])).ToString());
            }
        }

        public List<string>[] conv_bangsisu() { return conv_bangsisu2(); }

        public List<string>[] conv_bangsisu2()
        {
            using (OleDbConnection c = op_smmd()) return conv_bangsisu2(c);
        }

        /// <summary>
        /// Week labels that skip vacation weeks: [0] term 1 and [1] term 2, one per ypone/yptwo week, "" for a vacation
        /// week and else the count of school weeks so far in the term; [2] and [3] the week numbers of the vacation weeks.
        /// </summary>
        List<string>[] conv_bangsisu2(OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            List<string>[] r = { new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            for (int h = 0; h < 2; h++)
            {
                List<string[]> s = c.sweeks(h);
                int n = 0;
                foreach (string[] w in c.yp[h])
                {
                    bool sw = s.Contains(w);
                    r[h].Add(sw ? (++n).ToString() : "");
                    if (!sw) r[h + 2].Add(w[1]);
                }
            }
            return r;
        }

        /// <summary>
        /// School days of one week for grades 1..6 in term 1: grades 2..6 from st (key date 1), grade 1 from st1
        /// (key date 8), both before end (key date 4). a: school days, b: lesson days, c: whole-day event days.
        /// </summary>
        public void get_weekilsu_1hak(OleDbConnection Conn, int st, int end, int st1, string week, ref int[] a, ref int[] b, ref int[] c)
        {
            week_ilsu(Conn, week, 0, new[] { st1, st, st, st, st, st }, new[] { end - 1, end - 1, end - 1, end - 1, end - 1, end - 1 }, out a, out b, out c);
        }

        /// <summary>As get_weekilsu_1hak for term 2: from st through end (grades 1..5) or end6 (grade 6), both ends counted.</summary>
        public void get_weekilsu_2hak(OleDbConnection Conn, int st, int end, int end6, string week, ref int[] a, ref int[] b, ref int[] c)
        {
            week_ilsu(Conn, week, 1, new[] { st, st, st, st, st, st }, new[] { end, end, end, end, end, end6 }, out a, out b, out c);
        }

        void week_ilsu(OleDbConnection Conn, string week, int h, int[] lo, int[] hi, out int[] a, out int[] b, out int[] c)
        {
            Cal k = cal(Conn);
            a = new int[6]; b = new int[6]; c = new int[6];
            foreach (string[] x in k.d.Where(x => x[3] == week))
                for (int g = 1; g < 7; g++)
                {
                    int t = k.kind(x, g, h, lo[g - 1], hi[g - 1]);
                    if (t == 0) continue;
                    a[g - 1]++;
                    if (t == 1) b[g - 1]++; else c[g - 1]++;
                }
        }

        /// <summary>
        /// Per school week of term hakgi ("0": both) for grade syear: [0] lesson days, [1] whole-day event days,
        /// [2] school days; [3] the three totals.
        /// </summary>
        public List<int>[] get_suup_ilsu_junilhangsailsu_per_week(string syear, string hakgi, List<string> months, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            int g = grade(syear);
            List<int>[] r = { new List<int>(), new List<int>(), new List<int>(), new List<int> { 0, 0, 0 } };
            for (int h = 0; h < 2; h++)
            {
                if (hakgi == (2 - h).ToString()) continue;
                foreach (string[] w in c.sweeks(h))
                {
                    int[] n = c.count(g, h, x => x[3] == w[1]);
                    for (int i = 0; i < 3; i++) { r[i].Add(n[i]); r[3][i] += n[i]; }
                }
            }
            return r;
        }

        /// <summary>The year's lesson days, whole-day event days and school days of grade syear.</summary>
        public int[] get_suup_ilsu_junilhangsailsu_per_week_year(string syear, OleDbConnection Conn)
        {
            return cal(Conn).count(grade(syear), 2, x => true).Take(3).ToArray();
        }

        /// <summary>School days of grade syear per month (index 0 = March) in term hakgi (1, 2; other: the year).</summary>
        public int[] get_monthilsu_hakgi(string syear, int hakgi, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            int[] r = new int[12];
            int h = hakgi == 1 || hakgi == 2 ? hakgi - 1 : 2;
            for (int m = 1; m <= 12; m++) r[midx(m)] = c.count(grade(syear), h, x => Cal.mon(x) == m)[2];
            return r;
        }

        /// <summary>by[term][month index] = school days of grades 1..6 in that month, "n1,n2,n3,n4,n5,n6".</summary>
        public void get_monthilsu_perhakgi(out List<string>[] by, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            by = new List<string>[2];
            for (int h = 0; h < 2; h++)
            {
                by[h] = new List<string>();
                for (int i = 0; i < 12; i++)
                {
                    int m = (i + 2) % 12 + 1;
                    by[h].Add(string.Join(",", Enumerable.Range(1, 6).Select(g => c.count(g, h, x => Cal.mon(x) == m)[2].ToString()).ToArray()));
                }
            }
        }

        /// <summary>School days of grade syear (0: the school) for the months March..February.</summary>
        public string[] get_monthilsu_all(OleDbConnection Conn, string syear)
        {
            Cal c = cal(Conn);
            return Enumerable.Range(0, 12).Select(i => c.count(grade(syear), 2, x => Cal.mon(x) == (i + 2) % 12 + 1)[2].ToString()).ToArray();
        }

        /// <summary>[term 0, 1, 2 (year)][Mon..Sat] school days of grade syear on each weekday.</summary>
        public int[][] get_yuil_ilsu_hakyun(string syear, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            return Enumerable.Range(0, 3).Select(h => Enumerable.Range(0, 6).Select(w => c.count(grade(syear), h, x => x[2] == "월화수목금토"[w].ToString())[2]).ToArray()).ToArray();
        }

        public List<string>[] get_yuil_sisu(string syear, bool hakgiflag, OleDbConnection Conn, OleDbConnection Conny)
        {
            return get_yuil_sisu(syear, hakgiflag, Conn);
        }

        /// <summary>
        /// Lesson hours of grade syear per weekday (Mon..Fri, or ..Sat when weektable.ini toyoil is 6), joined "nもnも…も":
        /// [0] and [1] one entry per school week of the term, [2] the term 1, term 2 and year totals.
        /// </summary>
        public List<string>[] get_yuil_sisu(string syear, bool hakgiflag, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            int g = grade(syear), nd = ini("weektable.ini", "weektable", "toyoil") == "6" ? 6 : 5;
            Func<int, Func<string[], bool>, string> row = (h, f) => string.Concat(Enumerable.Range(0, nd).Select(w => c.count(g, h, x => f(x) && x[2] == "월화수목금토"[w].ToString())[3] + "も"));
            List<string>[] r = { new List<string>(), new List<string>(), new List<string>() };
            for (int h = 0; h < 2; h++) foreach (string[] w in c.sweeks(h)) r[h].Add(row(h, x => x[3] == w[1]));
            for (int h = 0; h < 3; h++) r[2].Add(row(h, x => true));
            return r;
        }

        /// <summary>
        /// [0] school days of term 1, [1] term 2, [2] the year (login grade); [3] summer, [4] winter, [5] end-of-year
        /// vacation days; [6], [7] short vacation days of term 1, 2 ("" when none).
        /// </summary>
        public List<string> get_tonggae(OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            int g = grade(login_year());
            int[] v = vacation_days(Conn, c);
            string[] dn = get_dangibanghak_num(Conn, "");
            List<string> r = Enumerable.Range(0, 3).Select(h => c.count(g, h, x => true)[2].ToString()).ToList();
            r.AddRange(new[] { v[0] + "일", v[1] + "일", v[2] == 0 ? "" : v[2] + "일", dn[1] == "0" ? "" : dn[1] + "일", dn[4] == "0" ? "" : dn[4] + "일" });
            return r;
        }

        /// <summary>Vacation days by day colour: summer (8, 9, 12) before term 2, winter (10, 11, 13) and end of year (30) after.</summary>
        static int[] vacation_days(OleDbConnection Conn, Cal c)
        {
            return new[] { c.d.Count(x => c.hk(x) == 0 && ",8,9,12,".Contains("," + x[4] + ",")), c.d.Count(x => c.hk(x) == 1 && ",10,11,13,".Contains("," + x[4] + ",")), c.d.Count(x => c.hk(x) == 1 && x[4] == "30") };
        }

        /// <summary>
        /// Per month (March..February) and grade: school days, school weeks, whole-day event days, lesson hours and
        /// lesson minutes (40 a lesson) in tens; check holds the year totals of the five in that order.
        /// </summary>
        public void get_month_suupilsi_sisu(out List<int[]> ilsu, out List<int[]> weeks, out List<int[]> hang, out List<int[]> sisu, out List<int[]> min10, out List<int[]> check, bool okDegree)
        {
            using (OleDbConnection Conn = op_smmd())
            {
                Cal c = cal(Conn);
                ilsu = new List<int[]>(); weeks = new List<int[]>(); hang = new List<int[]>(); sisu = new List<int[]>(); min10 = new List<int[]>();
                for (int i = 0; i < 12; i++)
                {
                    int m = (i + 2) % 12 + 1;
                    int[][] n = Enumerable.Range(1, 6).Select(g => c.count(g, 2, x => Cal.mon(x) == m)).ToArray();
                    ilsu.Add(n.Select(x => x[2]).ToArray());
                    hang.Add(n.Select(x => x[1]).ToArray());
                    sisu.Add(n.Select(x => x[3]).ToArray());
                    min10.Add(n.Select(x => x[3] * 4).ToArray());
                    weeks.Add(Enumerable.Range(1, 6).Select(g => c.d.Where(x => Cal.mon(x) == m && c.kind(x, g) > 0).Select(x => x[3]).Distinct().Count()).ToArray());
                }
                List<int[]>[] all = { ilsu, weeks, hang, sisu, min10 };
                check = all.Select(l => Enumerable.Range(0, 6).Select(g => l.Sum(x => x[g])).ToArray()).ToList();
            }
        }

        /// <summary>
        /// School-day keys for the calendar forms: [0] "レ수업일수m" → school days of month m of grade syear, [1] the
        /// numbers; [2] "レ휴업일수m" → closure days (kind 3 events and colours 3, 27, 28), [3] the numbers.
        /// </summary>
        public string[][] get_month_suupilsi_huupil(string syear, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            int g = grade(syear);
            int[] ms = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 1, 2 };
            return new[]
            {
                ms.Select(m => "レ수업일수" + m).ToArray(),
                ms.Select(m => c.count(g, 2, x => Cal.mon(x) == m)[2].ToString()).ToArray(),
                ms.Select(m => "レ휴업일수" + m).ToArray(),
                ms.Select(m => c.d.Count(x => Cal.mon(x) == m && (",3,27,28,".Contains("," + x[4] + ",") || (g > 0 && c.off[g].Contains(x[0])))).ToString()).ToArray()
            };
        }

        /// <summary>
        /// Short vacations: runs of closure days (huhangsa kind 3) whose text names 단기방학. [0] closure days of
        /// such runs in term 1, [1] their days from first to last, [2] the number of runs; [3]..[5] the same for term 2
        /// (before: the first day number of term 2, "" for key date 4); [6], [7] the runs' first and last day numbers.
        /// </summary>
        public string[] get_dangibanghak_num(OleDbConnection Conn, string st2)
        {
            int s2 = ni(st2 == "" ? get_st2_mdno(Conn) : st2);
            List<int> d = rd(Conn, "Select huno From huhangsa Where huha = '3' and nayoung like ?", "%단기방학%").Select(x => ni(x[0])).Distinct().OrderBy(x => x).ToList();
            int[] n = new int[6];
            List<string> st = new List<string>(), en = new List<string>();
            for (int i = 0; i < d.Count; )
            {
                int j = i;
                while (j + 1 < d.Count && d[j + 1] - d[j] <= 3) j++;
                int h = d[i] < s2 ? 0 : 3;
                n[h] += j - i + 1; n[h + 1] += d[j] - d[i] + 1; n[h + 2]++;
                st.Add(d[i].ToString()); en.Add(d[j].ToString());
                i = j + 1;
            }
            return n.Select(x => x.ToString()).Concat(new[] { string.Join(",", st.ToArray()), string.Join(",", en.ToArray()) }).ToArray();
        }

        string[] get_dangibanghak_num(string st2)
        {
            using (OleDbConnection c = op_smmd()) return get_dangibanghak_num(c, st2);
        }
    }
}
