/*
 * Returns a weekly timetable string built from three Access databases under dbpath, or an empty
 * string when sm_md.mdb is missing. It opens Jet OLE DB connections to the semester file,
 * year_table.mdb and sm_md.mdb, passes them open to the overload with connection parameters, then
 * closes them.
 */
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        //주간학습시간표
        public string h_weektable3dj(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy)
        {
            // dbpath is joined to file names directly, so it needs a trailing separator, e.g.
            // "C:\data\" gives "C:\data\sm_md.mdb".
            if (!System.IO.File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }
            // The semester file name comes from hakgi, e.g. hakgi "1" gives sj1.mdb.
            string db_sza = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
            string db_yta = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
            string db_md = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";

            System.Data.OleDb.OleDbConnection conn_yta = new System.Data.OleDb.OleDbConnection(db_yta);
            conn_yta.Open();

            System.Data.OleDb.OleDbConnection conn_md = new System.Data.OleDb.OleDbConnection(db_md);
            conn_md.Open();

            System.Data.OleDb.OleDbConnection conn_sza = new System.Data.OleDb.OleDbConnection(db_sza);
            conn_sza.Open();

            // The overload needs all three connections already open.
            string hvalue = h_weektable3dj(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, conn_sza, conn_yta, conn_md);
            conn_sza.Close();
            conn_yta.Close();
            conn_md.Close();
            return hvalue;
        }
    }
}
