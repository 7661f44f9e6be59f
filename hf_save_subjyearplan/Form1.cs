// The yearly-plan document maker (hf_save_subjyearplan.Form1), 026's members: the layout choice of the remark column and the theme-integration plans of the term, which 022 writes.
using System.Collections.Generic;
using System.Data.OleDb;

namespace dravalio.schoolmaster.hf_save_subjyearplan
{
    public partial class Form1
    {
        public enum bigo_joung { b_bigo, b_mmdd, b_chasi, b_sigi, b_page }

        // 제1보, 제2보, 제3, 4보: the term's theme lessons in one table, 022's theme-integration plan in its layouts 1, 2 and 3.
        public void save_jujae_tonghap_jindo(int jj, bool daejujae, bigo_joung bigoj) { tonghap("1"); }
        public void save_jujae_tonghap_jindo2(int jj, bigo_joung bigoj) { tonghap("2"); }
        public void save_jujae_tonghap_jindo34(int jj, bigo_joung bigoj, bool b1, bool b2) { tonghap("3"); }

        // 제5보: a table a big theme of the term (tong), with its learning period and its note.
        public void save_jujae_tonghap_jindo5(List<string> jajudi, List<string> gjudi, bigo_joung bigoj, bool b1, bool b2)
        {
            List<string> ano = new List<string>(), hakgis = new List<string>(), title = new List<string>(), bigo = new List<string>();
            using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi + ".mdb"))
            {
                c.Open();
                OleDbDataReader r = new OleDbCommand("Select ano, big_title, bigo From tong order by sigi, ano", c).ExecuteReader();
                while (r.Read()) { ano.Add(r[0].ToString()); hakgis.Add(hakgi.ToString()); title.Add(r[1].ToString()); bigo.Add(r[2].ToString()); }
                r.Close();
            }
            try { new sm_hml_maker.Form1(1).hml_jujae_tonghap_daej_many(ano, hakgis, title, bigo, "b1", ""); } catch (System.ComponentModel.Win32Exception) { }
        }

        void tonghap(string jj)
        {
            // The document is written under hwp\ and then opened with the program for .hwp; where there is none, that throws.
            try { new sm_hml_maker.Form1(1).hml_jujae_tonghap(hakgi.ToString(), jj, ""); } catch (System.ComponentModel.Win32Exception) { }
        }
    }
}
