// hf_save_sisunu.Form1: the cumulative hours table of grade ayear ("0": each grade), made by sm_hml_maker (the same document).
using System.ComponentModel;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.hf_save_sisunu
{
    public class Form1 : System.Windows.Forms.Form
    {
        /// <summary>nusisu shows the running totals; the builder reads it as character 4 of printhml.ini [printform] value.</summary>
        public Form1(string ayear, bool nusisu)
        {
            string v = IniControl.getIni(".\\printhml.ini", "printform", "value");
            if (v.Length > 4) IniControl.setIni(".\\printhml.ini", "printform", "value", v.Substring(0, 4) + (nusisu ? "1" : "0") + v.Substring(5));
            sm_hml_maker.Form1 f = new sm_hml_maker.Form1(1);
            // Each document is opened with the program set for .hwp as it is made; where there is none, that throws.
            foreach (string y in ayear == "0" ? new[] { "1", "2", "3", "4", "5", "6" } : new[] { ayear })
                try { f.hml_subj_sisu_nu_12hak(y); } catch (Win32Exception) { }
        }
    }
}
