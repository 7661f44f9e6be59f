// The school's registered classes (setting_ban.Form1): read from the class archives on the school's web folder.
using System.Collections.Generic;

namespace dravalio.schoolmaster.setting_ban
{
    public class Form1
    {
        public Form1(int a) { }

        /// <summary>
        /// Class names by grade, index 0 the specialists, 1–6 the grades and 7 (unused) after them, from the archives
        /// ban/&lt;grade&gt;/b_&lt;class&gt;_a on the web; null when the web folder cannot be read.
        /// </summary>
        public List<string>[] get_baninfo(bool a, bool b)
        {
            List<string>[] bans = new List<string>[8];
            bans[7] = new List<string>();
            dravalio.web_hamsu.Form1 web = new dravalio.web_hamsu.Form1(1);
            for (int g = 0; g < 7; g++)
            {
                bans[g] = new List<string>();
                foreach (string f in web.load_filename_from_web("ban/" + g + "/"))
                {
                    if (f == "ロ") return null;
                    if (f.StartsWith("b_") && f.EndsWith("_a")) bans[g].Add(f.Substring(2, f.Length - 4));
                }
            }
            return bans;
        }
    }
}
