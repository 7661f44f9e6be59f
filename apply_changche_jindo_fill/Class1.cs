// apply_changche_jindo_fill: the 통 (integrated subjects) and 창 (creative activities) progress tables filled from the year table, through 001.
using System.Data.OleDb;

namespace dravalio.schoolmaster.apply_changche_jindo_fill
{
    public class Class1
    {
        /// <summary>Semester 1 or 2 (0: both): 통 is padded to its periods and the periods take the rows' areas.</summary>
        public int tonghapsubj_yeartime_jindo
        {
            set { new apply_alldata.Form1("1").set_tonghapsubj_yeartime_jindo_new(value.ToString(), ""); }
        }
    }

    public class JindoFillHelper
    {
        public int tonghapsubj_yeartime
        {
            set { new Class1().tonghapsubj_yeartime_jindo = value; }
        }

        public void set_tonghapsubj_yeartime(int hakgi, OleDbConnection Conny, OleDbConnection ConnSj)
        {
            new apply_alldata.Form1("1").set_tonghapsubj_yeartime_jindo_new(hakgi.ToString(), "", Conny, ConnSj);
        }

        public void set_changche_jindo_hakgi(string ayear, string hakgi, bool apply, bool all)
        {
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + (hakgi == "2" ? "2" : "1") + ".mdb");
            Connsj.Open();
            set_changche_jindo_hakgi(ayear, hakgi, apply, all, Conny, Connsj);
            Conny.Close();
            Connsj.Close();
        }

        /// <summary>
        /// The semester's 창 rows go back on the 창 periods of year_table; with apply, the areas of those
        /// periods are first written into the rows (padding the table to the periods).
        /// </summary>
        public void set_changche_jindo_hakgi(string ayear, string hakgi, bool apply, bool all, OleDbConnection Conny, OleDbConnection Connsj)
        {
            apply_alldata.Form1 f = new apply_alldata.Form1("1");
            if (apply) f.set_changche_yeartime_jindo_new(hakgi, "", Conny, Connsj);
            f.set_jucha_jindo_new_subj(hakgi, "창", Conny, Connsj);
        }
    }
}
