/*
 * Opens three Access databases in one folder, passes the open connections to the h_weektable1
 * overload that takes them, then closes them and returns that overload's string.
 */
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.sj_jaegusung;
using System.Data.OleDb;
using dravalio.schoolmaster.smhamsu;
using dravalio.web_hamsu;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker {
    public partial class Form1 : Form {

        /// <summary>
        /// dbpath is joined to file names with no separator added, so it must end with one:
        /// C:\data\ gives C:\data\sm_md.mdb.
        /// </summary>
        public string h_weektable1(string syear, string aban, string hakgi, string weekt,
                          string gigan, bool adjust_height, string dbpath, bool yangsicmy) {
            // When sm_md.mdb is absent, no connection is opened and the result is an empty string.
            if (!File.Exists(dbpath + "sm_md.mdb")) {
                return "";
            }

            // hakgi chooses the file: hakgi "1" opens sj1.mdb.
            string sjadd = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                           dbpath + "sj" + hakgi + ".mdb";
            string yadd = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                          dbpath + "year_table.mdb";
            string add = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
                         dbpath + "sm_md.mdb";

            OleDbConnection yCon = new OleDbConnection(yadd);
            yCon.Open();
            OleDbConnection con = new OleDbConnection(add);
            con.Open();
            OleDbConnection sjCon = new OleDbConnection(sjadd);
            sjCon.Open();
            string ret_val = h_weektable1(syear, aban, hakgi, weekt, gigan,
            adjust_height, dbpath, yangsicmy, sjCon, yCon, con);
            // The connections are closed only after the overload returns, since it receives all
            // three open.
            sjCon.Close();
            yCon.Close();
            con.Close();

            return ret_val;
        }
    } 
}
