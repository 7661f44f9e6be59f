/*
 * Opens three Access databases found under dbpath through Jet OLE DB, passes the open connections
 * to the h_weektable3t overload that accepts them, then closes them and returns that overload's
 * string unchanged.
 */
using dravalio.schoolmaster.kjuclass;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// dbpath is joined directly to the file names, so it needs a trailing path separator; the
        /// result is an empty string when sm_md.mdb is absent.
        /// </summary>
        public string h_weektable3t(string syear, string aban, string hakgi
   , string weekt, string gigan
   , bool adjust_height, string dbpath, bool yangsicmy)
        {
            //1. 처리 가능 여부 결정 ========================
            if (System.IO.File.Exists(dbpath + "sm_md.mdb") == false)
            {
                // Only sm_md.mdb is checked here; year_table.mdb and the semester file are opened
                // without a check.
                return "";
            }

            //2. 초기화 ======================================
            string Conn_str_hjdudi = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
            string Conn_str_year_table = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
            string Conn_str_sm_md = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";

            // 1) year_table 열기 ***************
            System.Data.OleDb.OleDbConnection conn_year_table = new System.Data.OleDb.OleDbConnection(Conn_str_year_table);
            conn_year_table.Open();

            // 2) sm_md 열기 ********************
            System.Data.OleDb.OleDbConnection conn_sm_md = new System.Data.OleDb.OleDbConnection(Conn_str_sm_md);
            conn_sm_md.Open();

            // 3) hjdudi 열기 *******************
            System.Data.OleDb.OleDbConnection conn_hjdudi = new System.Data.OleDb.OleDbConnection(Conn_str_hjdudi);
            conn_hjdudi.Open();

            //3. 함수호출 ==================================
            string rstr = h_weektable3t(syear, aban, hakgi, weekt, gigan
                , adjust_height, dbpath, yangsicmy
                , conn_hjdudi, conn_year_table, conn_sm_md);

            //4. 종료 ======================================
            conn_hjdudi.Close();
            conn_year_table.Close();
            conn_sm_md.Close();

            return rstr;
        }
    }

}
