// hf_save_yeartable.Form1: the class's yearly timetable for both terms, made by sm_hml_maker (the same document).
namespace dravalio.schoolmaster.hf_save_yeartable
{
    public class Form1 : System.Windows.Forms.Form
    {
        public Form1(string ayear) { new sm_hml_maker.Form1(1).h_year_table_t(ayear, "0", "", inicls.IniControl.getIni(".\\usd.ini", "login", "aban")); }
    }
}
