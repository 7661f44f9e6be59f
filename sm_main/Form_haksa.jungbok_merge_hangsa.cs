// Form_haksa's members: day notes, overlap checks, grade merges, progress repair.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;

namespace sm_main
{
    public delegate void event_webthred(string nae);

    public partial class Form_haksa
    {
        /// <summary>How a grade merge treats the shortened days (dan): nofix leaves them, the others take the grade's rows along.</summary>
        public enum danchuck_fix_joung { nofix, year_copy, gysocl, USING_SELECT_DB }

        /// <summary>An image file, or a blank one when the file is missing.</summary>
        static Image img(string f)
        {
            return dravalio.schoolmaster.school_schedule.ss_dlg.img(f);
        }

        /// <summary>Rewrites one day's note and kind in sm_md from its events and closures.</summary>
        private void set_ilsu_nae_sm_md(OleDbConnection Conn, string mmdd)
        {
            global::haksa_com1.pop_hangsa.set_day(Conn, mmdd);
        }

        private void set_all_ilsu_nae_sm_md(OleDbConnection Conn)
        {
            List<string> mds = new List<string>();
            OleDbDataReader r = new OleDbCommand("Select amd From sm_md order by mdno", Conn).ExecuteReader();
            while (r.Read()) mds.Add(r[0].ToString());
            r.Close();
            foreach (string md in mds) set_ilsu_nae_sm_md(Conn, md);
        }

        /// <summary>The grade list with the grades of add joined in, in order: ("1,3", "2") gives "1,2,3".</summary>
        private string conv_huyearlist(string old, string add)
        {
            return string.Join(",", (old + "," + add).Split(',').Where(s => s != "").Distinct().OrderBy(s => s).ToArray());
        }

        /// <summary>The values y1..y6 of a grade list for an insert: "2" gives '0', '1', '0', '0', '0', '0'.</summary>
        private string conv_yyd(string years)
        {
            return string.Join(", ", Enumerable.Range(1, 6).Select(i => years.Split(',').Contains(i.ToString()) ? "'1'" : "'0'").ToArray());
        }

        public string conv_hangsubj_long(string subj)
        {
            string[] l = { "국어", "도덕", "사회", "수학", "과학", "실과", "체육", "음악", "미술", "영어", "자율(창체)", "동아리(창체)", "봉사(창체)", "진로(창체)", "안전(창체)", "바른생활", "슬기로운생활", "즐거운생활" };
            if (subj == "") return subj;
            string s = subj[0].ToString();
            return l.FirstOrDefault(x => x.StartsWith(s)) ?? s;
        }

        static bool meets(string a, string b)
        {
            return a == "" || b == "" || a.Split(',').Intersect(b.Split(',')).Any();
        }

        static List<string[]> rows(OleDbConnection Conn, string sql, int n, params object[] v)
        {
            List<string[]> l = new List<string[]>();
            OleDbDataReader r = create_command(sql, Conn, v).ExecuteReader();
            while (r.Read()) l.Add(Enumerable.Range(0, n).Select(i => r[i].ToString()).ToArray());
            r.Close();
            return l;
        }

        /// <summary>"1" when the day is not a class day (holiday, vacation, closure) or not in the calendar, else "0".</summary>
        public string search_mmdd_gonghuil_banghak_jungbok(OleDbConnection Conn, string mmdd)
        {
            List<string[]> d = rows(Conn, "Select bcolor From sm_md_haksa Where amd = ?", 1, mmdd);
            if (d.Count == 0 || !",1,3,4,5,6,14,15,20,21,22,25,26,27,28,".Contains("," + d[0][0] + ",")) return "1";
            return rows(Conn, "Select huha From huhangsa Where shmd = ? and huha in ('3', '7', '50')", 1, mmdd).Count > 0 ? "1" : "0";
        }

        /// <summary>"1" when an event of the day shares a grade and a period (none: the whole day) with these, else "0".</summary>
        private string search_mmdd_hangsa_jungbok(OleDbConnection Conn, string mmdd, string huyear, string huchasi)
        {
            return rows(Conn, "Select huyear, huchasi From huhangsa Where shmd = ? and huha in ('4', '6')", 2, mmdd).Any(x => meets(x[0], huyear) && meets(x[1], huchasi)) ? "1" : "0";
        }

