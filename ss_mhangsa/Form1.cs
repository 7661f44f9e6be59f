// ss_mhangsa.Form1: applies the month events; sm_hml_maker does the same job.
namespace dravalio.schoolmaster.ss_mhangsa
{
    public class Form1
    {
        public Form1(int anyok) { }

        /// <summary>True when the month events are in place for the prints that read them.</summary>
        public bool apply_month_hangsa() { return new sm_hml_maker.Form1(1).apply_month_hangsa(); }
    }
}
