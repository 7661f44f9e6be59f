// The constructors, the database helpers, the layout members that hand on to school_schedule.hml_prt, and the name converters.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.g_siilsu_get
{
    public partial class Form1 : Form
    {
        /// <summary>The school calendar database; the one-argument members open it themselves.</summary>
        public string ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";

        public Form1() { }

        /// <summary>Library use: no window is built.</summary>
        public Form1(int saeguntong) { }

        // The HML layout helpers live in 019's hml_prt; these members hand on to it.
        school_schedule.hml_prt hp;
        school_schedule.hml_prt H { get { return hp ?? (hp = new school_schedule.hml_prt(1)); } }
        public string get_fromfile(string urll) { return H.get_fromfile(urll); }
        public string get_text(string bb) { return H.get_text(bb); }
        public string get_tag2(string pp, string cc, string tt) { return H.get_tag2(pp, cc, tt); }
        public string get_real_font(string str) { return H.get_real_font(str); }
        public string get_base64_from_image(string imagefile, ref string sizee) { return H.get_base64_from_image(imagefile, ref sizee); }
        public int get_boxlines(string aa, float boxwidth, Font fontt) { return H.get_boxlines(aa, boxwidth, fontt); }
        public int get_boxlines2(string aa, float boxwidth, Font fontt) { return H.get_boxlines2(aa, boxwidth, fontt); }
        public int get_boxlines_array(string[] arr, float boxwidth, Font fontt) { return H.get_boxlines_array(arr, boxwidth, fontt); }

        static OleDbConnection op(string db)
        {
            OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + db);
            c.Open();
            return c;
        }

        OleDbConnection op_smmd()
        {
            OleDbConnection c = new OleDbConnection(ConStr2);
            c.Open();
            return c;
        }

        /// <summary>All rows as text; p fills the '?' parameters in order. sql names its columns ("Select a, b From …").</summary>
        static List<string[]> rd(OleDbConnection c, string sql, params object[] p)
        {
            List<string[]> l = new List<string[]>();
            OleDbCommand cmd = new OleDbCommand(sql, c);
            foreach (object v in p) cmd.Parameters.AddWithValue("?", v);
            int n = sql.Substring(7, sql.IndexOf(" From ", StringComparison.OrdinalIgnoreCase) - 7).Split(',').Length;
            using (OleDbDataReader r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    string[] a = new string[n];
                    for (int i = 0; i < a.Length; i++) a[i] = r[i].ToString();
                    l.Add(a);
                }
            }
            return l;
        }

        /// <summary>First column of the first row, or "".</summary>
        static string one(OleDbConnection c, string sql, params object[] p)
        {
            List<string[]> l = rd(c, sql, p);
            return l.Count > 0 ? l[0][0] : "";
        }

        /// <summary>Like rd, but a missing table gives no rows.</summary>
        static List<string[]> rdt(OleDbConnection c, string sql, params object[] p)
        {
            try { return rd(c, sql, p); } catch (OleDbException) { return new List<string[]>(); }
        }

        static int ni(string s)
        {
            int n;
            return int.TryParse(s, out n) ? n : 0;
        }

        static string ini(string file, string sec, string key)
        {
            return inicls.IniControl.getIni(".\\" + file, sec, key);
        }

        static string login_year() { return ini("usd.ini", "login", "ayear"); }

        /// <summary>Mon..Sat index of a weekday name; anything else (Sunday) gives 0.</summary>
        public int yuilindex(string yuil)
        {
            int i = "월화수목금토".IndexOf(yuil);
            return yuil.Length == 1 && i >= 0 ? i : 0;
        }

        /// <summary>"국" or "국어" → "국어"; the year's own names for A and B. An empty text stays empty.</summary>
        public string conv_subjfullname(string subj)
        {
            if (subj == "") return "";
            if (subj == "A" || subj == "B") return conv_subjfullname2(subj, "");
            return convert_tolongname_sisu(subj);
        }

        /// <summary>Like conv_subjfullname; A and B take the names set for grade syear ("" for the login grade).</summary>
        public string conv_subjfullname2(string subj, string syear)
        {
            if (subj != "A" && subj != "B") return conv_subjfullname(subj);
            string[] n = get_hakja_subjname(syear == "" ? login_year() : syear);
            string s = n[subj == "A" ? 0 : 1];
            return s == "" ? "학교자율과목 " + subj : s;
        }

        /// <summary>Short subject code or name → display name, e.g. "국" → "국어", "자" → "창(자율)".</summary>
        public string conv_subjname_2name(string subj)
        {
            if (subj.Length > 1 && subj[0] != 'A' && subj[0] != 'B') return subj;
            return conv_subjname_2name_timetable(subj);
        }

        /// <summary>"3.2~3.6" → "2~6": the month is left out of both ends.</summary>
        public string conv_gigan_nomonth(string gigan)
        {
            return string.Join("~", gigan.Split('~').Select(s => s.Contains(".") ? s.Substring(s.IndexOf('.') + 1) : s).ToArray());
        }

        /// <summary>The bracketed code in front of an achievement standard, "[4국01-02] ..." → "[4국01-02]".</summary>
        public string get_sungchicode(string nn)
        {
            string[] ss = nn.Split(']');
            return ss.Length >= 2 ? ss[0] + "]" : "";
        }

        /// <summary>Sorts list in the order of sortlist; entries missing from sortlist go last in their own order.</summary>
        public void sort_list_own2(List<string> list, string[] sortlist)
        {
            List<string> o = sortlist.ToList();
            List<string> s = list.Select((v, i) => new { v, i }).OrderBy(x => o.IndexOf(x.v) < 0 ? int.MaxValue : o.IndexOf(x.v)).ThenBy(x => x.i).Select(x => x.v).ToList();
            list.Clear();
            list.AddRange(s);
        }

        /// <summary>Names of the school subjects A and B of grade ayear (hakja table rows a0, b0 in gsisup.mdb); "" when not set.</summary>
        public string[] get_hakja_subjname(string ayear)
        {
            string[] r = { "", "" };
            using (OleDbConnection c = op("gsisup.mdb"))
                foreach (string[] x in rdt(c, "Select nn, jj From hakja" + get_year_digits(ayear) + " Where jj in ('a0', 'b0')"))
                    r[x[1] == "a0" ? 0 : 1] = x[0];
            return r;
        }

        /// <summary>The core achievement standards by subject and grade band; none are kept in this program's data.</summary>
        public Dictionary<string, string> sungch_get_haksim_code(string ayear)
        {
            return new Dictionary<string, string>();
        }

        /// <summary>The specialist's classes as progress-table names, "5국_2" (grade, subject code, class); hakgi "1"/"2" keeps that term's.</summary>
        public List<string> jundam_subj_tablelist(string hakgi)
        {
            return jundam_rows(hakgi).Select(x => x[0] + x[2].Substring(0, 1) + "_" + x[1]).ToList();
        }

        /// <summary>The specialist's classes as "subject-grade-class".</summary>
        public List<string> jundam_subj_list(string hakgi)
        {
            return jundam_rows(hakgi).Select(x => x[2] + "-" + x[0] + "-" + x[1]).ToList();
        }

        static List<string[]> jundam_rows(string hakgi)
        {
            using (OleDbConnection c = op("jundam.mdb"))
                return rdt(c, "Select jyear, jban, jsubj, hakgi1, hakgi2 From jundam order by jyear, jban, jsubj")
                    .Where(x => x[2] != "" && (hakgi == "1" ? x[3] != "0" : hakgi == "2" ? x[4] != "0" : true)).ToList();
        }
    }
}