        /// <summary>"1" when a class event of the day (banh) is for one of the grades at one of the periods, else "0".</summary>
        private string search_banh_jungbok_input(OleDbConnection Conn, string mmdd, string huyear, string huchasi)
        {
            return rows(Conn, "Select ayear, chasi From banh Where mmdd = ?", 2, mmdd).Any(x => huyear.Split(',').Contains(x[0]) && meets(x[1], huchasi)) ? "1" : "0";
        }

        /// <summary>
        /// "1" when the day is a shortened or extended day (dan) of one of the grades whose periods do not hold all
        /// of these; with danfix the day's periods are widened to hold them instead, and "0" is returned.
        /// </summary>
        public string search_danchuk_jungbok_new(OleDbConnection Conn, string mmdd, string huyear, string huchasi, bool danfix)
        {
            string[] need = (huchasi == "" ? "0,1,2,3,4,5,6,7,8,9" : huchasi).Split(',');
            foreach (string[] x in rows(Conn, "Select sno, chasi, y0 From dan Where md = ?", 3, mmdd))
            {
                if (!meets(x[2], huyear) || need.All(c => x[1].Split(',').Contains(c))) continue;
                if (!danfix) return "1";
                string c2 = string.Join(",", x[1].Split(',').Concat(need).Where(c => c != "").Distinct().OrderBy(c => int.Parse(c)).ToArray());
                create_command("update dan set chasi = ? where sno = ?", Conn, c2, int.Parse(x[0])).ExecuteNonQuery();
            }
            return "0";
        }

        /// <summary>"1" when an event of that name (huhangsa-shaped row nb: huno レ huweek レ shmd レ nayoung レ huha レ husubj レ huchasi レ huyear) is already set for one of its grades.</summary>
        private string search__hangsa_jungbok(OleDbConnection Conn, string nb, string title)
        {
            string[] h = nb.Split('レ');
            return rows(Conn, "Select huyear From huhangsa Where nayoung = ? and huha in ('4', '6')", 1, title).Any(x => meets(x[0], h[7])) ? "1" : "0";
        }

        /// <summary>"1" when the row's day (huno) is a closure day, else "0".</summary>
        private string search_huupil_jungbok(OleDbConnection Conn, string nb, string title)
        {
            return rows(Conn, "Select huha From huhangsa Where huno = ? and huha in ('3', '7', '50')", 1, int.Parse(nb.Split('レ')[0])).Count > 0 ? "1" : "0";
        }

        /// <summary>
        /// Whether an event of these grades and periods may go on mmdd: "0" yes; "1" another event, "2" a holiday or
        /// vacation, "3" a shortened day, "4" a class event is in the way; "5" the day is outside the grades' year
        /// (grade 1 before the entrance ceremony, grade 6 after graduation, any grade after the closing day).
        /// </summary>
        private string can_set_hangsail(string mmdd, string huyear, string huchasi, OleDbConnection Conn)
        {
            if (search_mmdd_gonghuil_banghak_jungbok(Conn, mmdd) != "0") return "2";
            if (search_mmdd_hangsa_jungbok(Conn, mmdd, huyear, huchasi) != "0") return "1";
            if (search_danchuk_jungbok_new(Conn, mmdd, huyear, huchasi, false) != "0") return "3";
            if (search_banh_jungbok_input(Conn, mmdd, huyear, huchasi) != "0") return "4";
            int no = int.Parse(get_huno_huweek_yuil_bymmdd(mmdd, Conn)[0]);
            Dictionary<string, int> b = rows(Conn, "Select abase, baseno From basesmmd", 2).ToDictionary(x => x[0], x => int.Parse(x[1]));
            string[] y = huyear.Split(',');
            if ((y.Contains("1") && b.ContainsKey("8") && no < b["8"]) || (y.Contains("6") && b.ContainsKey("9") && no > b["9"]) || (b.ContainsKey("7") && no > b["7"])) return "5";
            return "0";
        }

        /// <summary>Deletes every event, its subject hours, class events and event order.</summary>
        private void allyear_hangsanae_dell(OleDbConnection Conn)
        {
            dell_allyear_hangsa(Conn, false, false);
            new OleDbCommand("delete from hangsasun", Conn).ExecuteNonQuery();
        }

        /// <summary>The event subject hours only show in their pop-ups, which this form does not open.</summary>
        private void refresh_hsubjsisu(OleDbConnection Conn)
        {
        }

