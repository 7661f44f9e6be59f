/*
 * Builds a week-timetable HTML string by picking one of four generators from two flags in the
 * jugan section of .\smm.ini and passing them three open Jet OLE DB connections. A convenience
 * overload opens those connections from a data folder, runs the generator and closes them again.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;

using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.inicls;
using dravalio.web_hamsu;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.setting_ban;


namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Chooses among four generators: check5 decides between the h_weektable2/h_weektable2j
        /// pair and the h_weektable2n/h_weektable2jn pair, and check2 then selects the j variant.
        /// The caller owns the three connections, which must already be open.
        /// </summary>
        public string h_weektable2_raper(String syear, String aban, String hakgi, String weekt, String gigan, Boolean adjust_height, String dbpath, Boolean yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            // Only the exact text "1" counts as set; any other value, including a missing key,
            // takes the else branch.
            if (IniControl.getIni(".\\smm.ini", "jugan", "check5") == "1")
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check2") == "1")
                {
                    return h_weektable2j(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
                }
                else
                {
                    return h_weektable2(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
                }
            }
            else
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check2") == "1")
                {
                    return h_weektable2jn(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
                }
                else
                {
                    return h_weektable2n(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
                }
            }
        }

        /// <summary>
        /// Overload without connections, so it does not read the ini flags and goes straight to the
        /// h_weektable2 variant.
        /// </summary>
        public string h_weektable2(String syear, String aban, String hakgi, String weekt, String gigan, Boolean adjust_height, String dbpath, bool yangsicmy)
        {
            // Only sm_md.mdb is checked; an empty string signals the missing database to the
            // caller.
            if (!File.Exists(dbpath + @"sm_md.mdb"))
            {
                return "";
            }

            // dbpath is concatenated as-is, so it must end with a path separator; hakgi picks the
            // file, e.g. "2" gives sj2.mdb.
            String sj_connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + @"sj" + hakgi + ".mdb";
            String y_connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + @"year_table.mdb";
            String smmd_connstr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + @"sm_md.mdb"; ;

            OleDbConnection Conny = new OleDbConnection(y_connstr);
            Conny.Open();
            OleDbConnection Connsmmd = new OleDbConnection(smmd_connstr);
            Connsmmd.Open();

            OleDbConnection Connsj = new OleDbConnection(sj_connstr);
            Connsj.Open();

            
            string retrun_html = h_weektable2(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
            // Connections are closed only after the HTML string has been fully built.
            Connsj.Close();
            Conny.Close();
            Connsmmd.Close();

            return retrun_html;
        }
    }
  }
