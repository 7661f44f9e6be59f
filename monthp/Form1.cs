// The monthly plan writer (missing): writes the month's days and events as a plain-text document into hwp\ and opens it.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace dravalio.schoolmaster.monthp
{
    public class Form1
    {
        public void save_monthp_hml(string month, List<string> dd, List<string> naep, List<string> ilsu, List<string> weektarr, string s, string year)
        {
            save(month, year, dd, null, naep, null);
        }

        public void save_monthp_se_hml(string month, List<string> dd, List<string> yuil, List<string> naep, List<string> ilsu, string s, string year, List<string> bigop)
        {
            save(month, year, dd, yuil, naep, bigop);
        }

        // One line a day: "day(weekday)<TAB>events<TAB>remarks".
        void save(string month, string year, List<string> dd, List<string> yuil, List<string> naep, List<string> bigop)
        {
            StringBuilder b = new StringBuilder(year + "학년도 " + month + " 월중 계획\r\n");
            for (int i = 0; i < dd.Count; i++)
                b.Append(dd[i] + (yuil != null && i < yuil.Count ? "(" + yuil[i] + ")" : "") + "\t" + (i < naep.Count ? naep[i] : "") + (bigop != null && i < bigop.Count ? "\t" + bigop[i] : "") + "\r\n");
            Directory.CreateDirectory("hwp");
            string file = Path.Combine("hwp", year + "_" + month + "_monthp.hwp");
            File.WriteAllText(file, b.ToString(), Encoding.UTF8);
            try { Process.Start(file); } catch { }
        }
    }
}
