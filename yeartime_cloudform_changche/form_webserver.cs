// The school-shared 창체 tables (yeartime_cloudform_changche): applies the downloaded share (changche_h layout) to the class's 창 table.
using System.Data.OleDb;
using System.IO;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.yeartime_cloudform_changche
{
    public class form_webserver : System.ComponentModel.Component
    {
        /// <summary>
        /// Replaces table 창 of sj«hakgi».mdb ("0": both) with the lessons of the four activity tables of webdown\0학기-0-창체
        /// marked for the class's grade and that semester; false when none are marked.
        /// </summary>
        public bool apply_webdown_chanhche_h(string hakgi, bool b1, bool b2, string subj)
        {
            int ayear = int.Parse(IniControl.getIni(".\\usd.ini", "login", "ayear"));
            string src = "webdown\\0학기-0-창체";
            bool any = false;
            foreach (string h in hakgi == "0" ? new[] { "1", "2" } : new[] { hakgi })
                using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + h + ".mdb"))
                {
                    c.Open();
                    new OleDbCommand("delete from 창", c).ExecuteNonQuery();
                    string[] acts = { "자율활동", "동아리활동", "봉사활동", "진로활동" };
                    for (int i = 0; i < acts.Length; i++)
                    {
                        string t = acts[i];
                        OleDbCommand q = new OleDbCommand("insert into 창 (sno, sgs, sdan, ssub, sjun, stjun, sgt, scs, sct, sp_t, sp3, ayoung) select sno + " + i * 1000 + ", '" + t
                            + "', sdan, ssub, sjun, stjun, sgt, scs, sct, sp_t, sp3, ayoung from [" + t + "] in '" + src + "' where y" + ayear + " = '1' and y_h = ? order by sno", c);
                        q.Parameters.AddWithValue("@y_h", h);
                        q.ExecuteNonQuery();
                    }
                    any |= (int)new OleDbCommand("Select count(*) From 창", c).ExecuteScalar() > 0;
                }
            return any;
        }

        /// <summary>Puts a copy of the semester database mdb (its 창 table holds the 창체 lessons) into webup\ under the share's name.</summary>
        public void set_jindo_apply(string name, string mdb)
        {
            Directory.CreateDirectory("webup");
            File.Copy(mdb, "webup\\" + name, true);
        }
    }
}