        public void fix_subjname_validate(OleDbConnection Conn)
        {
            fix_haksubj_hangsa(Conn);
        }

        /// <summary>Copies the per-weekday base hours of grade upyear from one calendar to another.</summary>
        private void edit_yuiltime(string upyear, OleDbConnection Conn_f, OleDbConnection Conn_t)
        {
            create_command("delete from yuiltime where ayear = ?", Conn_t, upyear).ExecuteNonQuery();
            foreach (string[] x in rows(Conn_f, "Select ayear, hakgi, y1, y2, y3, y4, y5, y6 From yuiltime Where ayear = ?", 8, upyear))
                create_command("insert into yuiltime (ayear, hakgi, y1, y2, y3, y4, y5, y6) values(?, ?, ?, ?, ?, ?, ?, ?)", Conn_t, x).ExecuteNonQuery();
        }

        const string subj_cols = "ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno, sp_t, ayoung, w_nae";

        /// <summary>
        /// The progress lessons an event took out of a subject's plan (hangsasubj.w_nae: term よ subject よ the row's
        /// columns joined by の よ its sno よ …) go back into the plan (sj1/sj2.mdb) at their place; then the links are cleared.
        /// An empty mmdd repairs every event of the user's grade.
        /// </summary>
        private void repair_hangsa_jindo(string mmdd, string nayoung, string chasi, OleDbConnection Conn)
        {
            string w = mmdd == "" ? "" : " and ahmd = ? and ahname = ? and huchasi = ?";
            object[] v = mmdd == "" ? new object[0] : new object[] { mmdd, nayoung, chasi };
            foreach (string[] x in rows(Conn, "Select w_nae From hangsasubj Where y" + ayear + " = '1' and w_nae <> ''" + w, 1, v))
            {
                string[] p = x[0].Split('よ');
                if (p.Length < 4 || (p[0] != "1" && p[0] != "2")) continue;
                string[] c = p[2].Split('の');
                int sno;
                if (c.Length < 12 || !int.TryParse(p[3], out sno)) continue;
                using (OleDbConnection cs = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + p[0] + ".mdb"))
                {
                    cs.Open();
                    new OleDbCommand("update [" + p[1] + "] set sno = sno + 1 where sno >= " + sno, cs).ExecuteNonQuery();
                    create_command("insert into [" + p[1] + "] (sno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3, h) values(" + sno + ", ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", cs, c.Take(12).ToArray()).ExecuteNonQuery();
                }
            }
            jindo_dell_wnae(mmdd, nayoung, chasi, "");
        }

        /// <summary>Clears the progress links (w_nae) of an event's subject hours (empty: every event), of one subject when given.</summary>
        public void jindo_dell_wnae(string mmdd, string nayoung, string chasi, string subj)
        {
            using (OleDbConnection Conn = new OleDbConnection(ConStr))
            {
                Conn.Open();
                List<object> v = new List<object>();
                string w = "";
                if (mmdd != "") { w += " and ahmd = ? and ahname = ? and huchasi = ?"; v.AddRange(new[] { mmdd, nayoung, chasi }); }
                if (subj != "") { w += " and ahsubj like ?"; v.Add(subj[0] + "%"); }
                create_command("update hangsasubj set w_nae = '' where 1 = 1" + w, Conn, v.ToArray()).ExecuteNonQuery();
            }
        }

        private void jindo_dell_wnae2(List<string> mmdd, List<string> nayoung, List<string> chasi)
        {
            for (int i = 0; i < mmdd.Count; i++) jindo_dell_wnae(mmdd[i], nayoung[i], chasi[i], "");
        }

