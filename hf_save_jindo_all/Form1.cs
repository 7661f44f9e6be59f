// hf_save_jindo_all.Form1 (missing): the class's all-subject progress table of both terms, made by sm_hml_maker (the same document).
namespace dravalio.schoolmaster.hf_save_jindo_all
{
    public class Form1 : System.Windows.Forms.Form
    {
        public Form1(string ayear) { new sm_hml_maker.Form1(1).h_sjjindo_allsubj(ayear, "0"); }
    }
}
