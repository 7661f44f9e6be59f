/*
 * Opens three Access databases under dbpath through Jet OLE DB, passes the open connections to the
 * overload of h_weektable2j that takes them, then closes them and returns that overload's result.
 */
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
    public string h_weektable2j(string syear, string aban, string hakgi, string weekt, string gigan,
        bool  adjust_height, string  dbpath, bool yangsicmy)
    {
        // Only sm_md.mdb is checked. dbpath is joined to file names directly, so it must end with
        // a path separator.
        if ( !File.Exists(dbpath + "sm_md.mdb") )
        return "";

        // hakgi picks the semester file, e.g. "1" gives sj1.mdb.
        string g = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
        string h = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
        string a = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";
        OleDbConnection yeartableDB = new OleDbConnection(h);
        yeartableDB.Open();
        OleDbConnection smmdDB = new OleDbConnection(a);
        smmdDB.Open();
        OleDbConnection sjDB = new OleDbConnection(g);
        sjDB.Open();
        string return_path = h_weektable2j(syear, aban, hakgi, weekt, gigan,
        adjust_height, dbpath, yangsicmy, sjDB, yeartableDB, smmdDB);
        sjDB.Close();
        yeartableDB.Close();
        smmdDB.Close();
        return return_path;
    }
    }
}
