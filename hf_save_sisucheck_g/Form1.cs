// hf_save_sisucheck_g.Form1: the horizontal school calendar, beside 014's vertical one: a half year a table, months down, days across.
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.hf_save_sisucheck_g
{
    /// <summary>
    /// Builds a two-page calendar document for a school year that starts in March, by filling the
    /// prt_db template files in order: the preamble, then per half year a table head and six month
    /// rows, then the tail. The helper cc loads the templates and formats the cells. One open
    /// connection serves every day's queries. The running counter mdno turns each month and day
    /// into the day number used as mdno and huno in the tables. Fonts and colours from printhml.ini
    /// fill the preamble's placeholders first, and the finished text is saved and opened.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Writes hwp\학사일정표_가로.hwp for grade ayear ("0": the whole school) from bin\sm_md.mdb and opens it.
        /// A day cell holds its weekday and events as 014's do; weekends, holidays and vacations are shaded.
        /// </summary>
        public Form1(string ayear)
        {
            g_siilsu_get.Form1 cc = new g_siilsu_get.Form1(1);
            // An empty ayear already passes the digit test, so it needs its own check to count as
            // the whole school.
            bool all = ayear == "0" || ayear == "" || !ayear.All(char.IsDigit);
            // Without a whole-school choice, only events flagged in column y plus the grade number
            // are kept; toyuilp "0" also drops huha '7' events.
            string tsa = (all ? "" : " and y" + ayear + " = '1'") + (IniControl.getIni(".\\printhml.ini", "set", "toyuilp") == "0" ? " and huha <> '7'" : "");
            bool isdan = IniControl.getIni(".\\printhml.ini", "set", "danchuk_cal") == "1";
            string[] sunung = IniControl.getIni(".\\inis.ini", "ayear", "sunung").Split('.');
            // The first two dot-separated parts of sunung, used only for second-half months;
            // anything with fewer than three parts gives "".
            string set_year1 = sunung.Length >= 3 ? sunung[0] + "." + sunung[1] : "";
            // Month lengths in school-year order, March through February; only February's length
            // comes from the ini (yun2).
            int[] len = { 31, 30, 31, 30, 31, 31, 30, 31, 30, 31, 31, IniControl.getIni(".\\inis.ini", "ayear", "yun2") == "29" ? 29 : 28 };
            string[] shade = { "일", "토" }, shadec = { "0", "50", "31", "23", "8", "9", "10", "11", "12", "13", "30" };

            string pf = ".\\prt_db\\sisucheck\\haksa_g\\sisucheck_pfdb_";
            string head = cc.get_fromfile(pf + "2tablehead"), row = cc.get_fromfile(pf + "3row1");
            StringBuilder sb = new StringBuilder(cc.get_fromfile(pf + "1pre"));
            // gfont must split on 'ロ' into at least seven parts, since indexes up to 6 are read.
            string[] font = IniControl.getIni(".\\printhml.ini", "gyangsic", "gfont").Split('ロ');
            string[] fonts = { font[4], font[0], font[3], font[1], font[2], "한컴돋움", font[3], "한컴돋움" };
            for (int i = 0; i < 8; i++) sb.Replace("レ폰트" + (i + 1), fonts[i]);
            sb.Replace("レ배경색1", font[5]);
            sb.Replace("レ배경색2", font[6]);

            OleDbConnection con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\sm_md.mdb");
            con.Open();
            List<string> banl;
            Dictionary<string, string> banh = cc.get_banh_bigo(con, ayear, out banl);
            bool isbanh = banl != null && banl.Count > 0;
            // Day number of the last day before month k. For example, 1 April gives 31 + 1 = 32.
            int mdno = 0;
            for (int half = 0; half < 2; half++)
            {
                // The second half closes the first table and opens a new paragraph with a page
                // break, so each half gets its own page.
                if (half == 1) sb.Append("</TABLE><CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">");
                StringBuilder t = new StringBuilder(head);
                t.Replace("レ학교", all ? IniControl.getIni(".\\usd.ini", "login", "ahak") + "초등학교" : ayear + "학년");
                t.Replace("レ날짜", IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 《 " + (half == 0 ? "상반기" : "하반기") + " 》");
                t.Replace("レ시수표", "학사 일정표");
                for (int m = 0; m < 6; m++)
                {
                    int k = half * 6 + m;
                    StringBuilder r = new StringBuilder(row);
                    // Maps k to a calendar month: k=0 gives 3, k=9 gives 12, k=10 gives 1.
                    r.Replace("レ달", ((k + 2) % 12 + 1) + "월");
                    r.Replace("レ로에", (3 + m).ToString());
                    r.Replace("レ높", "9000");
                    for (int d = 1; d <= 31; d++)
                    {
                        string text = "", bf = "5";
                        // Days past the month's length (for example 31 April) stay blank with
                        // border style "5".
                        if (d <= len[k])
                        {
                            string no = (mdno + d).ToString(), ay = "", bcolor = "";
                            OleDbDataReader dr = new OleDbCommand("Select bcolor, ay From sm_md_haksa where mdno = " + no, con).ExecuteReader();
                            // If several rows share the day number, the last one wins.
                            while (dr.Read()) { bcolor = dr[0].ToString(); ay = dr[1].ToString(); }
                            dr.Close();
                            List<string> list = new List<string>();
                            dr = new OleDbCommand("Select huno, nayoung, shmd, yuil, huyear, huchasi From huhangsa where huno = " + no + tsa, con).ExecuteReader();
                            while (dr.Read())
                                if (!isbanh || !dr[4].ToString().Split(',').Any(y => banl.Contains(y + "レ" + dr[2] + "ヲ" + dr[1] + "ヲ" + dr[5])))
                                    list.Add(cc.conv_3_int(dr[0].ToString()) + "ロ" + dr[1] + "ロ" + dr[2] + "ロ" + dr[3] + "ロ" + dr[4] + "ロ");
                            dr.Close();
                            if (isbanh)
                                foreach (string v in banh.Values)
                                    list.AddRange(v.Split('レ').Where(j => j.Split('ロ')[0] == no));
                            string nae = cc.set_day_nae(list, false, all, "‣");
                            string dan = isdan ? cc.get_danchuk_nae(no, "", ayear, k < 6 ? "" : set_year1, con) : "";
                            if (dan != "") nae = nae == "" ? dan : nae + "\r\n" + dan;
                            text = ay + (nae == "" ? "" : "\n" + nae);
                            // Saturdays, Sundays and listed bcolor codes get the shaded style "4";
                            // other days get "3".
                            bf = shade.Contains(ay) || shadec.Contains(bcolor) ? "4" : "3";
                        }
                        r.Replace("レ보" + d + "일", bf);
                        r.Replace("レ" + d + "일", cc.get_tag2("6", "3", text));
                    }
                    mdno += len[k];
                    t.Append(r);
                }
                t.Replace("レ로카운트", "9");
                t.Replace("レ엔드로", "8");
                sb.Append(t);
            }
            con.Close();
            sb.Append(cc.get_fromfile(pf + "5tail"));
            StreamWriter sw = new StreamWriter(".\\hwp\\학사일정표_가로.hwp");
            sw.Write(sb);
            sw.Close();
            // Opens the file with the program set for .hwp.
            Process.Start(".\\hwp\\학사일정표_가로.hwp");
        }
    }
}
