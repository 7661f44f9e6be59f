/*
 * Opens three Access databases, passes the open connections to the h_weektable3d overload that
 * builds the result, then closes them and returns that overload's string.
 */
using System.Windows.Forms;
using System.Data.OleDb;

using dravalio.schoolmaster.sm_hml_maker;
using dravalio.schoolmaster.setting_ban;
using dravalio.web_hamsu;
using dravalio.schoolmaster.sj_jaegusung;
namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        public string h_weektable3d(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy)
        {
            // Only sm_md.mdb is checked; if it is absent, the method returns an empty string
            // without opening anything.
            if (System.IO.File.Exists(dbpath + "sm_md.mdb") == false)
            {
                return "";
            }
            // dbpath is joined without a separator, so it must end with one; for example, hakgi
            // "1" selects sj1.mdb in that folder.
            string sj_hakgi_dbpath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
            string YEAR_TABLE_dbpath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
            string SM_MD_dbpath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";

            OleDbConnection conn_y = new OleDbConnection(YEAR_TABLE_dbpath);
            conn_y.Open();

            OleDbConnection conn_md = new OleDbConnection(SM_MD_dbpath);
            conn_md.Open();

            OleDbConnection conn = new OleDbConnection(sj_hakgi_dbpath);
            conn.Open();


            // The connections are passed in the order term database, year table, sm_md.
            string ReturnMessageString = h_weektable3d(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, conn, conn_y, conn_md);

            conn.Close();
            conn_y.Close();
            conn_md.Close();

            return ReturnMessageString;
        }
    }
}
