/*
 * Builds HML documents for the school calendar and for monthly class-day and class-hour
 * statistics. It loads a template and swaps placeholder tokens for values read from the sm_md.mdb
 * Access database through the g_siilsu_get form. hml_haksa_c1 opens and closes its own connection,
 * writes the finished calendar into the hwp folder and opens it. hml_milsu can open the database
 * itself or use a caller's connection, and it hands its rows to hml_maker_milsu. A group of
 * helpers turns a comma-separated list of day codes into a も-separated list of numbers, one entry
 * per code. hap_bigo and fix_yuil_number merge two multi-line notes and order their lines by
 * weekday.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.inicls;


namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Maps each comma-separated day code to "も" plus a marker. Codes 0, 50, 31 and 23 give
        /// "も21" and every other code gives a bare "も". Every code adds one separator and
        /// Substring(1) drops the leading one, so n codes yield n entries. Example: "7,0,4" builds
        /// "もも21も" and returns "も21も". An empty nn still yields one empty entry and returns "", and
        /// a null nn throws.
        /// </summary>
        private string fix_sisuckcheck_mmddilsu_chair(string nn)
        {
            string s = "";
            foreach (string ss in nn.Split(','))
            {
                if (ss == "7")
                {//여름방학
                    s += "も";
                }
                else if ((ss == "3") || (ss == "28") || (ss == "27") || (ss == "26"))
                {//토요일 휴무공휴일
                    s += "も";
                }
                else if ((ss == "8") || (ss == "9") || (ss == "10") || (ss == "11")
                    || (ss == "12") || (ss == "13") || (ss == "30"))
                {//2월 4월 5월 인사방학 재량휴무
                    s += "も";
                }
                else if ((ss == "0") || (ss == "50") || (ss == "31") || (ss == "23"))
                {
                    s += "も21";
                }
                else if (ss == "4")
                {//일요일 휴무
                    s += "も";
                }
                else if (ss == "6")
                {//학교장
                    s += "も";
                }
                else if (ss == "11")
                {// 선택 2월25일
                    s += "も";
                }
                else
                { //정상등교
                    s += "も";
                }
            }
            // Dropping the first character never fails, because Split always returns at least one
            // element and so s always holds at least one "も".
            return s.Substring(1);
        }

        /// <summary>
        /// Same shape as fix_sisuckcheck_mmddilsu_chair. Vacation, holiday and 0/50/31/23 codes
        /// give 27, code 6 gives 26, and code 4 and unlisted codes give an empty entry. Example:
        /// "3,6,4,5" builds "も27も26もも" and returns "27も26もも".
        /// </summary>
        private string fix_sisuckcheck_mmddilsu_cellborder_2y(string nn)
        {
            string s = "";
            foreach (string ss in nn.Split(','))
            {
                if (ss == "7")
                {//여름방학
                    s += "も27";
                }
                else if ((ss == "3") || (ss == "28") || (ss == "27") || (ss == "26"))
                {//토요일 휴무공휴일
                    s += "も27";
                }
                else if ((ss == "8") || (ss == "9") || (ss == "10") || (ss == "11")
                    || (ss == "12") || (ss == "13") || (ss == "30"))
                {//2월 4월 5월 인사방학 재량휴무
                    s += "も27";
                }
                else if ((ss == "0") || (ss == "50") || (ss == "31") || (ss == "23"))
                {
                    s += "も27";
                }
                else if (ss == "4")
                {//일요일 휴무
                    s += "も";
                }
                else if (ss == "6")
                {//학교장
                    s += "も26";
                }
                else if (ss == "11")
                {// 선택 2월25일
                    s += "も26";
                }
                else
                { //정상등교
                    s += "も";
                }
            }
            return s.Substring(1);
        }

        /// <summary>
        /// The vacation and holiday groups (7, 3, 26–28, 8–13, 30) give 21, codes 0, 50, 31 and 23
        /// give 10, and every other code gives an empty entry. Example: "7,23,1" returns "21も10も".
        /// </summary>
        private string fix_sisuckcheck_mmddilsu_chair_2y(string nn)
        {
            string s = "";
            foreach (string ss in nn.Split(','))
            {
                if (ss == "7")
                {//여름방학
                    s += "も21";
                }
                else if ((ss == "3") || (ss == "28") || (ss == "27") || (ss == "26"))
                {//토요일 휴무공휴일
                    s += "も21";
                }
                else if ((ss == "8") || (ss == "9") || (ss == "10") || (ss == "11")
                    || (ss == "12") || (ss == "13") || (ss == "30"))
                {//2월 4월 5월 인사방학 재량휴무
                    s += "も21";
                }
                else if ((ss == "0") || (ss == "50") || (ss == "31") || (ss == "23"))
                {
                    s += "も10";
                }
                else if (ss == "4")
                {//일요일 휴무
                    s += "も";
                }
                else if (ss == "6")
                {//학교장
                    s += "も";
                }
                else if (ss == "11")
                {// 선택 2월25일
                    s += "も";
                }
                else
                { //정상등교
                    s += "も";
                }
            }
            return s.Substring(1);
        }

        /// <summary>
        /// Its branches and numbers match fix_sisuckcheck_mmddilsu_cellborder_2y branch for branch,
        /// so a change meant for both variants has to be made in both.
        /// </summary>
        private string fix_sisuckcheck_mmddilsu_cellborder_3y(string nn)
        {
            string s = "";
            foreach (string ss in nn.Split(','))
            {
                if (ss == "7")
                {//여름방학
                    s += "も27";
                }
                else if ((ss == "3") || (ss == "28") || (ss == "27") || (ss == "26"))
                {//토요일 휴무공휴일
                    s += "も27";
                }
                else if ((ss == "8") || (ss == "9") || (ss == "10") || (ss == "11")
                    || (ss == "12") || (ss == "13") || (ss == "30"))
                {//2월 4월 5월 인사방학 재량휴무
                    s += "も27";
                }
                else if ((ss == "0") || (ss == "50") || (ss == "31") || (ss == "23"))
                {
                    s += "も27";
                }
                else if (ss == "4")
                {//일요일 휴무
                    s += "も";
                }
                else if (ss == "6")
                {//학교장
                    s += "も26";
                }
                else if (ss == "11")
                {// 선택 2월25일
                    s += "も26";
                }
                else
                { //정상등교
                    s += "も";
                }
            }
            return s.Substring(1);
        }

        /// <summary>
        /// Its branches and numbers match fix_sisuckcheck_mmddilsu_chair_2y branch for branch, so a
        /// change meant for both variants has to be made in both.
        /// </summary>
        private string fix_sisuckcheck_mmddilsu_chair_3y(string nn)
        {
            string s = "";
            foreach (string ss in nn.Split(','))
            {
                if (ss == "7")
                {//여름방학
                    s += "も21";
                }
                else if ((ss == "3") || (ss == "28") || (ss == "27") || (ss == "26"))
                {//토요일 휴무공휴일
                    s += "も21";
                }
                else if ((ss == "8") || (ss == "9") || (ss == "10") || (ss == "11")
                    || (ss == "12") || (ss == "13") || (ss == "30"))
                {//2월 4월 5월 인사방학 재량휴무
                    s += "も21";
                }
                else if ((ss == "0") || (ss == "50") || (ss == "31") || (ss == "23"))
                {
                    s += "も10";
                }
                else if (ss == "4")
                {//일요일 휴무
                    s += "も";
                }
                else if (ss == "6")
                {//학교장
                    s += "も";
                }
                else if (ss == "11")
                {// 선택 2월25일
                    s += "も";
                }
                else
                { //정상등교
                    s += "も";
                }
            }
            return s.Substring(1);
        }




        /// <summary>
        /// Uses 28 where the 2y and 3y border variants use 27, and 27 where they use 26. Code 4 and
        /// unlisted codes stay empty. Example: "26,6" returns "28も27".
        /// </summary>
        private string fix_sisuckcheck_mmddilsu_cellborder_1(string nn)
        {
            string s = "";
            foreach (string ss in nn.Split(','))
            {
                if (ss == "7")
                {//여름방학
                    s += "も28";
                }
                else if ((ss == "3") || (ss == "28") || (ss == "27") || (ss == "26"))
                {//토요일 휴무공휴일
                    s += "も28";
                }
                else if ((ss == "8") || (ss == "9") || (ss == "10") || (ss == "11")
                    || (ss == "12") || (ss == "13") || (ss == "30"))
                {//2월 4월 5월 인사방학 재량휴무
                    s += "も28";
                }
                else if ((ss == "0") || (ss == "50") || (ss == "31") || (ss == "23"))
                {
                    s += "も28";
                }
                else if (ss == "4")
                {//일요일 휴무
                    s += "も";
                }
                else if (ss == "6")
                {//학교장
                    s += "も27";
                }
                else if (ss == "11")
                {// 선택 2월25일
                    s += "も27";
                }
                else
                { //정상등교
                    s += "も";
                }
            }
                return s.Substring(1);
        }

        /// <summary>
        /// The vacation and holiday groups give 18, codes 0, 50, 31 and 23 give 17, and the rest
        /// give an empty entry. Example: "9,50" returns "18も17".
        /// </summary>
        private string fix_sisuckcheck_mmddilsu_chair_1(string nn)
        {
            string s = "";
            foreach (string ss in nn.Split(','))
            {
                if (ss == "7")
                {//여름방학
                    s += "も18";
                }
                else if ((ss == "3") || (ss == "28") || (ss == "27") || (ss == "26"))
                {//토요일 휴무공휴일
                    s += "も18";
                }
                else if ((ss == "8") || (ss == "9") || (ss == "10") || (ss == "11")
                    || (ss == "12") || (ss == "13") || (ss == "30"))
                {//2월 4월 5월 인사방학 재량휴무
                    s += "も18";
                }
                else if ((ss == "0") || (ss == "50") || (ss == "31") || (ss == "23"))
                {
                    s += "も17";
                }
                else if (ss == "4")
                {//일요일 휴무
                    s += "も";
                }
                else if (ss == "6")
                {//학교장
                    s += "も";
                }
                else if (ss == "11")
                {// 선택 2월25일
                    s += "も";
                }
                else
                { //정상등교
                    s += "も";
                }
            }
            return s.Substring(1);
        }

        /// <summary>
        /// The vacation and holiday groups give 19, codes 0, 50, 31 and 23 give 18, and the rest
        /// give an empty entry. Example: "13,0,5" returns "19も18も".
        /// </summary>
        private string fix_sisuckcheck_mmddilsu_chair_2(string nn)
        {
            string s = "";
            foreach (string ss in nn.Split(','))
            {
                if (ss == "7")
                {//여름방학
                    s += "も19";
                }
                else if ((ss == "3") || (ss == "28") || (ss == "27") || (ss == "26"))
                {//토요일 휴무공휴일
                    s += "も19";
                }
                else if ((ss == "8") || (ss == "9") || (ss == "10") || (ss == "11")
                    || (ss == "12") || (ss == "13") || (ss == "30"))
                {//2월 4월 5월 인사방학 재량휴무
                    s += "も19";
                }
                else if ((ss == "0") || (ss == "50") || (ss == "31") || (ss == "23"))
                {
                    s += "も18";
                }
                else if (ss == "4")
                {//일요일 휴무
                    s += "も";
                }
                else if (ss == "6")
                {//학교장
                    s += "も";
                }
                else if (ss == "11")
                {// 선택 2월25일
                    s += "も";
                }
                else
                { //정상등교
                    s += "も";
                }
            }
            return s.Substring(1);
        }



        /// <summary>
        /// Merges two multi-line notes into one, ordered by weekday. If either side is empty, the
        /// other is returned untouched, so its \r\n breaks survive. Otherwise every line of both is
        /// tagged by fix_yuil_number, all tagged lines are sorted together, the tags are removed,
        /// and the lines are joined with a bare \r. Example: a = "3일(수) 행사" and b = "1일(월) 기념" give
        /// "1일(월) 기념\r3일(수) 행사".
        /// </summary>
        private string hap_bigo(string a, string b)
        {
            if (a == "")
                return b;
            if (b == "")
                return a;
            List<string> banghak_bigo = new List<string>();
            // \r\n is first turned into レ, the same character fix_yuil_number uses as its tag
            // separator, so each line break becomes a split point. A lone \r or \n stays inside
            // its line.
            string[] date_idx_toSort = a.Replace("\r\n", "レ").Split('レ');
            string[] date_idx_toSort2 = b.Replace("\r\n", "レ").Split('レ');
            string r;
            foreach (string x in date_idx_toSort)
            {
                banghak_bigo.Add(fix_yuil_number(x));
            }
            foreach (string x in date_idx_toSort2)
            {
                banghak_bigo.Add(fix_yuil_number(x));
            }
            // The default string sort compares the one-digit weekday tag first, so Sunday (0)
            // lines come before Monday (1) lines and so on. Lines with the same weekday are then
            // compared by their own text, so "10일(월)" sorts before "3일(월)".
            banghak_bigo.Sort();
            r = "";
            foreach (string x in banghak_bigo)
            {
                // Index 1 is the original line, because the tag is one digit followed by レ and the
                // line itself holds no レ after the split above.
                r += x.Split('レ')[1] + "\r";
            }
            // Empty lines get tag 0 and sort first, so they show up as leading \r characters,
            // which TrimEnd does not remove.
            return r.TrimEnd('\r');
        }
        /// <summary>
        /// Prefixes a line with a one-digit weekday rank and a レ separator, used as the sort key in
        /// hap_bigo. The weekday is the first character after the first "(", mapped 일→0 through
        /// 토→6. A line with no "(", nothing after it, or any other character there ranks 0 like
        /// Sunday. Example: "5일(금) 소풍" returns "5レ5일(금) 소풍".
        /// </summary>
        private string fix_yuil_number(string nn)
        {//요일이 있다면 요일의 순서대로 나타나게 하기 위한 작업임
            string yuil = "일";
            string[] tt = nn.Split('(');
            if (tt.Length >= 2)
                if (tt[1] != "") { yuil = tt[1][0].ToString(); }
            string r = "0";

            if (yuil == "일") r = "0";
            else if (yuil == "월") r = "1";
            else if (yuil == "화") r = "2";
            else if (yuil == "수") r = "3";
            else if (yuil == "목") r = "4";
            else if (yuil == "금") r = "5";
            else if (yuil == "토") r = "6";

            return r + "レ" + nn;
        }
        /// <summary>
        /// Picks one value from a comma-separated list. A list with no comma is returned as is,
        /// whatever hdx is; otherwise the element at hdx is returned. An out-of-range or negative
        /// index, or a null mm, is swallowed by the catch and gives "". Example: ("3,4,5", 1) gives
        /// "4", ("3,4,5", 5) gives "", and ("7", 9) gives "7".
        /// </summary>
        private string fix_mmilsu(string mm, int hdx)
        {
            try
            {
                string[] ss = mm.Split(',');
                if (ss.Length == 1)
                    return mm;
                else return ss[hdx];
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Builds the calendar-style academic schedule. It gathers pairs of template token and
        /// replacement text, fills the haksa_calender template, sizes three table rows to fit their
        /// notes, and writes the file to the hwp folder.
        /// </summary>
        public void hml_haksa_c1(string syear)
        {
            // sch03yyyymm and banghakbigo hold header and month-note tokens with their texts, and
            // sch04mmdd and sch05ilgubun hold day-cell tokens with their values. Each pair is
            // matched by index, so entries always have to be added to both lists of a pair
            // together.
            List<string> sch03yyyymm = new List<string>();
            List<string> banghakbigo = new List<string>();
            List<string> sch04mmdd = new List<string>();
            List<string> sch05ilgubun = new List<string>();

            apply_month_hangsa();
            // The database is read from a copy under bin. The copy is made only when it is
            // missing, so later runs keep using the existing copy even if sm_md.mdb changes.
            if (!File.Exists(@"bin\sm_md.mdb"))
            {
                File.Copy("sm_md.mdb", @"bin\sm_md.mdb", true);
            }
            OleDbConnection Conn_smmd = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\sm_md.mdb");
            Conn_smmd.Open();
            Cursor.Current = Cursors.WaitCursor;

            // Sixteen tokens in a fixed order: twelve month tokens from March through February,
            // then the school name, year, grade and statistics. replacestr2 has to receive its
            // values in this same order, since the two are paired by index below.
            string[] replacestr = { "ロ3ロ", "ロ4ロ", "ロ5ロ", "ロ6ロ","ロ7ロ",
                                        "ロ8ロ","ロ9ロ","ロ10ロ","ロ11ロ","ロ12ロ","ロ1ロ","ロ2ロ",
                                   "○○초",
                                   "20○○","○학년","▣통계"};

            List<string> replacestr2 = new List<string>(15);

            dravalio.schoolmaster.g_siilsu_get.Form1 siilsugetframe1 = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            // The get_monthilsu_all values fill the first slots. They line up with the twelve
            // month tokens only if there are exactly twelve; fewer or more shift the school name,
            // year, grade and statistics onto the wrong tokens.
            string[] cp_t = siilsugetframe1.get_monthilsu_all(Conn_smmd, syear);

            for (int i = 0; i < cp_t.Length; i++)
            {
                replacestr2.Add(cp_t[i]);
            }
            // The school name comes from usd.ini, with 초 appended to match the "○○초" token.
            string cp01 = IniControl.getIni(@".\usd.ini", "login", "ahak2");
            replacestr2.Add(cp01 + "초");
            string yyyy = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
            replacestr2.Add(yyyy);
            // A grade setting of "0" replaces the "○학년" token with an empty string. Any other
            // value, such as "3", becomes "3학년".
            string grade = IniControl.getIni(@".\usd.ini", "login", "ayear");
            if (grade == "0" || grade == "0")
            { grade = ""; }
            else
            {
                grade = grade + "학년";
            }
            replacestr2.Add(grade);
            // tgae is read by position and needs at least eight entries. Entries 0–2 are
            // first-semester, second-semester and annual class days, 3 is summer vacation, 4
            // winter vacation and 5 year-end vacation. Entries 6 and 7 are the first- and
            // second-semester short breaks.
            List<string> tgae = siilsugetframe1.get_tonggae(Conn_smmd);
            string tgs1 = "◈1학기 수업일수: " + tgae[0] + "일  ◈2학기 수업일수: " + tgae[1] + "일  ◈연간 수업일수: " + tgae[2] + "일\r\n";
            string tgs2 = "◈여름방학: " + tgae[3];
            bool no_Y = false;
            // If any of entries 5, 6 or 7 is empty, the winter entry follows the summer entry on
            // the same line after two spaces. Only when all three are filled does it start a new
            // line.
            if (tgae[6] == "" || tgae[7] == "" || tgae[5] == "") { no_Y = true; }
            if (tgae[6] != "")
            { tgs2 = tgs2 + "  ◈1학기 단기방학 :" + tgae[6]; }
            if (no_Y == false)
                tgs2 = tgs2 + "\r\n";
            else { tgs2 = tgs2 + "  "; }
            tgs2 = tgs2 + "◈겨울방학: " + tgae[4];
            if (tgae[7] != "")
            { tgs2 = tgs2 + "  ◈2학기 단기방학 :" + tgae[7]; }
            if (tgae[5] != "")
                tgs2 = tgs2 + "  ◈학년말방학: " + tgae[5];
            replacestr2.Add(tgs1 + tgs2);
            // Only the first sixteen values of replacestr2 are used, because the loop stops at
            // replacestr.Length.
            for (int i = 0; i < replacestr.Length; i++)
            {
                sch03yyyymm.Add(replacestr[i]);
                banghakbigo.Add(replacestr2[i]);
            }

            bool jungbogubun = false;
            bool hangsa = true;
            // For syear "0" the notes query runs with jungbogubun on and hangsa off; any other
            // value keeps hangsa on.
            if (syear == "0")
            {
                jungbogubun = true;
                hangsa = false;
            }

            // tstr has to hold at least twelve notes, March first. It is indexed 0–11 both for the
            // calendar tokens and for the three row groups measured further down.
            List<string> tstr = siilsugetframe1.bigo_month(syear, true, false, jungbogubun, "", hangsa, false, true, true, Conn_smmd);


            // The レ-wrapped month tokens mark where the notes go, kept apart from the ロ-wrapped
            // header tokens, and they use the same March-to-February order.
            string[] calenderstr = { "レ3レ", "レ4レ", "レ5レ", "レ6レ", "レ7レ", "レ8レ", "レ9レ", "レ10レ", "レ11レ", "レ12レ", "レ1レ", "レ2レ" };
            for (int i = 0; i < calenderstr.Length; i++)
            {
                sch03yyyymm.Add(calenderstr[i]);
                banghakbigo.Add(tstr[i]);
            }

            // Fixed values written into the day cells. Each day gets one value for its ヮ token and
            // one for its ヰ token.
            string chul = "31";
            string chul1 = "17";
            string chults = "7";
            string rdgam = "17";
            string rdgam2 = "30";
            string rdgam3 = "31";
            string rdgam4 = "16";
            string off = "15";
            string off1 = "19";
            List<string> mmdd_done = new List<string>(100);
            // Days from get_mmdd_ilsu_banghak get chul on their ヮ token first.
            // StringBuilder.Replace replaces every occurrence, after which the token is gone from
            // the text, so the first entry queued for a token wins. A day that also appears in the
            // detailed list therefore keeps chul.
            List<string>[] mm=siilsugetframe1.get_mmdd_ilsu_banghak(Conn_smmd,true);
            for (int i = 0; i < mm[0].Count; i++)
            {
                sch04mmdd.Add("ヮ" + conv_3num(mm[0][i]));
                sch05ilgubun.Add(chul);
            }

            // Both tokens are queued for each day in the detailed list, with the pair of values
            // chosen by the day's code. For example, code 6 gives 30 and 17, code 3 gives 31 and
            // 31, codes 0, 50 and 31 give 17 and 15, and an unlisted code gives 17 and 7.
            List<string>[] month_ilsu_detailBanghak = siilsugetframe1.get_mmdd_ilsu(syear, true, true, true, false, true, true, true,true, Conn_smmd);
            for (int i = 0; i < month_ilsu_detailBanghak[0].Count; i++)
            {
                //day of month
                string date_idx_str = conv_3num(month_ilsu_detailBanghak[0][i]);
                sch04mmdd.Add("ヮ" + date_idx_str);
                sch04mmdd.Add("ヰ" + date_idx_str);
                string ilgubun_mmddstr = month_ilsu_detailBanghak[1][i];

                // mmdd_done stores the raw day strings, and the fill loop below compares them with
                // i.ToString(). They therefore have to be plain decimal day numbers for those days
                // to be skipped there.
                mmdd_done.Add(month_ilsu_detailBanghak[0][i]);
                if (ilgubun_mmddstr == "4")
                {
                    sch05ilgubun.Add(chul1);
                    
                    sch05ilgubun.Add(rdgam);
                }
                else if (ilgubun_mmddstr == "6")
                {
                    sch05ilgubun.Add(rdgam2);
                    sch05ilgubun.Add(rdgam);
                }
                else if (ilgubun_mmddstr == "3") 
                {
                    sch05ilgubun.Add(chul);
                    sch05ilgubun.Add(rdgam3);
                }
                else if (ilgubun_mmddstr == "7")
                {
                    sch05ilgubun.Add(chul1);
                    sch05ilgubun.Add(rdgam4);
                }
                else if ((ilgubun_mmddstr == "0") || (ilgubun_mmddstr=="50")||(ilgubun_mmddstr == "31"))
                {
                    sch05ilgubun.Add(chul1);
                    sch05ilgubun.Add(off);
                }
                else if (ilgubun_mmddstr == "11")
                {//선택 2월25일
                    sch05ilgubun.Add(chul1);
                    sch05ilgubun.Add(off1);
                }
                else
                {
                    sch05ilgubun.Add(chul1);
                    sch05ilgubun.Add(chults);
                }
            }


            // Days from the banghak list get chults on their ヰ token. For a day already queued in
            // the detailed loop, this later entry has no effect because that token has already
            // been replaced.
            for (int i = 0; i < mm[0].Count; i++)
            {
                mmdd_done.Add(mm[0][i]);
                sch04mmdd.Add("ヰ" + conv_3num(mm[0][i]));
                sch05ilgubun.Add(chults);
            }

            // All database reads end here; the rest works only on the collected lists and the
            // template.
            Conn_smmd.Close();



            // Day numbers 1 to 366 not seen in either list get the default pair 17 and 7. Every
            // such day token in the template is filled even when the database has no entry for
            // that day.
            for (int i = 1; i < 367; i++)
            {
                if (mmdd_done.Contains(i.ToString()) == false)
                {
                    sch04mmdd.Add("ヮ" + conv_3num(i));
                    sch05ilgubun.Add(chul1);
                    sch04mmdd.Add("ヰ" + conv_3num(i));
                    sch05ilgubun.Add(chults);
                }
            }

            string sch1yyyy = "haksa_calender";
            // A \r\n in a replacement closes the current CHAR, TEXT and P elements and opens a new
            // paragraph. The statistics block uses ParaShape 8 with CharShape 9, and all other
            // tokens use ParaShape 9 with CharShape 22.
            string strend1 = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"22\"><CHAR>";
            string strend_bigo = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"9\"><CHAR>";

            StringBuilder strbld = new StringBuilder(1000000);
            string basestr;
            string path;
            path = dbpath_hml + sch1yyyy + "\\" + sch1yyyy;
            basestr = get_fromfile(path);
            strbld.Append(basestr);
            // Tokens are replaced from the end of the list, so month notes go in before the header
            // tokens. Any header token text that appears inside a note is then replaced as well.
            for (int i = sch03yyyymm.Count - 1; i >= 0; i--)
            {
                if (sch03yyyymm[i] == "▣통계")
                    strbld.Replace(sch03yyyymm[i], get_text(banghakbigo[i]).Replace("\r\n", strend_bigo));
                else
                    strbld.Replace(sch03yyyymm[i], get_text(banghakbigo[i]).Replace("\r\n", strend1));
            }
            // Day tokens are replaced in list order, which is what gives the earlier entry for a
            // token precedence.
            for (int i = 0; i < sch04mmdd.Count; i++)
            {
                strbld.Replace(sch04mmdd[i], get_text(sch05ilgubun[i]));
            }

            // cp07 is the total height shared by the three note rows.
            int cp07 = 33960;

            Font f = new Font("굴림", 8);
            // The twelve notes are grouped in fours, one group per row: March–June, July–October
            // and November–February. get_boxlines_array measures each group at width 190 with an
            // 8-point Gulim font.
            List<string> src1 = new List<string>(); src1.Add(tstr[0]); src1.Add(tstr[1]); src1.Add(tstr[2]); src1.Add(tstr[3]);
            List<string> src2 = new List<string>(); src2.Add(tstr[4]); src2.Add(tstr[5]); src2.Add(tstr[6]); src2.Add(tstr[7]);
            List<string> src3 = new List<string>(); src3.Add(tstr[8]); src3.Add(tstr[9]); src3.Add(tstr[10]); src3.Add(tstr[11]);
            int cp08 = get_boxlines_array(src1, 190, f);
            int cp10 = get_boxlines_array(src2, 190, f);
            int cp09 = get_boxlines_array(src3, 190, f);
            // The font is disposed as soon as the measuring is done.
            f.Dispose();

            int he1 = get_line_anurri_height(cp08, 840, 840);
            int he2 = get_line_anurri_height(cp10, 840, 840);
            int he3 = get_line_anurri_height(cp09, 840, 840);
            int sumhi = he1 + he2 + he3;
            // Height left over beyond 100 is shared equally among the three rows, and each row
            // also gets a fixed 1366. Example: heights 8000, 9000 and 10000 leave 6960, so each
            // row gets 2320 more and the first becomes 11686. If 100 or less is left, or the rows
            // overflow, nothing is shared.
            int restHi = cp07 - sumhi;
            int moddi = 0;
            if (restHi > 100) { moddi = restHi / 3; }

            he1 = he1 + 1366 + moddi;
            he2 = he2 + 1366 + moddi;
            he3 = he3 + 1366 + moddi;
            // The template marks the three row heights with 1366a, 1366b and 1366c.
            strbld.Replace("1366a", he1.ToString());
            strbld.Replace("1366b", he2.ToString());
            strbld.Replace("1366c", he3.ToString());
            Cursor.Current = Cursors.Default;
            string filename = "학사일정-달력형";
            filename = fix_hml_hwpfilename(filename);
            string tmpfilename = @"hwp\" + filename;
            // The file is written under hwp relative to the working directory, overwriting any
            // file of the same name. Process.Start then opens it with the program registered for
            // its type.
            System.IO.StreamWriter writer = new System.IO.StreamWriter(tmpfilename);
            writer.Write(strbld);
            writer.Close();
            Process.Start(tmpfilename);
        }


        /// <summary>
        /// Opens sm_md.mdb in the working directory, not the bin copy used by hml_haksa_c1. It
        /// builds the statistics document through the overload below, then closes the connection.
        /// </summary>
        public void hml_milsu(string syear)
        {
            OleDbConnection Conn_smmd = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            hml_milsu(syear, Conn_smmd);
            Conn_smmd.Close();
        }

        /// <summary>
        /// Collects month-by-month class days, full-day event days and class hours, and passes them
        /// as rows to hml_maker_milsu with the milsu template. syear "0" gives three rows for each
        /// of grades 1 to 6. Any other value has to parse as a grade number and gives the three
        /// rows for that grade only.
        /// </summary>
        public void hml_milsu(string syear, OleDbConnection Conn_smmd)
        {
            Cursor.Current = Cursors.WaitCursor;
            List<List<string>> schstr1 = new List<List<string>>();
            List<List<string>> banghakbigo = new List<List<string>>();
            List<List<string>> schstr03 = new List<List<string>>();
            List<List<string>> schstr04 = new List<List<string>>();
            List<List<string>> schstr05 = new List<List<string>>();
            List<List<string>> schstr06 = new List<List<string>>();
            List<string> nop01 = new List<string>();
            List<string> nop02 = new List<string>();
            List<string> nop03 = new List<string>();
            List<string> nop05 = new List<string>();
            List<string> bnb = new List<string>();
            List<int> cp06 = new List<int>();
            List<int> cp08 = new List<int>();
            dravalio.schoolmaster.g_siilsu_get.Form1 Zfrm1 = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            List<string> tstrbefore = new List<string>();
            List<int[]> session_ilsu;
            List<int[]> session_hang;
            List<int[]> session_century;
            List<int[]> session_check;
            List<int[]> session_sisu;
            List<int[]> session_10minute;
            // okDegree is true for a specific grade and false for "0", and it is passed on to
            // get_month_suupilsi_sisu.
            bool okDegree = false;
            int imnyear;
            if (syear != "0")
            {
                okDegree = true;
            }
            // The session lists are indexed [month][grade index], with months 0–11. session_check
            // supplies each row's last field: index 0 for class days, 2 for event days and 3 for
            // class hours.
            Zfrm1.get_month_suupilsi_sisu(out session_ilsu, out session_century, out session_hang, out session_sisu, out session_10minute, out session_check, okDegree);
            if (syear == "0")
            {
                for (int j = 0; j < 6; j++)
                {
                    int dj = j + 1;
                    // Each row is the grade, a label, the twelve monthly values and the
                    // session_check value, all separated by も, for fifteen fields. Example: grade
                    // 1 class days start "1학년も수업일수も", followed by twelve "value も" pairs and then
                    // the session_check value.
                    string cccdd = dj.ToString() + "학년も수업일수も";
                    string ddddd = "";
                    for (int gg = 0; gg < 12; gg++)
                    {
                        ddddd += session_ilsu[gg][j].ToString() + "も";
                    }
                    string nnnn = session_check[0][j].ToString();
                    tstrbefore.Add(cccdd + ddddd + nnnn);
                    cccdd = dj.ToString() + "학년も전일행사일も";
                    ddddd = "";
                    for (int gg = 0; gg < 12; gg++)
                    {
                        ddddd += session_hang[gg][j].ToString() + "も";
                    }
                    nnnn = session_check[2][j].ToString();
                    tstrbefore.Add(cccdd + ddddd + nnnn);
                    cccdd = dj.ToString() + "학년も수업시수も";
                    ddddd = "";
                    for (int gg = 0; gg < 12; gg++)
                    {
                        ddddd += session_sisu[gg][j].ToString() + "も";
                    }
                    nnnn = session_check[3][j].ToString();
                    tstrbefore.Add(cccdd + ddddd + nnnn);
                }
            }
            else
            {
                // The grade is turned into a zero-based column, so syear "2" reads column 1 and
                // labels its rows "2학년". A non-numeric syear throws here.
                imnyear = int.Parse(syear)-1;
                int dj = imnyear + 1;
                string cccdd = dj.ToString() + "학년も수업일수も";
                string ddddd = "";
                for (int gg = 0; gg < 12; gg++)
                {
                    ddddd += session_ilsu[gg][imnyear].ToString() + "も";
                }
                string nnnn = session_check[0][imnyear].ToString();
                tstrbefore.Add(cccdd + ddddd + nnnn);
                cccdd = dj.ToString() + "학년も전일행사일も";
                ddddd = "";
                for (int gg = 0; gg < 12; gg++)
                {
                    ddddd += session_hang[gg][imnyear].ToString() + "も";
                }
                nnnn = session_check[2][imnyear].ToString();
                tstrbefore.Add(cccdd + ddddd + nnnn);
                cccdd = dj.ToString() + "학년も수업시수も";
                ddddd = "";
                for (int gg = 0; gg < 12; gg++)
                {
                    ddddd += session_sisu[gg][imnyear].ToString() + "も";
                }
                nnnn = session_check[3][imnyear].ToString();
                tstrbefore.Add(cccdd + ddddd + nnnn);
            }
            List<string> cp02main = new List<string>();
            List<string> cp02month = new List<string>();
            List<string> cp02day = new List<string>();
            List<string> tstr = new List<string>();
            // The wait cursor is reset before the document is built, so it covers only the data
            // gathering.
            Cursor.Current = Cursors.Default;
            string cp09 = "월별 수업일수_시수 통계표";
            string sch1yyyy = "milsu";
            // The rows go in as the single entry of schstr1. banghakbigo, schstr03, schstr04 and
            // schstr06 each get one empty entry, and cp06 and cp08 one zero, matching that single
            // entry; schstr05 is passed empty.
            schstr1.Add(tstrbefore);
            banghakbigo.Add(nop01);
            schstr03.Add(nop02);
            schstr04.Add(nop03);
            schstr06.Add(nop05);
            cp08.Add(0);
            cp06.Add(0);
            int total_ilsu = 0;
            List<string> tg2 = new List<string>();
            // hml_maker_milsu receives the template name milsu, the title cp09 and syear; every
            // other argument is a fixed value or one of the lists built above.
            hml_maker_milsu(sch1yyyy, schstr1, null, null, schstr05, banghakbigo, schstr03, cp09, cp06, false, false, true, "010", 0, "11111111", 3, cp08, "", schstr04, schstr06, null, true, null, 0, total_ilsu, null, false, 1, "", "", "", "", "", "", null,null,null,syear);
        }

        

    }
}
