// login_com.popup2: the sign-in helper's library calls: 진도형 year-table copy, database check, personal-database password state (its encoded file is not read).
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.login_com
{
    public class popup2 : Form
    {
        public popup2(int anyok) { }

        /// <summary>With yes (year_table.mdb has no year_table_j yet) the 진도형 copy year_table_j is made from year_table.</summary>
        public void copy_jundam_young_table(string dbdir, bool yes, OleDbConnection Conny, OleDbConnection Conn_smmd)
        {
            if (yes) new OleDbCommand("select * into year_table_j from year_table", Conny).ExecuteNonQuery();
        }

        /// <summary>
        /// "2" when the personal database has its password file (logdbarm.smp), else "". The file is
        /// encoded and is not read here; the database replacement ignores passwords.
        /// </summary>
        public string gaedb_amho_search_new(bool ask)
        {
            return File.Exists("logdbarm.smp") ? "2" : "";
        }

        /// <summary>The .mdb files of the working folder that do not open or list their tables.</summary>
        public List<string> mdb_test_repair_login(bool show)
        {
            List<string> bad = new List<string>();
            foreach (string f in Directory.GetFiles(".", "*.mdb"))
            {
                OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.GetFileName(f));
                try { Conn.Open(); Conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null); }
                catch { bad.Add(Path.GetFileName(f)); }
                finally { Conn.Close(); }
            }
            return bad;
        }
    }
}
