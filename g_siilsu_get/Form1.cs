/*
 * Turns rows of the huhangsa table, plus the entries returned by get_banh_bigo, into printable
 * multi-line text. The text is grouped either into twelve month slots (March through February) or
 * into the weeks of two huno ranges. Each event travels as a seven-field string separated by 'ロ'
 * (huno key, nayoung, shmd date, yuil, huyear grades, husubj, huha). set_bigo_hap_subj_month
 * normalizes, merges and renders these strings, and the month path can append lines from the dan
 * table when an ini flag is set. Overloads without a connection open ConStr2 and close it
 * afterwards. Overloads that take an OleDbConnection need it already open and pass it to every
 * helper query.
 */
using dravalio.schoolmaster.inicls;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace dravalio.schoolmaster.g_siilsu_get
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Picks a full activity name from only the first character of yungyuk, so "자율" and "자"
        /// give the same result. An unknown first character returns "". An empty string throws on
        /// the index.
        /// </summary>
        public string conv_changche_yungyuk_fullname(string yungyuk)
        {
            string at = "";
            string strat2 = yungyuk[0].ToString();
            switch (strat2)
            {
                case "자":
                    // The ini path is relative, so it resolves against the process's current
                    // directory. Only ayear values "1" to "4" select the combined 자율⋅자치 label; any
                    // other value, including a missing one, falls through to 자율활동.
                    string syear = IniControl.getIni(".\\usd.ini", "login", "ayear");
                    if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
                    {
                        at = "자율⋅자치활동";
                        break;
                    }
                    at = "자율활동";
                    break;
                case "동":
                    at = "동아리활동";
                    break;
                case "봉":
                    at = "봉사활동";
                    break;
                case "진":
                    at = "진로활동";
                    break;
            }
            return at;
        }

        /// <summary>
        /// Unlike the method above, this matches the whole string, so only exact one-character
        /// codes are expanded. Anything else, including multi-character or empty input, is returned
        /// unchanged.
        /// </summary>
        public string conv_subjname_2name_timetable(string sub)
        {
            string at2 = sub;
            switch (sub)
            {
                case "국":
                    at2 = "국어";
                    break;
                case "수":
                    at2 = "수학";
                    break;
                case "사":
                    at2 = "사회";
                    break;
                case "과":
                    at2 = "과학";
                    break;
                case "도":
                    at2 = "도덕";
                    break;
                case "음":
                    at2 = "음악";
                    break;
                case "미":
                    at2 = "미술";
                    break;
                case "체":
                    at2 = "체육";
                    break;
                case "실":
                    at2 = "실과";
                    break;
                case "영":
                    at2 = "영어";
                    break;
                case "통":
                    at2 = "통합";
                    break;
                case "바":
                    at2 = "바생";
                    break;
                case "슬":
                    at2 = "슬생";
                    break;
                case "즐":
                    at2 = "즐생";
                    break;
                case "자":
                    at2 = "창(자율)";
                    break;
                case "동":
                    at2 = "창(동아리)";
                    break;
                case "봉":
                    at2 = "창(봉사)";
                    break;
                case "진":
                    at2 = "창(진로)";
                    break;
                case "창":
                    at2 = "창체";
                    break;
            }
            return at2;
        }

        /// <summary>
        /// Drops the first character and spaces out the remaining ones, with a wider gap for short
        /// input. For example, "x가나다" (length 4) becomes "가  나  다".
        /// </summary>
        public string get_tonghap(string aa)
        {
            if (aa == "")
            {
                return "";
            }
            // Lengths 1 to 10 use a two-space gap and lengths 11 to 30 use a single space. Strings
            // of 31 or more characters are returned as they are, with the first character kept.
            if (aa.Length < 11)
            {
                aa = aa.Remove(0, 1);
                string jul = "";
                for (int i = 0; i < aa.Length; i++)
                {
                    jul += aa[i].ToString() + "  ";
                }
                // TrimEnd with an empty char array trims trailing white space, which removes the
                // separator added after the last character.
                return jul.TrimEnd(new char[0]);
            }
            if (aa.Length < 31)
            {
                aa = aa.Remove(0, 1);
                string jul2 = "";
                for (int j = 0; j < aa.Length; j++)
                {
                    jul2 += aa[j].ToString() + " ";
                }
                return jul2.TrimEnd(new char[0]);
            }
            return aa;
        }

        /// <summary>
        /// Keeps only the ASCII digits, so "3학년" gives "3". The result is appended to "y" to name a
        /// per-grade column. Null or digit-free input gives "", which leaves the bare column name
        /// "y".
        /// </summary>
        private static string get_year_digits(string syear)
        {
            if (syear == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            foreach (char ch in syear)
            {
                if (ch >= '0' && ch <= '9')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Opens its own connection for one call; callers that already hold an open connection
        /// should use the overload below.
        /// </summary>
        public List<string> bigo_month(string syear, bool showbanh, bool showsubj, bool showyear, string headtext, bool show_only_banh, bool show_month, bool show_monthhangsa, bool auto_headgiho)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr2);
            Conn.Open();
            List<string> bigo_month_Conn = this.bigo_month(syear, showbanh, showsubj, showyear, headtext, show_only_banh, show_month, show_monthhangsa, auto_headgiho, Conn);
            Conn.Close();
            return bigo_month_Conn;
        }


        /// <summary>
        /// Returns exactly twelve strings, where slot li holds the events of month availy[li]: slot
        /// 0 is March and slot 11 is February. Each event's shmd must start with a month from 1 to
        /// 12 followed by '.', because any other value fails int.Parse or indexes outside hanarr.
        /// </summary>
        public List<string> bigo_month(string syear, bool showbanh, bool showsubj, bool showyear, string headtext, bool show_only_banh, bool show_month, bool show_monthhangsa, bool auto_headgiho, OleDbConnection Conn)
        {
            List<string> ht2list = new List<string>();
            List<string> ht3list = new List<string>();
            List<string> ht4list = new List<string>();
            List<string> ht5list = new List<string>();
            List<string> ht6list = new List<string>();
            List<string> ht7list = new List<string>();
            List<string> ht8list = new List<string>();
            List<string> ht9list = new List<string>();
            List<string> ht10list = new List<string>();
            List<string> ht11list = new List<string>();
            List<string> ht12list = new List<string>();
            List<string> ht1list = new List<string>();
            // Slots are filled by month minus 3, so the list placed at index 0 receives month 3
            // events whatever its variable name says.
            List<string>[] hanarr = new List<string>[12] { ht4list, ht5list, ht6list, ht7list, ht8list, ht9list, ht10list, ht11list, ht12list, ht1list, ht2list, ht3list };
            List<string> banhak_nola = new List<string>();
            // get_banh_bigo is always queried here, but its results are only used when showbanh is
            // true and banhak_nola is non-empty.
            Dictionary<string, string> hangsa_banh_dic = get_banh_bigo(Conn, syear, out banhak_nola);
            bool banh_hapsum = false;
            if (banhak_nola != null && banhak_nola.Count > 0)
            {
                banh_hapsum = true;
            }
            if (!showbanh)
            {
                banh_hapsum = false;
            }
            // Only huha codes in the IN list are read, and the y<digits> = '1' condition limits
            // rows to the chosen grade column. show_monthhangsa adds code '11'.
            string db_query = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huha in ('3', '4', '6', '0', '50', '31') and y" + get_year_digits(syear) + " = '1'";
            if (show_monthhangsa)
            {
                db_query = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huha in ('3', '4', '6', '0', '50', '31', '11') and y" + get_year_digits(syear) + " = '1'";
            }
            // syear "0" removes the grade-column condition so that every grade's rows are read.
            if (syear == "0")
            {
                db_query = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huha in ('3', '4', '6', '0', '50', '31')";
                if (show_monthhangsa)
                {
                    db_query = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huha in ('3', '4', '6', '0', '50', '31', '11')";
                }
            }

            OleDbCommand olecmd4 = new OleDbCommand(db_query, Conn);
            OleDbDataReader strsr4 = olecmd4.ExecuteReader();

            while (strsr4.Read())
            {
                bool banhcheck = true;
                if (banh_hapsum)
                {
                    // A table row is dropped when any grade in its comma-separated huyear, joined
                    // with shmd, nayoung and huchasi in the form grade レ shmd ヲ nayoung ヲ huchasi,
                    // appears in banhak_nola. The matching entries from hangsa_banh_dic are added
                    // further down instead.
                    string[] nyarr = strsr4[4].ToString().Split(new char[]
                    {
                ','
                    });

                    foreach (string nyaa in nyarr)
                    {
                        string chk_str = nyaa + "レ" + strsr4[2].ToString() + "ヲ" + strsr4[1].ToString() + "ヲ" + strsr4[6].ToString();
                        if (banhak_nola.Contains(chk_str))
                        {
                            banhcheck = false;
                            break;
                        }
                    }
                }
                if (banhcheck)
                {
                    string sm = strsr4[2].ToString();
                    string[] smarr = sm.Split(new char[]
                    {
                '.'
                });
                    // Maps the month to its slot index. For example, 3 gives 0 and 12 gives 9,
                    // while 1 gives -2 and is remapped to 10, and 2 gives -1 and is remapped to
                    // 11.
                    int sm2 = int.Parse(smarr[0]) - 3;
                    if (sm2 == -1)
                    {
                        sm2 = 11;
                    }
                    else if (sm2 == -2)
                    {
                        sm2 = 10;
                    }
                    // Builds the seven-field record that set_bigo_hap_subj_month splits on 'ロ'.
                    // The field order is the same for table rows and for dictionary entries, and
                    // field 0 comes first so that it leads the later sort.
                    hanarr[sm2].Add(conv_3_int(strsr4[0].ToString()) + "ロ" + strsr4[1].ToString() + "ロ" + sm
                                                                            + "ロ" + strsr4[3].ToString() + "ロ" + strsr4[4].ToString() + "ロ" +
                                                                            strsr4[5].ToString() + "ロ" + strsr4[7].ToString());
                }
            }

            strsr4.Close();

            if (showbanh)
            {
                if (banh_hapsum)
                {
                    foreach (KeyValuePair<string, string> kvp in hangsa_banh_dic)
                    {
                        // Each dictionary value holds several entries separated by 'レ'. Each entry
                        // needs at least six 'ロ' fields: key, nayoung, "M.D" date, yuil, grades
                        // and subject.
                        string[] nolarr = kvp.Value.Split(new char[] { 'レ' });
                        foreach (string nolaa in nolarr)
                        {
                            string[] nolaaarr = nolaa.Split(new char[] { 'ロ' });
                            string sm = nolaaarr[2];
                            string[] smarr = sm.Split(new char[]
                            {
                '.'
                            });
                            int sm2 = int.Parse(smarr[0]) - 3;
                            if (sm2 == -1)
                            {
                                sm2 = 11;
                            }
                            else if (sm2 == -2)
                            {
                                sm2 = 10;
                            }
                            // Dictionary entries have no huha of their own. They get "4" when a
                            // subject is present and "6" otherwise, and this choice later decides
                            // their leading mark in get_head_giho.
                            string huha_str = "4";
                            if (nolaaarr[5] == "")
                            {
                                huha_str = "6";
                            }

                            hanarr[sm2].Add(conv_3_int(nolaaarr[0]) + "ロ" + nolaaarr[1] + "ロ" + sm
                                                                            + "ロ" + nolaaarr[3] + "ロ" + nolaaarr[4] + "ロ" +
                                                                            nolaaarr[5] + "ロ" + huha_str);
                        }
                    }
                }
            }

            List<string> retlist = new List<string>();

            for (int li = 0; li < hanarr.Length; li++)
            {
                // Each slot is merged and rendered separately. A slot with no events yields "".
                string tmpdata = this.set_bigo_hap_subj_month(hanarr[li], showsubj, showyear, headtext, show_only_banh, show_month, auto_headgiho, Conn).TrimEnd('\n').TrimEnd('\r');
                retlist.Add(tmpdata);
            }

            // 월별 단축연장 수업 일정
            if (IniControl.getIni(".\\printhml.ini", "set", "danchuk_cal") == "1")
            {
                // availy lists the month numbers in the same order as the slots, so availy[li] is
                // the month of retlist[li].
                string[] availy = new string[] { "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "1", "2" };
                for (int li = 0; li < retlist.Count; li++)
                {
                    string ret_danchuuknae = get_danchuk_month_nae(syear, availy[li], Conn);
                    if (ret_danchuuknae != "")
                    {
                        string nae = "\r\n\r\n   ----< 단축 연장 수업 > ----\r\n";
                        // The blank-line separator is only used when the slot already has text, so
                        // an otherwise empty month starts directly with the header.
                        if (retlist[li] == "")
                        {
                            nae = "   ----< 단축 연장 수업 > ----\r\n";
                        }
                        string edi = retlist[li] + nae + ret_danchuuknae;
                        retlist[li] = edi;
                    }
                }
            }

            return retlist;
        }

        /// <summary>
        /// Collapses the month's dan entries into lines that begin with "▲". Entries with the same
        /// text whose dates is_conday_month accepts as a chain are joined into one range line.
        /// Returns "" when the month has no entries.
        /// </summary>
        private string get_danchuk_month_nae(string syear, string smonth, OleDbConnection Conn)
        {
            List<string> danchuk_nae = new List<string>();
            List<string> found_nae = select_danchuck_nae_fromdb(syear, smonth, Conn);
            // Each pass removes at least one entry, so Count + 5 passes are always enough to empty
            // the list.
            int iop = found_nae.Count + 5;
            for (int i = 0; i < iop; i++)
            {
                if (found_nae.Count == 0)
                {
                    break;
                }
                else if (found_nae.Count == 1)
                {
                    string eua = found_nae[0];
                    if (eua != "")
                    {
                        string[] eua2 = eua.Split(new char[] { 'レ' });
                        // eua2[0] has the form "M.D(x)", so splitting on '.' and taking [1] keeps
                        // "D(x)". For example, "5.3(2)レtext" becomes "▲3(2) text".
                        string eua3 = "▲" + eua2[0].Split(new char[] { '.' })[1] + " " + eua2[1];
                        danchuk_nae.Add(eua3);
                    }

                    break;
                }

                string sut = found_nae[0];
                found_nae.RemoveAt(0);

                string[] sutarr = sut.Split(new char[] { 'レ' });
                // month1 is the date without its parenthesized part, for example "5.3". It is kept
                // so the code can tell afterwards whether any later entry extended the range.
                string month1 = sutarr[0].Split(new char[] { '(' })[0];
                string nnn1 = sutarr[1];

                string first_mon = month1;
                string last_ok = sutarr[0];
                string last_mon = "";
                List<int> removelist = new List<int>();
                for (int r = 0; r < found_nae.Count; r++)
                {
                    string[] sutarr2 = found_nae[r].Split(new char[] { 'レ' });
                    last_mon = sutarr2[0].Split(new char[] { '(' })[0];
                    string last_ok2 = sutarr2[0];
                    string nnn2 = sutarr2[1];
                    if (nnn1 == nnn2)
                    {
                        // first_mon moves to each accepted date, so a run such as 5.3, 5.4, 5.5
                        // chains step by step. The query orders by mdno, so later dates come after
                        // earlier ones.
                        if (is_conday_month(first_mon, last_mon, Conn))
                        {
                            first_mon = last_mon;
                            last_ok = last_ok2;
                            removelist.Add(r);
                        }
                    }
                }

                if (month1 != first_mon)
                {
                    string[] sutarr3 = sut.Split(new char[] { 'レ' });
                    // Uses the first entry's day and the last chained entry's day. For example,
                    // "5.3(2)" to "5.5(4)" gives "▲3(2)-5(4) text".
                    string juk = "▲" + sutarr3[0].Split(new char[] { '.' })[1] + "-" + last_ok.Split(new char[] { '.' })[1] + " " + sutarr3[1];
                    danchuk_nae.Add(juk);
                }
                else
                {
                    if (sut != "")
                    {
                        string[] sutarrr = sut.Split(new char[] { 'レ' });
                        string juk2 = "▲" + sutarrr[0].Split(new char[] { '.' })[1] + " " + sutarrr[1];
                        danchuk_nae.Add(juk2);
                    }
                }

                // Indices are removed from highest to lowest, so each removal leaves the smaller
                // indices still in this list pointing at the right entries.
                removelist.Sort();
                for (int r = removelist.Count - 1; r >= 0; r--)
                {
                    found_nae.RemoveAt(removelist[r]);
                }

                removelist.Clear();
            }

            string ret_nae = "";
            foreach (string danna in danchuk_nae)
            {
                if (danna != "")
                {
                    ret_nae = ret_nae + danna + "\r\n";
                }
            }
            return ret_nae.TrimEnd('\n').TrimEnd('\r');
        }

        /// <summary>
        /// Returns one "md(x)レdescription" string per distinct dan row in the month, in mdno order.
        /// </summary>
        private List<string> select_danchuck_nae_fromdb(string syear, string smonth, OleDbConnection Conn)
        {
            // The ini value must have at least three '.'-separated parts. Its first two parts form
            // an "M.D" date that is compared with each row's md. With fewer parts, calbanh stays
            // "" and the special case below does not apply.
            string banh2 = IniControl.getIni(".\\inis.ini", "ayear", "sunung");
            string[] arrji2 = banh2.Split('.');
            string calbanh = "";
            if (arrji2.Length >= 3)
            {
                calbanh = arrji2[0] + "." + arrji2[1];
            }

            List<string> dan_listcon = new List<string>();

            string query = "Select mdlong, chasi, y0, md From dan order by mdno";
            // As in bigo_month, syear "0" skips the grade-column filter.
            if (syear != "0")
            {
                query = "Select mdlong, chasi, y0, md From dan Where y" + get_year_digits(syear) + " = '1' order by mdno";
            }


            OleDbCommand olecmd = new OleDbCommand(query, Conn);
            OleDbDataReader strsr = olecmd.ExecuteReader();
            while (strsr.Read())
            {
                string mdstr = strsr[3].ToString();

                string[] mdarr = mdstr.Split(new char[] { '.' });
                // Only the month part of md is compared, as a string, with smonth, for example "5"
                // against "5".
                if (mdarr[0] == smonth)
                {
                    string str1 = strsr[0].ToString();
                    // Keeps the third character from the end of mdlong, which is shown inside the
                    // parentheses. An mdlong shorter than three characters throws.
                    str1 = str1[str1.Length - 3].ToString();
                    string str2 = strsr[1].ToString();
                    string ystr = strsr[2].ToString();
                    // A y0 value that contains every digit from 1 to 6 is shown as "전" instead of
                    // a grade list.
                    if (ystr.Contains("1") && ystr.Contains("2") && ystr.Contains("3") && ystr.Contains("4") && ystr.Contains("5") && ystr.Contains("6"))
                    {
                        ystr = "전";
                    }
                    // On the calbanh date, when the first character of chasi is not "0", the line
                    // shows that digit in the parentheses and a start period of the digit plus
                    // one. For example, chasi "3,…" gives "(3)" and "4교시부터". The normal formatting
                    // is then skipped.
                    if (mdstr == calbanh)
                    {
                        str1 = str2[0].ToString();
                        if (str1.ToString() != "0")
                        {
                            str1 = str2[0].ToString();
                            int icc = int.Parse(str1.ToString()) + 1;
                            string showcalbanh = mdstr + "(" + str1 + ")レ수능일(" + icc.ToString() + "교시부터)";
                            if (dan_listcon.Contains(showcalbanh) == false)
                            {
                                dan_listcon.Add(showcalbanh);
                            }
                            continue;
                        }
                    }

                    string chasifx = get_dan_chasi_fix(str2);
                    string do1 = mdstr + "(" + str1 + ")レ" + ystr + "학년(" + chasifx + "교시)";
                    if (chasifx == "")
                    {
                        do1 = mdstr + "(" + str1 + ")レ" + ystr + "학년";
                    }
                    // When a specific grade is requested, the grade is left out unless there is no
                    // period text.
                    if (syear != "0")
                    {
                        do1 = mdstr + "(" + str1 + ")レ" + chasifx + "교시";
                        if (chasifx == "")
                        {
                            do1 = mdstr + "(" + str1 + ")レ" + ystr + "학년";
                        }
                    }

                    // Entries are kept only once, because several dan rows can produce the same
                    // line.
                    if (dan_listcon.Contains(do1) == false)
                    {
                        dan_listcon.Add(do1);
                    }
                }
            }
            strsr.Close();
            return dan_listcon;
        }

        /// <summary>
        /// Converts a comma-separated list of 0-based periods into 1-based text. Any parse failure,
        /// such as empty input, a non-numeric entry or a trailing empty entry in the gap branch,
        /// returns "".
        /// </summary>
        private string get_dan_chasi_fix(string chasi)
        {
            try
            {
                string[] chasiarr = chasi.Split(',');
                int jiji = int.Parse(chasiarr[0]);
                for (int op = 1; op < chasiarr.Length; op++)
                {
                    if (chasiarr[op] != "")
                    {
                        int dicha = int.Parse(chasiarr[op]);
                        // The list stays on the range path only while each entry is exactly one
                        // more than the previous entry.
                        if ((dicha - jiji) == 1)
                        {
                            jiji = dicha;
                        }
                        else
                        {
                            // On the first gap, every entry is shifted by one and listed. For
                            // example, "2,3,5" gives "3,4,6".
                            string clod = "";
                            foreach (string chasil in chasiarr)
                            {
                                int clod2 = int.Parse(chasil) + 1;
                                clod = clod + clod2.ToString() + ",";
                            }
                            return clod.TrimEnd(',');
                        }
                    }
                }

                // Reads the first and last characters of the raw string rather than the parsed
                // numbers. For example, "2,3,4" gives "3~5", a list starting at "0" such as
                // "0,1,2" gives only "3", and a single "3" gives "4~4".
                string fs = chasi[0].ToString();
                int last = int.Parse(chasi[chasi.Length - 1].ToString()) + 1;
                string retcalcel = last.ToString();
                if (fs != "0")
                {
                    retcalcel = (int.Parse(fs) + 1).ToString() + "~" + last.ToString();
                }

                return retcalcel;
            }
            catch
            {

            }

            return "";
        }


        /// <summary>
        /// Takes one group of seven-field records and returns one rendered line per surviving
        /// record, separated by "\r\n". The method changes and reorders the list it receives. An
        /// empty list gives "".
        /// </summary>
        public string set_bigo_hap_subj_month(List<string> bigo2, bool showsubj, bool showyear, string headtext, bool show_only_banh, bool show_month, bool auto_headgiho, OleDbConnection Conn)
        {
            if (bigo2.Count == 0)
            {
                return "";
            }
            List<string> hapokreo = new List<string>();
            List<int> removelist = new List<int>();
            // First pass: any later record whose nayoung matches an earlier one once spaces are
            // removed is rewritten with the earlier spelling, so that the merges below compare
            // equal text. No record is removed here.
            for (int i = 0; i < bigo2.Count - 1; i++)
            {
                string subj1 = bigo2[i].Split(new char[] { 'ロ' })[1];
                string subj1com = subj1.Replace(" ", "");
                for (int j = i + 1; j < bigo2.Count; j++)
                {
                    if (!removelist.Contains(j))
                    {
                        string[] arr1 = bigo2[j].Split(new char[] { 'ロ' });
                        string subjcom = arr1[1];
                        if (subj1com == subjcom.Replace(" ", ""))
                        {
                            removelist.Add(j);
                            hapokreo.Add(arr1[0] + "ロ" + subj1 + "ロ" + arr1[2] + "ロ" + arr1[3] + "ロ" + arr1[4] + "ロ" + arr1[5] + "ロ" + arr1[6]);
                        }
                    }
                }
            }
            // removelist and hapokreo were appended together, so the same index in each refers to
            // the same record.
            for (int i2 = 0; i2 < removelist.Count; i2++)
            {
                bigo2[removelist[i2]] = hapokreo[i2];
            }
            // The sort compares whole strings, so field 0 decides the order first. Equal nayoung
            // and date values only become adjacent if the preceding fields also sort together.
            bigo2.Sort();
            string text27 = "";
            int ccop2 = 0;
            // Second pass: two neighbouring records with the same nayoung and date are merged into
            // one. get_hakyun_sort combines their grades, get_subj_hap combines their subjects
            // when showsubj is true (otherwise the subject is ""), and the first record's huha is
            // kept. The scan restarts after each merge.
            while (true)
            {
                for (int ml = 0; ml < bigo2.Count - 1; ml++)
                {
                    ccop2 = ml;
                    string[] ml2sa = bigo2[ml].Split('ロ');
                    string[] ml2sa2 = bigo2[ml + 1].Split('ロ');
                    string passca = ml2sa[1] + ml2sa[2];
                    string passsa = ml2sa2[1] + ml2sa2[2];
                    if (passca == passsa)
                    {
                        string subjst20 = "";
                        if (showsubj)
                        {
                            subjst20 = this.get_subj_hap(ml2sa[5], ml2sa2[5]);
                        }

                        text27 = ml2sa[0] + "ロ" + ml2sa[1] + "ロ" + ml2sa[2] + "ロ" + ml2sa[3] + "ロ" + this.get_hakyun_sort(ml2sa[4], ml2sa2[4]) + "ロ" + subjst20 + "ロ" + ml2sa[6];

                        ccop2 = ml;
                        break;
                    }
                }
                // When no pair is found, ccop2 ends at Count - 2 and the loop stops. A pair found
                // at that last position also stops the loop, and that merge is applied after the
                // loop. A single record stops at once because 0 >= -1.
                if (ccop2 >= bigo2.Count - 2)
                {
                    break;
                }
                else
                {
                    bigo2.RemoveAt(ccop2);
                    if (text27 != "")
                    {
                        bigo2[ccop2] = text27;
                    }

                    text27 = "";
                }
            }

            // Applies a merge that was found in the final neighbouring position.
            if (text27 != "")
            {
                bigo2.RemoveAt(ccop2);
                bigo2[ccop2] = text27;
            }

            text27 = "";
            ccop2 = 0;
            int rem2 = 0;
            // Third pass: any two records, adjacent or not, with the same nayoung and grades are
            // joined. Their dates and yuil values are joined with 'ム', so "5.3" and "5.7" become
            // "5.3ム5.7". A record that has already been joined can gain more dates the same way.
            while (true)
            {
                bool found_pair = false;
                for (int ml = 0; ml < bigo2.Count - 1; ml++)
                {
                    ccop2 = ml;
                    string[] ml2sa = bigo2[ml].Split('ロ');
                    string passca = ml2sa[1] + ml2sa[4];
                    for (int i = ml + 1; i < bigo2.Count; i++)
                    {
                        rem2 = i;
                        string[] ml2sa3 = bigo2[i].Split(new char[] { 'ロ' });
                        string passsa = ml2sa3[1] + ml2sa3[4];
                        if (passca == passsa)
                        {
                            string subjst20 = "";
                            if (showsubj)
                            {
                                subjst20 = this.get_subj_hap(ml2sa[5], ml2sa3[5]);
                            }
                            text27 = ml2sa[0] + "ロ" + ml2sa[1] + "ロ" + ml2sa[2] + "ム" + ml2sa3[2] + "ロ" + ml2sa[3] + "ム" + ml2sa3[3] + "ロ" + ml2sa[4] + "ロ" + subjst20 + "ロ" + ml2sa[6];

                            found_pair = true;
                            break;
                        }
                    }
                    if (found_pair)
                    {
                        break;
                    }
                }
                if (ccop2 >= bigo2.Count - 2)
                {
                    break;
                }
                else
                {
                    // rem2 is always after ccop2, so removing it leaves ccop2 pointing at the
                    // record that receives the joined text.
                    bigo2.RemoveAt(rem2);
                    if (text27 != "")
                    {
                        bigo2[ccop2] = text27;
                    }

                    text27 = "";
                }
            }

            if (text27 != "")
            {
                bigo2.RemoveAt(rem2);
                bigo2[ccop2] = text27;
            }

            string text28 = "";
            for (int llop = 0; llop < bigo2.Count; llop++)
            {
                string[] ast = bigo2[llop].Split('ロ');
                string ast2 = "";
                // Sets the grade suffix. With show_only_banh, only values that contain '-' are
                // shown. Otherwise the suffix is left out for all six grades, when showyear is
                // false, or when the value is empty, and only non-dashed values get the 학년 ending.
                if (show_only_banh)
                {
                    if (ast[4].Contains("-"))
                    {
                        ast2 = "(" + this.conv_conyear(ast[4]) + ")";
                    }
                    else
                    {
                        ast2 = "";
                    }
                }
                else if (ast[4] == "1,2,3,4,5,6" || !showyear)
                {
                    ast2 = "";
                }
                else if (ast[4] == "")
                {
                    ast2 = "";
                }
                else if (ast[4].Contains("-"))
                {
                    ast2 = "(" + this.conv_conyear(ast[4]) + ")";
                }
                else
                {
                    ast2 = "(" + this.conv_conyear(ast[4]) + "학년)";
                }

                // Joined records get their date text from get_conday_yuil_month. A single date is
                // shown as conv_dd output followed by the yuil in parentheses.
                if (bigo2[llop].Contains("ム"))
                {
                    string conday = get_conday_yuil_month(ast[2], ast[3], show_month, Conn);
                    text28 = text28 + get_head_giho(ast[6], auto_headgiho) + headtext + conday + " " + ast[1] + ast2 + this.get_subj_last(ast[5], showsubj) + "\r\n";
                }
                else
                {
                    text28 = text28 + get_head_giho(ast[6], auto_headgiho) + headtext + this.conv_dd(ast[2], show_month) + "(" + ast[3] + ") " + ast[1] + ast2 + this.get_subj_last(ast[5], showsubj) + "\r\n";
                }
            }

            return text28.TrimEnd('\n').TrimEnd('\r');
        }


        /// <summary>
        /// Returns the leading mark for a line from its huha code. Codes 0, 50 and 31 give ★ and 3
        /// gives ◆. Every other code, including the 4 and 6 given to dictionary entries and the 11
        /// added by show_monthhangsa, gives ∎.
        /// </summary>
        private string get_head_giho(string huha, bool show_headgiho)
        {
            if (!show_headgiho)
            {
                return "";
            }
            if (huha == "0" || huha == "50" || huha == "31")
            {
                return "★";
            }
            if (huha == "3")
            {
                return "◆";
            }
            return "∎";
        }


        /// <summary>
        /// Same as the full overload with nosubjhangsa false.
        /// </summary>
        public List<string>[] bigo_week(string syear, bool showbanh, bool showsubj, bool showyear, string headtext, bool show_only_banh, bool show_monthhangsa, bool view_banhak)
        {
            return this.bigo_week(syear, showbanh, showsubj, showyear, headtext, show_only_banh, show_monthhangsa, view_banhak, false);
        }


        /// <summary>
        /// Opens its own connection for one call and closes it before returning.
        /// </summary>
        public List<string>[] bigo_week(string syear, bool showbanh, bool showsubj, bool showyear, string headtext, bool show_only_banh, bool show_monthhangsa, bool view_banhak, bool nosubjhangsa)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr2);
            Conn.Open();
            List<string>[] bigo_week_Conn = this.bigo_week(syear, showbanh, showsubj, showyear, headtext, show_only_banh, show_monthhangsa, view_banhak, nosubjhangsa, Conn);
            Conn.Close();
            return bigo_week_Conn;
        }

        public List<string>[] bigo_week(string syear, bool showbanh, bool showsubj, bool showyear, string headtext, bool show_only_banh, bool show_monthhangsa, bool view_banhak, OleDbConnection Conn)
        {
            return this.bigo_week(syear, showbanh, showsubj, showyear, headtext, show_only_banh, show_monthhangsa, view_banhak, false, Conn);
        }

        /// <summary>
        /// Returns two lists, one per huno range, with one rendered string per week listed in
        /// wgig[range][1]. Entries correspond by position unless view_banhak is false, in which
        /// case some weeks are removed.
        /// </summary>
        public List<string>[] bigo_week(string syear, bool showbanh, bool showsubj, bool showyear, string headtext, bool show_only_banh, bool show_monthhangsa, bool view_banhak, bool nosubjhangsa, OleDbConnection Conn)
        {
            List<string> htlist = new List<string>(30);
            List<string> htlist2 = new List<string>(30);
            List<string>[] retlist = new List<string>[2] { htlist, htlist2 };

            // get_st2_mdno must return an integer string. It splits events between the two lists:
            // huno below it goes to list 0, huno at or above it goes to list 1.
            string st2_mdno = this.get_st2_mdno(Conn);
            int iat2 = int.Parse(st2_mdno);

            // Only wgig[range][1] is read here. Each of its entries is used as the huweek value
            // for the query and as the key that selects dictionary entries.
            List<string>[][] wgig = getn_month_week_gigan_perhakgi(Conn);

            bool banh_hapsum = false;
            List<string> banhak_nola = new List<string>();
            Dictionary<string, string> hangsa_banh_dic = null;
            // The dictionary is only fetched when showbanh is true. Otherwise banh_hapsum stays
            // false and no rows are excluded.
            if (showbanh)
            {
                hangsa_banh_dic = get_banh_bigo(Conn, syear, out banhak_nola);
                if (banhak_nola != null && banhak_nola.Count > 0)
                {
                    banh_hapsum = true;
                }
                if (!showbanh)
                {
                    banh_hapsum = false;
                }
            }

            for (var ramge = 0; ramge < 2; ramge++)
            {
                for (int imon_week = 0; imon_week < wgig[ramge][1].Count; imon_week++)
                {
                    List<string> banh_listz = new List<string>();
                    string igawhich_weekcount = wgig[ramge][1][imon_week];

                    string passrang = " and huno < " + iat2.ToString();
                    if (ramge == 1)
                    {
                        passrang = " and huno >= " + iat2.ToString();
                    }

                    string for_hanghasa = "huha in ('3', '4', '6', '0', '50', '31')";
                    if (show_monthhangsa)
                    {
                        for_hanghasa = "huha in ('3', '4', '6', '0', '50', '31', '11')";
                    }
                    // nosubjhangsa drops huha code '4' from the table query. Dictionary entries
                    // are still added below with huha "4" or "6".
                    if (nosubjhangsa)
                    {
                        for_hanghasa = "huha in ('3', '6', '0', '50', '31')";
                        if (show_monthhangsa)
                        {
                            for_hanghasa = "huha in ('3', '6', '0', '50', '31', '11')";
                        }
                    }

                    // OleDb binds parameters by position, so the single '?' receives the week
                    // value added below whatever name it is given.
                    string db_query = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huweek = ? and " + for_hanghasa + " and y" + get_year_digits(syear) + " = '1'" + passrang;

                    if (syear == "0")
                    {
                        db_query = "Select huno, nayoung, shmd, yuil, huyear, husubj, huchasi, huha From huhangsa Where huweek = ? and " + for_hanghasa + passrang;
                    }

                    OleDbCommand olecmd4 = new OleDbCommand(db_query, Conn);
                    olecmd4.Parameters.AddWithValue("@huweek", igawhich_weekcount);
                    OleDbDataReader strsr4 = olecmd4.ExecuteReader();

                    while (strsr4.Read())
                    {
                        bool banhcheck = true;
                        if (banh_hapsum)
                        {
                            string[] nyarr = strsr4[4].ToString().Split(new char[]
                            {
                            ','
                            });

                            foreach (string nyaa in nyarr)
                            {
                                string chk_str = nyaa + "レ" + strsr4[2].ToString() + "ヲ" + strsr4[1].ToString() + "ヲ" + strsr4[6].ToString();
                                if (banhak_nola.Contains(chk_str))
                                {
                                    banhcheck = false;
                                    break;
                                }
                            }
                        }
                        if (banhcheck)
                        {
                            string sm = strsr4[2].ToString();
                            banh_listz.Add(conv_3_int(strsr4[0].ToString()) + "ロ" + strsr4[1].ToString() + "ロ" + sm
                                                                                    + "ロ" + strsr4[3].ToString() + "ロ" + strsr4[4].ToString() + "ロ" +
                                                                                    strsr4[5].ToString() + "ロ" + strsr4[7].ToString());
                        }
                    }

                    strsr4.Close();

                    if (showbanh)
                    {
                        if (banh_hapsum)
                        {
                            foreach (KeyValuePair<string, string> kvp in hangsa_banh_dic)
                            {
                                // Only dictionary entries whose key equals the current week are
                                // added to that week's list.
                                if (igawhich_weekcount == kvp.Key)
                                {
                                    string[] nolarr = kvp.Value.Split(new char[] { 'レ' });
                                    foreach (string nolaa in nolarr)
                                    {
                                        string[] nolaaarr = nolaa.Split(new char[] { 'ロ' });
                                        string sm = nolaaarr[2];
                                        string huha_str = "4";
                                        if (nolaaarr[5] == "")
                                        {
                                            huha_str = "6";
                                        }

                                        banh_listz.Add(conv_3_int(nolaaarr[0]) + "ロ" + nolaaarr[1] + "ロ" + sm
                                                                                        + "ロ" + nolaaarr[3] + "ロ" + nolaaarr[4] + "ロ" +
                                                                                        nolaaarr[5] + "ロ" + huha_str);
                                    }
                                }
                            }
                        }
                    }

                    // Weeks use set_bigo_hap_subj for formatting, not the month variant. The list
                    // for every week is added, so an empty week still takes a position.
                    string retretlist_corrected = this.set_bigo_hap_subj(banh_listz, showsubj, showyear, headtext, show_only_banh).TrimEnd('\r').TrimEnd('\n');
                    retlist[ramge].Add(retretlist_corrected);
                }
            }

            // conv_bangsisu2 must provide at least as many entries per range as wgig has weeks.
            // Weeks whose entry is "" are removed from the output.
            if (!view_banhak)
            {
                var bangsisu_retret = conv_bangsisu2(Conn);
                List<int> bangj = new List<int>();
                List<int> bangj2 = new List<int>();
                List<int>[] bangsibak = new List<int>[2] { bangj, bangj2 };

                for (int i2456 = 0; i2456 < 2; i2456++)
                {
                    for (int i2457 = 0; i2457 < wgig[i2456][1].Count; i2457++)
                    {
                        if (bangsisu_retret[i2456][i2457] == "")
                        {
                            bangsibak[i2456].Add(i2457);
                        }
                    }
                }

                for (int i5678 = 0; i5678 < 2; i5678++)
                {
                    if (bangsibak[i5678].Count > 0)
                    {
                        // Indices were collected in ascending order and are removed from last to
                        // first, so the earlier indices still refer to the same weeks.
                        for (int i78910 = bangsibak[i5678].Count - 1; i78910 >= 0; i78910--)
                        {
                            retlist[i5678].RemoveAt(bangsibak[i5678][i78910]);
                        }
                    }
                }
            }

            return retlist;
        }

        /// <summary>
        /// Opens its own connection, passes it to the connection-taking overload and closes it once
        /// the overload returns.
        /// </summary>
        public List<string>[][] bigo_week2(string syear, bool showbanh, bool showsubj, bool showyear, string headtext, bool show_only_banh, bool show_monthhangsa, bool view_banhak)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr2);
            Conn.Open();
            List<string>[][] bigo_week_Conn = this.bigo_week2(syear, showbanh, showsubj, showyear, headtext, show_only_banh, show_monthhangsa, view_banhak, Conn);
            Conn.Close();
            return bigo_week_Conn;
        }
    }
}
