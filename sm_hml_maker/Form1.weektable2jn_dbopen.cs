/*
 * Builds a week-table string by opening three Access databases under dbpath through the Jet OLE DB
 * provider, handing the open connections to the h_weektable2jn overload that does the work, then
 * closing them and returning its result.
 */
using System.IO;
using System.Windows.Forms;

using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.setting_ban;


using System.Data.OleDb;
using dravalio.schoolmaster.g_siilsu_get;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        public string h_weektable2jn(string syear, string aban, string hakgi, string weekt, string gigan,bool adjust_height, string dbpath, bool yangsicmy)
        {
            // dbpath is joined to file names with no separator added, so it must end with one; an
            // empty result means the master database is absent, and no connection is opened.
            if(!System.IO.File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }

            string sdbpath; //수치계산 db 경로
            string ysdbpath; //학급db경로
            string smdbpath; //sm마스터 db경로

            // The term value picks the file, for example hakgi "1" gives sj1.mdb.
            sdbpath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
            ysdbpath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
            smdbpath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";

            System.Data.OleDb.OleDbConnection hyconn;
            System.Data.OleDb.OleDbConnection sconn;
            System.Data.OleDb.OleDbConnection smconn;

            hyconn = new System.Data.OleDb.OleDbConnection(ysdbpath);
            hyconn.Open();
            smconn = new System.Data.OleDb.OleDbConnection(smdbpath);
            smconn.Open();
            sconn = new System.Data.OleDb.OleDbConnection(sdbpath);
            sconn.Open();

            string rtnstr =  h_weektable2jn(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, sconn, hyconn, smconn);

            sconn.Close();
            hyconn.Close();
            smconn.Close();

            return rtnstr;
        }
    }
}
