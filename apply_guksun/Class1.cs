// apply_guksun.Class1: 국어 fixed by weekday (the guksun table) put on the year table, and the lessons of all subjects renumbered.
using System.Collections.Generic;
using System.Data.OleDb;

namespace dravalio.schoolmaster.apply_guksun
{
    public class Class1
    {
        /// <summary>
        /// Each 국어 lesson slot of the semester (asubj 국, 듣, 읽, 쓰) takes the first letter of the area that
        /// guksun gives its weekday and period (ayoung for semester 1, ayoung2 for 2); slots with no area keep theirs.
        /// </summary>
        public void guk_youl_apply_hakgi(string ayear, string hakgi)
        {
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            Dictionary<string, string> area = new Dictionary<string, string>();
            OleDbDataReader dr = new OleDbCommand("Select aday, achasi, " + (hakgi == "2" ? "ayoung2" : "ayoung") + " From guksun", Conny).ExecuteReader();
            while (dr.Read()) if (dr[2].ToString() != "") area[dr[0] + "_" + dr[1]] = dr[2].ToString().Substring(0, 1);
            dr.Close();
            string st2 = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny).ExecuteScalar().ToString();
            List<string[]> slots = new List<string[]>();
            dr = new OleDbCommand("Select ano, aday, achasi, asubj From year_table Where ano " + (hakgi == "2" ? ">=" : "<") + " " + st2
                + " and asubj in ('국', '듣', '읽', '쓰') and ailsu in ('1', '5')", Conny).ExecuteReader();
            while (dr.Read()) slots.Add(new string[] { dr[0].ToString(), dr[1] + "_" + dr[2], dr[3].ToString() });
            dr.Close();
            foreach (string[] s in slots)
            {
                string a;
                if (!area.TryGetValue(s[1], out a) || a == s[2]) continue;
                OleDbCommand cmd = new OleDbCommand("update year_table set asubj = ? where ano = " + s[0], Conny);
                cmd.Parameters.AddWithValue("?", a);
                cmd.ExecuteNonQuery();
            }
            Conny.Close();
        }

        public void set_chasi_all()
        {
            new apply_alldata.Form1("1").new_set_jindochasi_allsubj();
        }
    }
}