        /// <summary>
        /// Moves grade g's events (and their subject hours; the shortened days too unless nofix) from one calendar
        /// into another: the grade is first taken out of the target, then each event joins the target's same event
        /// (day, name, kind, periods) as one more grade, or comes in as the grade's own.
        /// </summary>
        private void merge_year_hangsa(string g, OleDbConnection Conn_f, OleDbConnection Conn_t, danchuck_fix_joung dj)
        {
            dell_myyear_hangsa(g, Conn_t, dj != danchuck_fix_joung.nofix, false);
            string hcols = "huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil";
            foreach (string[] e in rows(Conn_f, "Select " + hcols + " From huhangsa Where huha in ('4', '6') and y" + g + " = '1'", 15))
            {
                List<string[]> t = rows(Conn_t, "Select sno, huyear From huhangsa Where huno = ? and nayoung = ? and huha = ? and huchasi = ?", 2, int.Parse(e[0]), e[3], e[4], e[6]);
                string hy = t.Count > 0 ? conv_huyearlist(t[0][1], g) : g;
                if (t.Count > 0)
                {
                    create_command("update huhangsa set huyear = ?, y" + g + " = '1' where sno = ?", Conn_t, hy, int.Parse(t[0][0])).ExecuteNonQuery();
                    create_command("update hangsasubj set huyear = ? where ahmd = ? and ahname = ? and huchasi = ? and huyear = ?", Conn_t, hy, e[2], e[3], e[6], t[0][1]).ExecuteNonQuery();
                }
                else
                    create_command("insert into huhangsa (" + hcols + ") values(?, ?, ?, ?, ?, ?, ?, ?, " + conv_yyd(g) + ", ?)", Conn_t, int.Parse(e[0]), e[1], e[2], e[3], e[4], e[5], e[6], hy, e[14]).ExecuteNonQuery();
                foreach (string[] s in rows(Conn_f, "Select " + subj_cols + " From hangsasubj Where ahmd = ? and ahname = ? and huchasi = ? and huyear = ? and y" + g + " = '1'", 18, e[2], e[3], e[6], e[7]))
                    create_command("insert into hangsasubj (" + subj_cols + ") values(?, ?, ?, ?, ?, " + conv_yyd(g) + ", ?, ?, ?, ?, ?, ?, ?)", Conn_t,
                        s[0], s[1], s[2], s[3], s[4], s[11], hy, s[13], s[14], s[15], s[16], s[17]).ExecuteNonQuery();
            }
            if (dj != danchuck_fix_joung.nofix)
            {
                fix_danchukchasi_yearcopy(Conn_t, Conn_f, g);
                add_danchukchasi(Conn_t);
            }
        }

        private void edit_year_hangsa_sm_md(List<string> years, string fromdb, string todb, bool b1, bool b2, danchuck_fix_joung dj, bool b3)
        {
            edit_year_hangsa_sm_md_new(years, years.Select(y => fromdb).ToList(), todb, false, b2, dj, true, b3);
        }

        /// <summary>
        /// Puts the user's events of these grades into the school's calendar downloaded into dir (dir\sm_md.mdb).
        /// Returns {"ロ"} when the two calendars differ in their school days, else the events left out (none).
        /// </summary>
        private List<string> edit_year_hangsa_sm_md(List<string> years, bool b, string dir)
        {
            string todb = dir.TrimEnd('\\') + "\\sm_md.mdb";
            using (OleDbConnection f = new OleDbConnection(ConStr), t = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb))
            {
                f.Open(); t.Open();
                if (!issame_haksa(f, t)) return new List<string> { "ロ" };
            }
            edit_year_hangsa_sm_md(years, db_name, todb, false, false, danchuck_fix_joung.year_copy, false);
            return new List<string>();
        }

        public void edit_year_hangsa_sm_md_new(string ayearr, string fromdb, string todb, bool is_myupfix, bool is_myfix_apply, danchuck_fix_joung dj, bool isnomessage, bool onemessage)
        {
            edit_year_hangsa_sm_md_new(new List<string> { ayearr }, new List<string> { fromdb }, todb, is_myupfix, is_myfix_apply, dj, isnomessage, onemessage);
        }

        /// <summary>Grade my_yeatfile[i]'s events come from calendar my_yeatfilename[i] into todb_11; is_myupfix keeps the user's own grade as it is.</summary>
        public void edit_year_hangsa_sm_md_new(List<string> my_yeatfile, List<string> my_yeatfilename, string todb_11, bool is_myupfix, bool is_myfix_apply,
            danchuck_fix_joung danchuck_fix_joung, bool isnomessage, bool onemessage_while_subjno0)
        {
            using (OleDbConnection t = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb_11))
            {
                t.Open();
                for (int i = 0; i < my_yeatfile.Count; i++)
                {
                    if (is_myupfix && my_yeatfile[i] == ayear) continue;
                    using (OleDbConnection f = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + my_yeatfilename[i]))
                    {
                        f.Open();
                        merge_year_hangsa(my_yeatfile[i], f, t, danchuck_fix_joung);
                    }
                }
                set_all_ilsu_nae_sm_md(t);
            }
        }
    }
}
