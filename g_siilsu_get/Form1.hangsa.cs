// Events, class-specific event dates, shortened days and the calendar summaries built from them for the printed forms.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.g_siilsu_get
{
    public partial class Form1 : Form
    {
        /// <summary>"3.12", "0312" or "312" → "3.12".</summary>
        static string md(string s)
        {
            if (s.Contains(".") || s.Length < 3) return s;
            return ni(s.Substring(0, s.Length - 2)) + "." + ni(s.Substring(s.Length - 2));
        }

        /// <summary>
        /// Events that the login class holds on its own date (banh: ayear, mmdd, chasi, hname, ban where ban lists
        /// "class_mmdd[_chasi]" entries joined by '^'): [0] grade, [1] school date, [2] periods, [3] name, [4] the
        /// class's date, [5] its periods, [6] subject, and from sm_md [7] mdno, [8] weekday, [9] week.
        /// </summary>
        List<string[]> banh_class(OleDbConnection Conn, string syear)
        {
            string aban = ini("usd.ini", "login", "aban");
            int g = grade(syear);
            List<string[]> r = new List<string[]>();
            foreach (string[] x in rdt(Conn, "Select ayear, mmdd, chasi, hname, ban From banh" + (g > 0 ? " Where ayear = '" + g + "'" : "")))
            {
                string[] e = x[4].Split('^').Select(s => s.Split('_')).FirstOrDefault(s => s.Length >= 2 && s[0] == aban);
                if (e == null) continue;
                string m = md(e[1]);
                string[] day = rd(Conn, "Select mdno, ay, atweek From sm_md Where amd = ?", m).FirstOrDefault() ?? new[] { "", "", "" };
                string subj = one(Conn, "Select husubj From huhangsa Where shmd = ? and nayoung = ?", x[1], x[3]);
                r.Add(new[] { x[0], x[1], x[2], x[3], m, e.Length > 2 ? e[2] : x[2], subj, day[0], day[1], day[2] });
            }
            return r;
        }

        /// <summary>
        /// The login class's own event dates by week: records "mdnoロnameロdateロweekdayロgradeロsubject" joined by 'レ';
        /// banhak_nola gets "gradeレdateヲnameヲperiods" of each school event they replace.
        /// </summary>
        public Dictionary<string, string> get_banh_bigo(OleDbConnection Conn, string syear, out List<string> banhak_nola)
        {
            Dictionary<string, string> r = new Dictionary<string, string>();
            banhak_nola = new List<string>();
            foreach (string[] x in banh_class(Conn, syear).Where(x => x[7] != ""))
            {
                banhak_nola.Add(x[0] + "レ" + x[1] + "ヲ" + x[3] + "ヲ" + x[2]);
                string rec = x[7] + "ロ" + x[3] + "ロ" + x[4] + "ロ" + x[8] + "ロ" + x[0] + "ロ" + x[6];
                r[x[9]] = r.ContainsKey(x[9]) ? r[x[9]] + "レ" + rec : rec;
            }
            return r;
        }

        /// <summary>Day numbers of the class's own event dates, with "4" (subject event) or "6" (whole-day event).</summary>
        bool get_banh_mdno(string syear, List<string> mdno, List<string> ha, OleDbConnection Conn)
        {
            foreach (string[] x in banh_class(Conn, syear).Where(x => x[7] != ""))
            {
                mdno.Add(x[7]);
                ha.Add(x[6] != "" ? "4" : "6");
            }
            return mdno.Count > 0;
        }

        public string get_banh_nae2(string syear)
        {
            using (OleDbConnection c = op_smmd()) return get_banh_nae2(syear, c);
        }

        /// <summary>Events that classes hold on dates of their own: "name(date): 1반 3.13, 2반 3.14" lines.</summary>
        public string get_banh_nae2(string syear, OleDbConnection Conn)
        {
            int g = grade(syear);
            List<string> l = new List<string>();
            foreach (string[] x in rdt(Conn, "Select ayear, mmdd, hname, ban From banh" + (g > 0 ? " Where ayear = '" + g + "'" : "") + " order by mdno"))
            {
                string b = string.Join(", ", x[3].Split('^').Select(s => s.Split('_')).Where(s => s.Length >= 2).Select(s => s[0] + "반 " + md(s[1])).ToArray());
                if (b != "") l.Add(x[2] + "(" + (g == 0 ? x[0] + "학년 " : "") + x[1] + "): " + b);
            }
            return string.Join("\r\n", l.ToArray());
        }

        /// <summary>The shortened or extended lessons of day mdno for grade syear: "▲3교시" (one grade) or "▲전학년(1~3교시)".</summary>
        public string get_danchuk_nae(string mdno, string nn, string syear, string set, OleDbConnection Conn)
        {
            int g = grade(syear);
            List<string> l = new List<string>();
            foreach (string[] x in rd(Conn, "Select chasi, y0 From dan Where mdno = " + ni(mdno)))
            {
                if (g > 0 && !x[1].Contains(g.ToString())) continue;
                string f = get_dan_chasi_fix(x[0]);
                string y = "123456".All(c => x[1].Contains(c)) ? "전" : x[1];
                l.Add("▲" + (g > 0 ? (f == "" ? "단축수업" : f + "교시") : y + "학년" + (f == "" ? "" : "(" + f + "교시)")));
            }
            return string.Join("\r\n", l.Distinct().ToArray());
        }

        /// <summary>
        /// Shortened days of grade syear (0: all): [0] date(weekday), [1] day number, [2] periods, [3] term "1"/"2",
        /// [4] grades, [5] lesson count, [6] note; hap gives the number of days.
        /// </summary>
        public List<string>[] get_dany_suupil(string syear, out string hap)
        {
            List<string>[] r = Enumerable.Range(0, 7).Select(i => new List<string>()).ToArray();
            int g = grade(syear);
            using (OleDbConnection c = op_smmd())
            {
                int s2 = ni(get_st2_mdno(c));
                foreach (string[] x in rd(c, "Select mdno, md, chasi, y0, bd From dan order by mdno"))
                {
                    if (g > 0 && !x[3].Contains(g.ToString())) continue;
                    string f = get_dan_chasi_fix(x[2]);
                    string[] v = { x[1] + "(" + one(c, "Select ay From sm_md Where mdno = " + ni(x[0])) + ")", x[0], f == "" ? "" : f + "교시", ni(x[0]) < s2 ? "1" : "2",
                        string.Join(",", x[3].Where(char.IsDigit).Select(ch => ch.ToString()).Distinct().ToArray()), x[2].Split(',').Length.ToString(), x[4] };
                    for (int i = 0; i < 7; i++) r[i].Add(v[i]);
                }
            }
            hap = r[0].Count + "일";
            return r;
        }

        /// <summary>Events of grade syear (0: all) with the given kinds, in day order: huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha.</summary>
        static List<string[]> events(OleDbConnection c, string syear, string kinds)
        {
            int g = grade(syear);
            return rd(c, "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huha in (" + kinds + ")" + (g > 0 ? " and y" + g + " = '1'" : "") + " order by huno, nayoung");
        }

        static string periods(string huchasi)
        {
            return string.Join(",", huchasi.Split(',').Where(s => s != "").Select(s => (ni(s) + 1).ToString()).ToArray());
        }

        /// <summary>
        /// The year's events for the event plan: [0] month, [1] date(weekday), [2] name, [3] term, [4] grades,
        /// [5] subject, [6] periods, [7] kind (전일/교과/월간); [8] the class-specific dates, one line each.
        /// </summary>
        public List<string>[] get_hangsa1_info(string syear)
        {
            List<string>[] r = Enumerable.Range(0, 9).Select(i => new List<string>()).ToArray();
            using (OleDbConnection c = op_smmd())
            {
                int s2 = ni(get_st2_mdno(c));
                foreach (string[] x in events(c, syear, "'4', '6', '11'"))
                {
                    string[] v = { x[2].Split('.')[0], x[2] + "(" + x[3] + ")", x[1], ni(x[0]) < s2 ? "1" : "2", x[4], x[5], periods(x[6]), x[7] == "6" ? "전일" : x[7] == "4" ? "교과" : "월간" };
                    for (int i = 0; i < 8; i++) r[i].Add(v[i]);
                }
                r[8].AddRange(get_banh_nae2(syear, c).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries));
            }
            return r;
        }

        /// <summary>Most periods any event or regular day takes.</summary>
        public int max_gysi_hangsa(string syear, OleDbConnection Conn)
        {
            int m = events(Conn, syear, "'4'").Select(x => x[6].Split(',').Select(ni).DefaultIfEmpty(0).Max() + 1).DefaultIfEmpty(0).Max();
            foreach (string[] x in rdt(Conn, "Select y1, y2, y3, y4, y5, y6 From yuiltime")) m = Math.Max(m, x.Select(ni).Max());
            return m;
        }

        static readonly string[] mok = { "국어", "사회", "도덕", "수학", "과학", "실과", "체육", "음악", "미술", "영어", "바", "슬", "즐", "자율", "동아리", "봉사", "진로", "A", "B" };

        /// <summary>Event lessons (kind 4) by grade [0..5] and subject (022's 20 columns: 국어 … 진로, A, B, 합계), counted in periods.</summary>
        static string[][] event_hours(IEnumerable<string[]> ev)
        {
            int[][] n = Enumerable.Range(0, 6).Select(i => new int[20]).ToArray();
            foreach (string[] x in ev.Where(x => x[7] == "4"))
            {
                int k = Array.FindIndex(mok, t => x[5].StartsWith(t)), p = Math.Max(1, x[6].Split(',').Count(s => s != ""));
                foreach (char ch in x[4].Where(c => c >= '1' && c <= '6')) { if (k >= 0) n[ch - '1'][k] += p; n[ch - '1'][19] += p; }
            }
            return n.Select(r => r.Select(v => v.ToString()).ToArray()).ToArray();
        }

        /// <summary>
        /// Events of term hakgi (0: the year) by grade. Keys "hunoレnameレdateレweekday"; values one token a grade joined by 'レ':
        /// "0" none, "6" whole day, "11" monthly, else the subject at each period "국,국,0,0,…" (max_gysi_hangsa long).
        /// saca holds the whole-day and monthly events, byda the subject events; sfjs the event lessons by grade (event_hours); jobals the names.
        /// </summary>
        public void get_hangsa_info(string syear, int hakgi, out Dictionary<string, string> saca, out Dictionary<string, string> byda, out string[][] sfjs, out List<string> jobals, OleDbConnection Conn)
        {
            saca = new Dictionary<string, string>(); byda = new Dictionary<string, string>();
            int s2 = ni(get_st2_mdno(Conn)), mx = Math.Max(6, max_gysi_hangsa(syear, Conn));
            Dictionary<string, string[]> t = new Dictionary<string, string[]>();
            List<string> keys = new List<string>();
            List<string[]> ev = events(Conn, syear, "'4', '6', '11'").Where(x => hakgi == 0 || (ni(x[0]) < s2 ? 1 : 2) == hakgi).ToList();
            foreach (string[] x in ev)
            {
                string k = conv_3_int(x[0]) + "レ" + x[1] + "レ" + x[2] + "レ" + x[3];
                if (!t.ContainsKey(k)) { t[k] = Enumerable.Repeat("0", 6).ToArray(); keys.Add(k); }
                foreach (char ch in x[4].Where(char.IsDigit))
                {
                    int g = ch - '1';
                    if (g < 0 || g > 5) continue;
                    if (x[7] != "4") { t[k][g] = x[7]; continue; }
                    string[] p = t[k][g].Contains(",") ? t[k][g].Split(',') : Enumerable.Repeat("0", mx).ToArray();
                    foreach (string s in x[6].Split(',')) if (ni(s) < mx && s != "") p[ni(s)] = x[5] == "" ? "행" : x[5].Substring(0, 1);
                    t[k][g] = string.Join(",", p);
                }
            }
            foreach (string k in keys) (t[k].Any(v => v.Contains(",")) ? byda : saca)[k] = string.Join("レ", t[k]);
            sfjs = event_hours(ev);
            jobals = keys.Select(k => k.Split('レ')[1]).Distinct().ToList();
        }

        /// <summary>
        /// Event rows of term hakgi, fields joined by 'も': [0] huno, [1] name, [2] grades, [3] month, [4] date(weekday),
        /// [5] subject, [6] kind, [7]..[12] "○" for grades 1..6, [13] periods, [14] term, [15] week, [16] class dates.
        /// list31 the event lessons by grade (event_hours); list32 the names. Term 0: the year.
        /// </summary>
        public List<string> get_hangsa3_info(string syear, int hakgi, out string[][] list31, out List<string> list32, OleDbConnection Conn)
        {
            int s2 = ni(get_st2_mdno(Conn));
            List<string> r = new List<string>();
            string bn = get_banh_nae2(syear, Conn);
            List<string[]> ev = events(Conn, syear, "'3', '4', '6', '11', '0', '31', '50'").Where(x => hakgi == 0 || (ni(x[0]) < s2 ? 1 : 2) == hakgi).ToList();
            foreach (string[] x in ev)
            {
                string[] v = { x[0], x[1], x[4], x[2].Split('.')[0], x[2] + "(" + x[3] + ")", x[5], x[7] };
                string oo = string.Join("も", Enumerable.Range(1, 6).Select(g => x[4].Contains(g.ToString()) ? "○" : "").ToArray());
                string bl = string.Join("\r\n", bn.Split(new[] { "\r\n" }, StringSplitOptions.None).Where(s => s.StartsWith(x[1] + "(")).ToArray());
                r.Add(string.Join("も", v) + "も" + oo + "も" + periods(x[6]) + "も" + (ni(x[0]) < s2 ? 1 : 2) + "も" + one(Conn, "Select huweek From huhangsa Where huno = " + ni(x[0])) + "も" + bl);
            }
            list31 = event_hours(ev);
            list32 = ev.Select(x => x[1]).Distinct().ToList();
            return r;
        }

        /// <summary>
        /// Event lessons given to subjects (hangsasubj) in term hakgi for grade syear, fields joined by 'も':
        /// [0] ano, [1] period, [2] date, [3] event, [4] date(weekday), [5] subject, [6] content, [7] note, [8] remark.
        /// list15 gets the subjects.
        /// </summary>
        public List<string> get_hangsa4_info(string syear, int hakgi, out List<string> list15, OleDbConnection Conn)
        {
            int s2 = ni(get_st2_mdno(Conn)), g = grade(syear);
            List<string> r = new List<string>();
            list15 = new List<string>();
            foreach (string[] x in rd(Conn, "Select ano, ahchasi, ahmd, ahname, mdno, ahsubj, ahsubjcon, w_nae, exx, huyear From hangsasubj order by mdno, ahchasi"))
            {
                if ((ni(x[4]) < s2 ? 1 : 2) != hakgi || (g > 0 && !x[9].Contains(g.ToString()))) continue;
                r.Add(string.Join("も", new[] { x[0], x[1], x[2], x[3], x[2] + "(" + one(Conn, "Select ay From sm_md Where mdno = " + ni(x[4])) + ")", x[5], x[6], x[7], x[8] }));
                if (!list15.Contains(x[5])) list15.Add(x[5]);
            }
            return r;
        }

        /// <summary>Theme-integration colours need no setting of their own: the event lessons carry them.</summary>
        public void hangsa_jujaeyonghap_setting(OleDbConnection Connsj) { }

        /// <summary>
        /// The main school dates: [0] the form keys, [1] their texts. 0..8 key dates 1, 8, 2, 3, 4, 5, 6, 7, 9
        /// (start, entrance, summer vacation from/to, term 2, winter vacation from/to, graduation, closing);
        /// 9..11 school days of term 1, 2 and the year; 12, 13 the short vacations of term 1, 2 ("m.d~m.d");
        /// 14..16 summer, winter, end-of-year vacation days; 17, 18 the short vacations' days.
        /// </summary>
        public string[][] get_juhaksailjung(OleDbConnection Conn)
        {
            string[] keys = { "1", "8", "2", "3", "4", "5", "6", "7", "9" };
            string[] names = { "개학일", "입학식", "여름방학식", "여름개학일", "2학기시작", "겨울방학식", "겨울개학일", "졸업식", "종업식", "1학기수업일수", "2학기수업일수", "연간수업일수", "1학기단기방학", "2학기단기방학", "여름방학일수", "겨울방학일수", "학년말방학일수", "1학기단기방학일수", "2학기단기방학일수" };
            List<string> v = new List<string>();
            foreach (string k in keys)
            {
                string[] b = rd(Conn, "Select baseno, basemd From basesmmd Where abase = ?", k).FirstOrDefault();
                v.Add(b == null ? "" : b[1] + "(" + one(Conn, "Select ay From sm_md Where mdno = " + ni(b[0])) + ")");
            }
            Cal c = cal(Conn);
            int g = grade(login_year());
            for (int h = 0; h < 3; h++) v.Add(c.count(g, h, x => true)[2].ToString());
            string[] dn = get_dangibanghak_num(Conn, "");
            string[] st = dn[6].Split(','), en = dn[7].Split(',');
            int s2 = c.st2;
            Func<int, string> run = h => string.Join("\r", Enumerable.Range(0, st.Length).Where(i => st[i] != "" && (ni(st[i]) < s2 ? 0 : 1) == h)
                .Select(i => c.amd(st[i]) + "~" + c.amd(en[i])).ToArray());
            v.Add(run(0)); v.Add(run(1));
            v.AddRange(vacation_days(Conn, c).Select(x => x.ToString()));
            v.Add(dn[1]); v.Add(dn[4]);
            return new[] { names.Select(n => "レ" + n).ToArray(), v.ToArray() };
        }

        /// <summary>The school keys of the forms: year, school, grade, class and teacher.</summary>
        public string[][] schoolinfo
        {
            get
            {
                return new[]
                {
                    new[] { "20○○학년도", "○○초등학교", "○학년", "○반", "○○○" },
                    new[] { ini("inis.ini", "ayear", "ayear") + "학년도", ini("usd.ini", "login", "ahak2") + "초등학교", login_year() + "학년", ini("usd.ini", "login", "aban") + "반", ini("usd.ini", "login", "aname") }
                };
            }
        }

        /// <summary>
        /// Regular lessons per weekday (yuiltime): [weekday][2(g-1)] term 1 and [2(g-1)+1] term 2 of grade g;
        /// day_sisu_gijun [term][g-1] the week's lessons.
        /// </summary>
        public List<int>[] get_yuilgsisu(out int[][] day_sisu_gijun, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            int nd = ini("weektable.ini", "weektable", "toyoil") == "6" ? 6 : 5;
            List<int>[] r = Enumerable.Range(0, nd).Select(w => Enumerable.Range(0, 12).Select(i => c.yt[i / 2 + 1][i % 2][w]).ToList()).ToArray();
            day_sisu_gijun = Enumerable.Range(0, 2).Select(h => Enumerable.Range(1, 6).Select(g => c.yt[g][h].Take(nd).Sum()).ToArray()).ToArray();
            return r;
        }

        public void get_weekilsu_sisu_info(string syear, out List<string>[][][] d, out int[][][] sum, out List<string>[][] c2, out int[] week_holiday, OleDbConnection Conn)
        {
            get_weekilsu_sisu_info(syear, true, false, false, false, out d, out sum, out c2, out week_holiday, Conn);
        }

        /// <summary>
        /// Per term and week: d[term][k][grade-1][week] with k 0 school days, 1 those before the term's vacation (Cal.vac),
        /// 2 those after it, 3 lesson hours; sum[term 0, 1, 2 year][k][grade-1]; c2[term] [0] month, [1] week label, [2] the
        /// dates of Mon..Sat, [3] their day colours, [4] the school's school days; week_holiday the summer, winter and
        /// end-of-year vacation days and the short vacation days of term 1 and 2, [7] [8] the closure days (kind 3) of term 1
        /// and 2, [9] the three vacations together (022's hours sheet). Vacation weeks come only with
        /// view_banhak and without except_banghakweek; start_2hak1 numbers term 2 from 1.
        /// </summary>
        public void get_weekilsu_sisu_info(string syear, bool view_banhak, bool except_banghakweek, bool start_2hak1, bool showbanh, out List<string>[][][] d, out int[][][] sum, out List<string>[][] c2, out int[] week_holiday, OleDbConnection Conn)
        {
            Cal c = cal(Conn);
            d = new List<string>[2][][];
            c2 = new List<string>[2][];
            sum = Enumerable.Range(0, 3).Select(h => Enumerable.Range(0, 4).Select(k => new int[6]).ToArray()).ToArray();
            int n = 0;
            for (int h = 0; h < 2; h++)
            {
                d[h] = Enumerable.Range(0, 4).Select(k => Enumerable.Range(0, 6).Select(g => new List<string>()).ToArray()).ToArray();
                c2[h] = Enumerable.Range(0, 5).Select(i => new List<string>()).ToArray();
                if (h == 1 && start_2hak1) n = 0;
                List<string[]> sw = c.sweeks(h);
                foreach (string[] w in view_banhak && !except_banghakweek ? c.yp[h] : sw)
                {
                    List<string[]> wd = c.d.Where(x => x[3] == w[1] && c.hk(x) == h).ToList();
                    for (int g = 1; g < 7; g++)
                    {
                        int[] k = c.count(g, h, x => x[3] == w[1]), b = c.count(g, h, x => x[3] == w[1] && ni(x[0]) <= c.vac(h));
                        int[] v = { k[2], b[2], k[2] - b[2], k[3] };
                        for (int i = 0; i < 4; i++) { d[h][i][g - 1].Add(v[i].ToString()); sum[h][i][g - 1] += v[i]; sum[2][i][g - 1] += v[i]; }
                    }
                    c2[h][0].Add(w[0]);
                    c2[h][1].Add(sw.Contains(w) ? (++n).ToString() : "");
                    string[][] six = "월화수목금토".Select(y => wd.FirstOrDefault(x => x[2] == y.ToString())).ToArray();
                    c2[h][2].Add(string.Join(",", six.Select(x => x == null ? "" : x[1]).ToArray()));
                    c2[h][3].Add(string.Join(",", six.Select(x => x == null ? "" : x[4]).ToArray()));
                    c2[h][4].Add(wd.Count(x => c.kind(x, 0) > 0).ToString());
                }
            }
            int[] v2 = vacation_days(Conn, c);
            string[] dn = get_dangibanghak_num(Conn, "");
            week_holiday = new[] { v2[0], v2[1], v2[2], ni(dn[1]), ni(dn[4]), 0, 0, c.d.Count(x => c.hk(x) == 0 && x[4] == "3"), c.d.Count(x => c.hk(x) == 1 && x[4] == "3"), v2[0] + v2[1] + v2[2] };
        }

        /// <summary>Grades with the same number grouped: "1~3학년 5,4~6학년 4"; one group gives just the number.</summary>
        static string same_groups(Func<int, int> v)
        {
            List<string> l = new List<string>();
            for (int g = 0; g < 6; )
            {
                int e = g;
                while (e + 1 < 6 && v(e + 1) == v(g)) e++;
                l.Add((g == e ? (g + 1).ToString() : (g + 1) + "~" + (e + 1)) + "학년 " + v(g));
                g = e + 1;
            }
            return l.Count == 1 ? v(0).ToString() : string.Join(",", l.ToArray());
        }

        /// <summary>For each term, k 0..2 and week of d (get_weekilsu_sisu_info): the grades grouped by equal numbers.</summary>
        public List<string>[][] conv_hakyun_sameilsu(List<string>[][][] d)
        {
            return d.Select(h => Enumerable.Range(0, 3).Select(k => Enumerable.Range(0, h[k][0].Count).Select(w => same_groups(g => ni(h[k][g][w]))).ToList()).ToArray()).ToArray();
        }

        /// <summary>As conv_hakyun_sameilsu for the sums: [term][k][0].</summary>
        public List<string>[][] conv_ilsu_sisu_hap(int[][][] sum)
        {
            return sum.Select(h => h.Select(k => new List<string> { same_groups(g => k[g]) }).ToArray()).ToArray();
        }
    }
}
