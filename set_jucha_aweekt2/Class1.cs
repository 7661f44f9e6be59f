// set_jucha_aweekt2.Class1: puts one subject's progress rows on their slots and weeks, through 001.
namespace dravalio.schoolmaster.set_jucha_aweekt2
{
    public static class Class1
    {
        /// <summary>hakgi "1" or "2"; "" does both semesters.</summary>
        public static void set_jucha2(string subj, string hakgi)
        {
            apply_alldata.Form1 f = new apply_alldata.Form1("1");
            if (hakgi != "2") f.set_jucha_jindo_new_subj("1", subj);
            if (hakgi != "1") f.set_jucha_jindo_new_subj("2", subj);
        }
    }
}
