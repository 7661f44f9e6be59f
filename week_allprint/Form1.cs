// The weekly plans of the grade's classes (week_allprint.Form1): the weeks as pop_manyweek lists them, and the
// classes whose cloud backups (ban/«grade»/b_«class»_a) are on the school's server; each ticked class's backup is fetched into allban\«grade»_«class».
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.week_allprint
{
    /// <summary>
    /// Lists the grade's classes as ticked checkboxes on load, then gives the base class one pair
    /// per ticked class from Classes. The login class gets an empty folder; any other class gets
    /// its download folder ending in a separator, and is dropped when the download returns false.
    /// </summary>
    public class Form1 : hmake_week.pop_manyweek
    {
        readonly CheckedListBox bans = new CheckedListBox { CheckOnClick = true, Dock = DockStyle.Top, Height = 120 };
        /// <summary>
        /// Both come from the login section of usd.ini; grade both picks the class list and names
        /// the server folder.
        /// </summary>
        readonly string grade = IniControl.getIni(".\\usd.ini", "login", "ayear"), mine = IniControl.getIni(".\\usd.ini", "login", "aban");

        public Form1()
        {
            Text = "주간학습 모아 변환";
            Controls.Add(bans);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            List<string>[] b = new setting_ban.Form1(1).get_baninfo(false, false);
            int g;
            // A null list, a non-numeric grade or one outside the array falls back to an empty
            // list, so only the login class shows.
            List<string> l = b != null && int.TryParse(grade, out g) && g >= 0 && g < b.Length ? b[g] : new List<string>();
            if (!l.Contains(mine)) l.Insert(0, mine);
            foreach (string c in l) bans.Items.Add(c + "반", true);
        }

        protected override List<string[]> Classes()
        {
            List<string[]> r = new List<string[]>();
            web_hamsu.Form1 web = new web_hamsu.Form1(1);
            foreach (string item in bans.CheckedItems)
            {
                // Drops the one-character suffix added in OnLoad.
                string c = item.Substring(0, item.Length - 1), to = Path.Combine("allban", grade + "_" + c);
                if (c == mine) r.Add(new[] { c, "" });
                else if (web.down_one_file_fromweb("ban/" + grade + "/", to, "b_" + c + "_a", "b_" + c + "_a", true, "0")) r.Add(new[] { c, to + Path.DirectorySeparatorChar });
            }
            return r;
        }
    }
}
