// edjindo2_form.ex_suhForm: the stock sentences of one assessment item, for 027's comment box; a double-click sends one, closing sends "レ".
using dravalio.schoolmaster.input_sub_jnuu;

namespace dravalio.schoolmaster.edjindo2_form
{
    public class ex_suhForm : inputsub_jnuu
    {
        public event FormSendDataHandler FormSendEvent2 { add { FormSendEvent += value; } remove { FormSendEvent -= value; } }
        public string Ee_subjtable { get; set; } = "";
        public string Ee_prim { get; set; } = "";

        protected override void OnLoadList() { load_db(Ee_subjtable, Ee_prim); }

        public void load_db(string subjtable, string prim)
        {
            Ee_subjtable = subjtable; Ee_prim = prim;
            load_list(subjtable, "prim", prim);
        }
    }
}
