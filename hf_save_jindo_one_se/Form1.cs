// hf_save_jindo_one_se.Form1: the all-subject progress table, a term to a page, upright; made by sm_hml_maker.
namespace dravalio.schoolmaster.hf_save_jindo_one_se
{
    public class Form1 : System.Windows.Forms.Form
    {
        public Form1(string ayear) { new sm_hml_maker.Form1(1).h_sjjindo_allone(ayear, "0", false, true, true); }
    }
}
