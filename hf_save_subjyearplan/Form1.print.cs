// The yearly-plan document maker (hf_save_subjyearplan.Form1), the members 017 calls: the plans are 022's sj (layout by printhml.ini [set] sjweek) and the 창체 theme search its hml_select_jujaea.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.hf_save_subjyearplan
{
    public partial class Form1 : Form
    {
        public Form1(int ahakgi) { hakgi = ahakgi; }

        // The term the theme plans are of.
        int hakgi;

        static string ayear { get { return inicls.IniControl.getIni(".\\usd.ini", "login", "ayear"); } }
        static string[] terms(int hakgi) { return hakgi == 1 || hakgi == 2 ? new[] { hakgi.ToString() } : new[] { "1", "2" }; }

        // The plans of subjects (with 창체 areas area[i] of the i-th subject, by letter or name: 022 matches the name kept in 창.sgs) for the terms of hakgi (0 both).
        static void plans(List<string> subjs, int hakgi, string[] area)
        {
            List<string> l = new List<string>();
            for (int i = 0; i < subjs.Count; i++)
                foreach (string h in terms(hakgi))
                    l.Add(ayear + "レ" + h + "レ" + subjs[i] + "レ" + (area != null && i < area.Length && area[i] != "" ? smhamsu.Class1.convert_to_fullname(area[i], ayear) : ""));
            // The document is written under hwp\ and then opened with the program for .hwp; where there is none, that throws.
            try { new sm_hml_maker.Form1(1).sj(l); } catch (System.ComponentModel.Win32Exception) { }
        }

        public void save_sisucheck_jindo_week_hml_selectedsubj_f(List<string> subjs, int hakgi, string[] area = null) { plans(subjs, hakgi, area); }
        public void save_sisucheck_jindo_nal_hml_selectedsubj_f(List<string> subjs, int hakgi, string[] area = null) { plans(subjs, hakgi, area); }
        public void save_tonghap_week(int hakgi) { plans(new List<string> { "통합" }, hakgi, null); }
        public void save_tonghap(int hakgi) { plans(new List<string> { "통합" }, hakgi, null); }

        /// <summary>The 창체 lessons whose topic (sdan) or, with bigo, remark (stjun) holds word, for the terms of hakgi (0 both).</summary>
        public void save_changeche_jujae_f(int hakgi, bool bigo, string word, bool one)
        {
            new sm_hml_maker.Form1(1).hml_select_jujaea(ayear, hakgi.ToString(), "창", "", word, word, one, "", new List<string> { bigo ? "stjun" : "sdan" });
        }
    }
}
