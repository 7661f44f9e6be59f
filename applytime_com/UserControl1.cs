// The base-timetable helper (missing): only what the event planner calls, giving the user's grade events their subjects from the base timetable.
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.applytime_com
{
    public class UserControl1 : UserControl
    {
        public UserControl1(int anyok) { }

        /// <summary>
        /// Each period of the user's grade's events (huhangsa, huha 4) that has no subject row yet gets one (hangsasubj)
        /// with the subject the base timetable (year_table.mdb time_table: a0..f9, weekday letter and period; u1 the term) has there.
        /// </summary>
        public void apply_myhangsa_to_hangsasubj()
        {
            string g = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            if (g == "0" || g.Length != 1) return;
            Dictionary<string, string>[] tt = { new Dictionary<string, string>(), new Dictionary<string, string>() };
            using (OleDbConnection y = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb"))
            {
                y.Open();
                string cols = string.Join(", ", "abcdef".SelectMany(d => Enumerable.Range(0, 10).Select(i => d.ToString() + i)).ToArray());
                OleDbDataReader r = new OleDbCommand("Select u1, " + cols + " From time_table", y).ExecuteReader();
                while (r.Read())
                    if (r[0].ToString() == "1" || r[0].ToString() == "2")
                        for (int i = 0; i < 60; i++) tt[r[0].ToString() == "1" ? 0 : 1]["abcdef"[i / 10].ToString() + i % 10] = r[i + 1].ToString();
                r.Close();
            }
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb"))
            {
                c.Open();
                object st2 = new OleDbCommand("Select baseno From basesmmd Where abase = '4'", c).ExecuteScalar();
                List<string[]> ev = new List<string[]>();
                OleDbDataReader r = new OleDbCommand("Select huno, shmd, nayoung, huchasi, huyear, yuil From huhangsa Where huha = '4' and y" + g + " = '1'", c).ExecuteReader();
                while (r.Read()) ev.Add(Enumerable.Range(0, 6).Select(i => r[i].ToString()).ToArray());
                r.Close();
                foreach (string[] e in ev)
                {
                    int d = "월화수목금토".IndexOf(e[5]), h = st2 != null && int.Parse(e[0]) >= int.Parse(st2.ToString()) ? 1 : 0;
                    foreach (string ch in e[3].Split(',').Where(s => s != ""))
                    {
                        OleDbCommand cm = new OleDbCommand("Select count(*) From hangsasubj Where ahmd = ? and ahname = ? and ahchasi = ? and y" + g + " = '1'", c);
                        foreach (string v in new[] { e[1], e[2], ch }) cm.Parameters.AddWithValue("?", v);
                        string subj;
                        if (d < 0 || (int)cm.ExecuteScalar() > 0 || !tt[h].TryGetValue("abcdef"[d].ToString() + ch, out subj) || subj == "") continue;
                        cm = new OleDbCommand("insert into hangsasubj (ahmd, ahchasi, ahsubj, ahsubjcon, ahname, huchasi, huyear, mdno, y1, y2, y3, y4, y5, y6) values(?, ?, ?, '', ?, ?, ?, ?"
                            + string.Concat(Enumerable.Range(1, 6).Select(i => i.ToString() == g ? ", '1'" : ", '0'")) + ")", c);
                        foreach (object v in new object[] { e[1], ch, subj, e[2], e[3], e[4], int.Parse(e[0]) }) cm.Parameters.AddWithValue("?", v);
                        cm.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
