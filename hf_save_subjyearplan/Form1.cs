// Stand-in for the yearly-plan document maker (hf_save_subjyearplan.Form1, issue 5): only the members 026 calls; they make no document yet.
using System.Collections.Generic;
using System.Windows.Forms;

namespace dravalio.schoolmaster.hf_save_subjyearplan
{
    public class Form1 : Form
    {
        public enum bigo_joung { b_bigo, b_mmdd, b_chasi, b_sigi, b_page }

        public Form1(int ahakgi) { }

        public void save_jujae_tonghap_jindo(int jj, bool daejujae, bigo_joung bigoj) { }
        public void save_jujae_tonghap_jindo2(int jj, bigo_joung bigoj) { }
        public void save_jujae_tonghap_jindo34(int jj, bigo_joung bigoj, bool b1, bool b2) { }
        public void save_jujae_tonghap_jindo5(List<string> jajudi, List<string> gjudi, bigo_joung bigoj, bool b1, bool b2) { }
    }
}
