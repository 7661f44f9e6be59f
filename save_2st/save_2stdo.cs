// save_2stdo: writes the second-semester start (time_table st2/stw in year_table.mdb) from the calendar, through 001's save_2stt.
using System.Data.OleDb;

namespace dravalio.schoolmaster.save_2st
{
    public class save_2stdo
    {
        public void save_2stt()
        {
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conny.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            new apply_alldata.Form1("1").save_2stt(Conny, Conn_smmd);
            Conny.Close();
            Conn_smmd.Close();
        }
    }
}
