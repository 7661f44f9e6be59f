// Members that 001's pieces and callers use and no piece defined: apply_haksa(_jd), the 6-argument apply_yeartable, jolup_later, fix_dan_hangsa_jj, chasi_subj2.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.apply_alldata
{
    public partial class Form1 : Form
    {
        // sm_md.bcolor of the days that have lessons (first semester 14, 15, 28; second 20-27).
        const string lesson_days = ",1,3,4,5,6,14,15,28,20,21,22,25,26,27,";
        // sm_md.bcolor of the vacation days (8-13; 12 summer, 13 winter), as 009 counts them; after the closing day 30.
        const string vacation_days = ",8,9,10,11,12,13,";

        /// <summary>
        /// Puts the school calendar (sm_md.mdb) onto the slots of year_table. On a lesson day the periods of
        /// the semester's base timetable (time_table) up to the weekday's last subject are lessons, '1' (an
        /// empty slot takes the base subject); the periods after it are '8'. Vacation days are '9' (after
        /// the closing day '19') on every slot. With hangsa, the grade's events (huhangsa, y«grade» = '1')
        /// apply: a closure (kind 3) or a whole-day kind (6, 0, 31, 50, 7) gives the day's slots its kind,
        /// kind 4 makes its periods (huchasi) event lessons '4' of subject husubj. With dan, a shortened day
        /// of the grade (dan, grade in y0) keeps only its periods (chasi) and the event ones. Periods a day
        /// loses are '7'; other days (weekends) are '8'. Grades 1 and 6 then lose the
        /// days before entrance / after graduation, and the 창 lessons left get their areas. Grade 0 (진도형)
        /// takes the lesson days and the base timetable, then its classes' entrance/graduation cut.
        /// </summary>
        private void apply_haksa(bool hangsa, bool dan, OleDbConnection Conn_smmd, OleDbConnection Conny, OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            if (ayear == "") ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            bool jd = ayear == "0";
            if (jd) hangsa = dan = false;
            if (dan) apply_bandanchuk(ayear, Conn_smmd);
            Dictionary<string, string[]> days = new Dictionary<string, string[]>();
            OleDbDataReader dr = new OleDbCommand("Select amd, mdno, bcolor From sm_md", Conn_smmd).ExecuteReader();
            while (dr.Read()) days[dr[0].ToString()] = new string[] { dr[1].ToString(), dr[2].ToString() };
            dr.Close();
            Dictionary<string, string> whole = new Dictionary<string, string>(), evsubj = new Dictionary<string, string>(), danchasi = new Dictionary<string, string>();
            if (hangsa)
            {
                dr = new OleDbCommand("Select huno, huha, huchasi, husubj From huhangsa Where huha in ('3', '4', '6', '0', '31', '50', '7') and y" + ayear + " = '1'", Conn_smmd).ExecuteReader();
                while (dr.Read())
                {
                    if (dr[1].ToString() != "4") whole[dr[0].ToString()] = dr[1].ToString();
                    else foreach (string c in dr[2].ToString().Split(',')) evsubj[dr[0] + "_" + c.Trim()] = dr[3].ToString();
                }
                dr.Close();
            }
            if (dan)
            {
                dr = new OleDbCommand("Select mdno, chasi, y0 From dan", Conn_smmd).ExecuteReader();
                while (dr.Read()) if (dr[2].ToString().Contains(ayear)) danchasi[dr[0].ToString()] = dr[1].ToString();
                dr.Close();
            }
            int st2;
            string[][] bt = get_base_table(Conny, out st2);
            Dictionary<string, List<string>> held = new Dictionary<string, List<string>>();
            List<string[]> slots = new List<string[]>();
            dr = new OleDbCommand("Select ano, adate, aday, achasi, ailsu, asubj From year_table order by ano", Conny).ExecuteReader();
            while (dr.Read()) slots.Add(new string[] { dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), dr[3].ToString(), dr[4].ToString(), dr[5].ToString() });
            dr.Close();
            foreach (string[] s in slots)
            {
                int t = int.Parse(s[0]) < st2 ? 0 : 1, wd = "월화수목금토".IndexOf(s[2]), p;
                if (!int.TryParse(s[3], out p) || p < 0 || p > 9 || s[2] == "") wd = -1;
                string bsubj = wd < 0 ? "" : bt[t][wd * 10 + p], k = "8", subj = s[5], w;
                string[] d = null;
                bool day = wd >= 0 && days.TryGetValue(s[1], out d);
                if (day && vacation_days.Contains("," + d[1] + ",")) k = "9";
                else if (day && d[1] == "30") k = "19";
                else if (day && whole.TryGetValue(d[0], out w)) k = w;
                else if (day && lesson_days.Contains("," + d[1] + ","))
                {
                    List<string> h;
                    if (!held.TryGetValue(d[0] + "_" + t, out h))
                    {
                        List<string> dchi = new List<string>();
                        if (danchasi.ContainsKey(d[0])) dchi.AddRange(danchasi[d[0]].Split(','));
                        else for (int i = 0; i <= last_period(bt[t], wd); i++) dchi.Add(i.ToString());
                        held[d[0] + "_" + t] = h = new List<string>((hangsa ? get_hangsachasi_hap(dchi.ToArray(), d[0], ayear, Conn_smmd) : string.Join(",", dchi)).Split(','));
                    }
                    if (h.Contains(s[3]))
                    {
                        string es;
                        if (evsubj.TryGetValue(d[0] + "_" + s[3], out es)) { k = "4"; if (es != "") subj = es; }
                        else { k = s[4] == "5" ? "5" : "1"; if (subj == "") subj = bsubj; }
                    }
                    else if (p <= last_period(bt[t], wd)) k = "7";
                }
                if (k != s[4] || subj != s[5])
                {
                    OleDbCommand cmd = new OleDbCommand("update year_table set ailsu = ?, asubj = ? where ano = " + s[0], Conny);
                    cmd.Parameters.AddWithValue("?", k);
                    cmd.Parameters.AddWithValue("?", subj);
                    cmd.ExecuteNonQuery();
                }
            }
            if (jd)
                set_iphak_jolup_jd(Conny, Conn_smmd, new g_siilsu_get.Form1(1).jundam_subj_tablelist("1"), new g_siilsu_get.Form1(1).jundam_subj_tablelist("2"));
            else
            {
                set_iphak_jolup(Conny, Conn_smmd);
                convert_changche_young(Conny, Connsj1, Connsj2);
            }
        }

        /// <summary>The calendar step of mode 404 on its own connections (진도형; dan as in apply_haksa).</summary>
        private void apply_haksa_jd(bool dan)
        {
            OleDbConnection Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Conn_sj1.Open();
            OleDbConnection Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Conn_sj2.Open();
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            progressBar1.Value = 2;
            apply_haksa(true, dan, Conn_smmd, Conny, Conn_sj1, Conn_sj2);
            progressBar1.Value = 10;
            Conn_sj1.Close(); Conn_sj2.Close(); Conny.Close(); Conn_smmd.Close();
        }

        /// <summary>
        /// The base timetable of both semesters (time_table rows u1 '1' and '2', cells a0..f9 as weekday × 10 +
        /// period), and st2, the first slot (ano) of the second semester.
        /// </summary>
        private string[][] get_base_table(OleDbConnection Conny, out int st2)
        {
            string[][] bt = { new string[60], new string[60] };
            st2 = int.MaxValue;
            for (int t = 0; t < 2; t++)
            {
                OleDbDataReader dr = new OleDbCommand("Select * From time_table Where u1 = '" + (t + 1) + "'", Conny).ExecuteReader();
                bool any = dr.Read();
                for (int i = 0; i < 60; i++) bt[t][i] = any ? dr[i].ToString().Trim() : "";
                if (any && t == 1) int.TryParse(dr["st2"].ToString(), out st2);
                dr.Close();
            }
            return bt;
        }

        /// <summary>The last period (0-based) of weekday wd with a subject in a base timetable row; -1 when none.</summary>
        static int last_period(string[] b, int wd)
        {
            int l = -1;
            for (int i = 0; i < 10; i++) if (b[wd * 10 + i] != "") l = i;
            return l;
        }

        /// <summary>
        /// Applies the base timetable to the lesson slots dated aaa to bbb ("m.d", in calendar order), and to
        /// the empty periods ('8') of school days up to the weekday's last base subject: each takes its
        /// semester's base subject ('1'); then the changed-subject flags and the progress tables are
        /// refreshed. False when a date is not in the calendar.
        /// </summary>
        public bool apply_yeartable(string aaa, string bbb, OleDbConnection Conny, OleDbConnection Conn_smmd, OleDbConnection Conn_sj1, OleDbConnection Conn_sj2)
        {
            Dictionary<string, int> mdno = new Dictionary<string, int>();
            List<string> school = new List<string>();
            OleDbDataReader dr = new OleDbCommand("Select amd, mdno, bcolor From sm_md", Conn_smmd).ExecuteReader();
            while (dr.Read())
            {
                mdno[dr[0].ToString()] = Convert.ToInt32(dr[1]);
                if (lesson_days.Contains("," + dr[2] + ",")) school.Add(dr[0].ToString());
            }
            dr.Close();
            int from, to, st2, n;
            if (!mdno.TryGetValue(aaa, out from) || !mdno.TryGetValue(bbb, out to)) return false;
            string[][] bt = get_base_table(Conny, out st2);
            List<string[]> slots = new List<string[]>();
            dr = new OleDbCommand("Select ano, adate, aday, achasi, ailsu From year_table Where ailsu in ('1', '5', '8') order by ano", Conny).ExecuteReader();
            while (dr.Read()) slots.Add(new string[] { dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), dr[3].ToString(), dr[4].ToString() });
            dr.Close();
            foreach (string[] s in slots)
            {
                int wd = "월화수목금토".IndexOf(s[2]), p, t = int.Parse(s[0]) < st2 ? 0 : 1;
                if (s[2] == "" || wd < 0 || !int.TryParse(s[3], out p) || !mdno.TryGetValue(s[1], out n) || n < from || n > to) continue;
                if (s[4] == "8" && (!school.Contains(s[1]) || p > last_period(bt[t], wd))) continue;
                OleDbCommand cmd = new OleDbCommand("update year_table set ailsu = '1', asubj = ? where ano = " + s[0], Conny);
                cmd.Parameters.AddWithValue("?", bt[t][wd * 10 + p]);
                cmd.ExecuteNonQuery();
            }
            set_ilsu_changedsubj(Conny);
            set_jucha_jindo_new(Conny, Conn_sj1, Conn_sj2, Conn_smmd);
            return true;
        }

        /// <summary>True when graduation (basesmmd abase '9') comes after the closing day (abase '7').</summary>
        private bool jolup_later(OleDbConnection Conn_smmd)
        {
            int closing = 0, graduation = 0;
            OleDbDataReader dr = new OleDbCommand("Select abase, baseno From basesmmd Where abase in ('7', '9')", Conn_smmd).ExecuteReader();
            while (dr.Read())
            {
                if (dr[0].ToString() == "7") int.TryParse(dr[1].ToString(), out closing);
                else int.TryParse(dr[1].ToString(), out graduation);
            }
            dr.Close();
            return closing > 0 && graduation > closing;
        }

        public int fix_dan_hangsa_jj()
        {
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            int n = fix_dan_hangsa_jj(Conn_smmd);
            Conn_smmd.Close();
            return n;
        }

        /// <summary>
        /// A shortened day (dan) of the grade that is a whole-day event day for it drops the grade from y0;
        /// a row left with no grade goes. Returns the rows changed (grade 0: none).
        /// </summary>
        public int fix_dan_hangsa_jj(OleDbConnection Conn_smmd)
        {
            if (ayear == "") ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (ayear.Length != 1 || ayear[0] < '1' || ayear[0] > '6') return 0;
            List<string[]> rows = new List<string[]>();
            OleDbDataReader dr = new OleDbCommand("Select sno, mdno, chasi, y0 From dan", Conn_smmd).ExecuteReader();
            while (dr.Read()) if (dr[3].ToString().Contains(ayear)) rows.Add(new string[] { dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), dr[3].ToString() });
            dr.Close();
            int n = 0;
            foreach (string[] r in rows)
            {
                if (get_hangsachasi_hap(r[2].Split(','), r[1], ayear, Conn_smmd) != "-1") continue;
                string y0 = r[3].Replace(ayear, "").Trim(',', ' ').Replace(",,", ",");
                OleDbCommand cmd = new OleDbCommand(y0 == "" ? "delete from dan where sno = ?" : "update dan set y0 = ? where sno = ?", Conn_smmd);
                if (y0 != "") cmd.Parameters.AddWithValue("?", y0);
                cmd.Parameters.AddWithValue("?", r[0]);
                cmd.ExecuteNonQuery();
                n++;
            }
            return n;
        }

        /// <summary>
        /// Setting it renumbers the lessons (차시) of the subjects given ("국" or "국,수"). Typed object: a string
        /// setter would be named like the method set_chasi_subj2(string).
        /// </summary>
        public object chasi_subj2
        {
            set { set_chasi_subj2(value.ToString()); }
        }
    }
}
