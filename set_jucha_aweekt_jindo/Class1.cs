// set_jucha_aweekt_jindo.Class1: the 진도형 (subject-teacher) progress tables laid on the year table, through 001's set_jindo_sisu_jd.
using System.Data.OleDb;

namespace dravalio.schoolmaster.set_jucha_aweekt_jindo
{
    public class Class1
    {
        public void set_jindo_sisu_jd()
        {
            new apply_alldata.Form1("1").set_jindo_sisu_jd();
        }

        public void set_jindo_sisu_jd(OleDbConnection Conny, string st2, string hakgi, string selected_subj, OleDbConnection Conn1)
        {
            new apply_alldata.Form1("1").set_jindo_sisu_jd(Conny, st2, hakgi, selected_subj, Conn1);
        }
    }
}
