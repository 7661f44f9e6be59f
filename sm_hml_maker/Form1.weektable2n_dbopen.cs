/*
 * Builds a weekly timetable HTML string by opening three Access databases under one folder,
 * handing the open connections to an overload that produces the HTML, then closing them.
 */
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;


using dravalio.web_hamsu;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.inicls;

using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region "일과표 html"
        public string h_weektable2n(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy)
        {
            // Only sm_md.mdb is checked; when it is missing the result is an empty string. dbpath
            // is joined without a separator, so "C:\data\" gives "C:\data\sm_md.mdb".
            if (!File.Exists(dbpath + "sm_md.mdb"))
            { return ""; }

            // The semester database name comes from hakgi, so hakgi "1" opens sj1.mdb.
            string chkstr_sj = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
            string chkstr_year = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
            string chkstr_md = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";
            System.Data.OleDb.OleDbConnection objcon_year = new System.Data.OleDb.OleDbConnection(chkstr_year);
            objcon_year.Open();
            System.Data.OleDb.OleDbConnection objcon_md = new System.Data.OleDb.OleDbConnection(chkstr_md);
            objcon_md.Open();
            System.Data.OleDb.OleDbConnection objcon_sj = new System.Data.OleDb.OleDbConnection(chkstr_sj);
            objcon_sj.Open();

            // All three connections are already open here, and they are closed only after this
            // returns.
            string m = h_weektable2n(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, objcon_sj, objcon_year, objcon_md);

            objcon_sj.Close();
            objcon_year.Close();
            objcon_md.Close();
            return m;
        }
        #endregion
    }
}
