// The all-subject progress table of a grade, saved as a file when made (017/018 "전과목 진도표 저장"): 022's h_sjjindo_allsubj, both terms.
using System.Windows.Forms;

namespace dravalio.schoolmaster.hf_save_jindo_all
{
    public class Form1 : Form
    {
        public Form1(string ayear)
        {
            new sm_hml_maker.Form1(1).h_sjjindo_allsubj(ayear, "0");
        }
    }
}
