// set_jucha_aweekt.Class1: puts the progress rows of both semesters on their slots and weeks (sgno, aweekt), through 001.
using System.Data.OleDb;

namespace dravalio.schoolmaster.set_jucha_aweekt
{
    public class Class1
    {
        /// <summary>jindo: rows take their slots and weeks from year_table; chasi: the lessons (차시) are renumbered too.</summary>
        public void set_jucha(bool jindo, bool chasi)
        {
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            OleDbConnection Connsj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conny.Open(); Connsj1.Open(); Connsj2.Open(); Conn_smmd.Open();
            // The form instance with its progress bar, which set_jucha_jindo_new moves.
            apply_alldata.Form1 f = new apply_alldata.Form1(0);
            if (jindo) f.set_jucha_jindo_new(Conny, Connsj1, Connsj2, Conn_smmd);
            if (chasi) f.new_set_jindochasi_allsubj(Connsj1, Connsj2, Conn_smmd, Conny);
            f.Dispose();
            Conny.Close(); Connsj1.Close(); Connsj2.Close(); Conn_smmd.Close();
        }
    }
}
