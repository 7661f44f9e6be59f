// pop_danchuk's side that 001 and 002 use without showing it: the shortened days that a class's annual timetable holds, into dan or dan2.
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using dravalio.schoolmaster.inicls;

namespace sm_main
{
    public partial class pop_danchuk
    {
        string grade;

        public pop_danchuk(int nouse) { }

        /// <summary>The annual timetable has been made: some of its slots hold a subject.</summary>
        public bool done_yeartale()
        {
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb"))
            {
                c.Open();
                return Convert.ToInt32(new OleDbCommand("Select count(*) From year_table Where asubj <> ''", c).ExecuteScalar()) > 0;
            }
        }

        public List<string[]> dan_from_yeartable(string ayear, OleDbConnection Conn_smmd, OleDbConnection Conny)
        {
            return dan_from_yeartable(ayear, true, Conn_smmd, Conny);
        }

        /// <summary>
        /// The days of grade ayear's timetable on which lesson periods are cut ('7') beside kept ones: date and the
        /// kept periods, "0,1,2". With withevents, event periods ('4') count as kept.
        /// </summary>
        public List<string[]> dan_from_yeartable(string ayear, bool withevents, OleDbConnection Conn_smmd, OleDbConnection Conny)
        {
            grade = ayear;
            var kept = new Dictionary<string, List<string>>();
            var cut = new List<string>();
            OleDbDataReader r = new OleDbCommand("Select adate, achasi, ailsu From year_table Where ailsu in ('1', '4', '5', '7') order by ano", Conny).ExecuteReader();
            while (r.Read())
            {
                string d = r[0].ToString(), s = r[2].ToString();
                if (!kept.ContainsKey(d)) kept[d] = new List<string>();
                if (s == "7") { if (!cut.Contains(d)) cut.Add(d); }
                else if (s != "4" || withevents) kept[d].Add(r[1].ToString());
            }
            r.Close();
            return cut.Where(d => kept[d].Count > 0).Select(d => new[] { d, string.Join(",", kept[d].ToArray()) }).ToList();
        }

        /// <summary>Writes the days into dan for the grade they came from; with replace the grade's days there go first.</summary>
        public void apply_danchuk_list(List<string[]> days, bool replace, OleDbConnection Conn_smmd)
        {
            write(days, replace, "dan", Conn_smmd);
        }

        /// <summary>dan2 holds the shortened days of the user's own annual timetable.</summary>
        public void set_dan2_from_yeartable()
        {
            string ayear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            using (OleDbConnection sm = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb"))
            using (OleDbConnection yt = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb"))
            {
                sm.Open();
                yt.Open();
                write(dan_from_yeartable(ayear, sm, yt), true, "dan2", sm);
            }
        }

        void write(List<string[]> days, bool replace, string table, OleDbConnection c)
        {
            if (replace) pop.cmd(c, "delete from " + table + " Where y0 = ?", grade).ExecuteNonQuery();
            foreach (string[] d in days)
            {
                OleDbDataReader r = pop.cmd(c, "Select mdno, ay From sm_md Where amd = ?", d[0]).ExecuteReader();
                string[] day = r.Read() ? new[] { r[0].ToString(), r[1].ToString() } : null;
                r.Close();
                if (day == null) continue;
                string[] m = d[0].Split('.');
                pop.cmd(c, "insert into " + table + " (mdno, md, mdlong, chasi, y0, y1, y2, y3, y4, y5, y6) values(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    new object[] { int.Parse(day[0]), d[0], m[0] + "월 " + m[1] + "일 " + day[1] + "요일", d[1], grade }
                    .Concat(Enumerable.Range(1, 6).Select(g => g.ToString() == grade ? "1" : "0")).ToArray()).ExecuteNonQuery();
            }
        }
    }
}
