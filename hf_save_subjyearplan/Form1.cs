// The yearly-plan document maker (hf_save_subjyearplan.Form1), 026's members: the layout choice of the remark column and the theme-integration plans, which make no document yet.
using System.Collections.Generic;

namespace dravalio.schoolmaster.hf_save_subjyearplan
{
    public partial class Form1
    {
        public enum bigo_joung { b_bigo, b_mmdd, b_chasi, b_sigi, b_page }

        public void save_jujae_tonghap_jindo(int jj, bool daejujae, bigo_joung bigoj) { }
        public void save_jujae_tonghap_jindo2(int jj, bigo_joung bigoj) { }
        public void save_jujae_tonghap_jindo34(int jj, bigo_joung bigoj, bool b1, bool b2) { }
        public void save_jujae_tonghap_jindo5(List<string> jajudi, List<string> gjudi, bigo_joung bigoj, bool b1, bool b2) { }
    }
}
