// hf_save_sisu_subj.Form1: the class's hours table by subject for both terms, made by sm_hml_maker (the same document).
namespace dravalio.schoolmaster.hf_save_sisu_subj
{
    public class Form1 : System.Windows.Forms.Form
    {
        public Form1(string ayear) { new sm_hml_maker.Form1(1).h_subj_sisu(ayear, "0"); }
    }
}
