/*
 * Builds the text for the printed schedule calendars and exports chosen events as an iCalendar
 * file, as part of Form1. Schedule records arrive as string arrays whose fields are read by
 * position. Helpers filter them, shorten name lists, add grade tags, and merge runs of consecutive
 * yyyyMMdd dates into one entry with a day-range suffix. set_calendar2_ini has to run before the
 * cd_*_p grids are filled, because it rebuilds the week-by-day cell lists that the print methods
 * pass to Form_hwp or hml_prt. The search, copy, weather, iCal export and timetable-period
 * handlers work on the same form fields.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form1 : Form
    {
        #region 
        // ==========================================================

        // 인쇄 문자열 만들기..
        private string get_bokmu_print_nae(string[] w)   // c1, c2, c7 빼고 나머지(총 8개)
        {
            // get_bigo_time builds the period text from w[3] and w[4]. When that text is empty,
            // the brackets hold only the name list.
            string gigan_nae = get_bigo_time(w[3], w[4]);
            if (gigan_nae == "")
            {
                // The result is w[7] followed by the shortened w[5] inside 《》. For example, title
                // "T" with names "A,B" gives "T《A, B》".
                return w[7] + "《" + fix_bokmu_name(w[5]) + "》";
            }
            else
            {
                // When a period exists, it follows the names after a hyphen inside the same
                // brackets, as in "T《A, B-P》", where P is the get_bigo_time text.
                return w[7] + "《" + fix_bokmu_name(w[5]) + "-" + gigan_nae + "》";
            }
        }

        // 중요:   출력 양식 2
        private string fix_bokmu_name(string nn)   // 이름이 50글자 이상이면... 외..라고 표시할 것.
        {
            // A name list shorter than 50 characters is kept whole; the only change is a space
            // after each comma. For example, "A,B,C" becomes "A, B, C".
            if (nn.Length < 50)   // 50 문자 미만은 그대로 표시...
            {
                return nn.Replace(",", ", ");
            }

            string[] kk = nn.Split(',');
            // A long string with no comma cannot be cut at a name boundary, so it is returned
            // unchanged (the Replace call has nothing to replace).
            if (kk.Length == 1)
            {
                return nn.Replace(",", ", ");
            }

            // remain counts every name after the first. A list of 12 comma-separated names
            // therefore gives 11.
            int remain = kk.Length - 1; //선택된 대상자보다 1을 빼줘야 오차가 나지 않죠. 

            // The long form keeps only the first name, as in "A 외 11명". The first piece is not
            // trimmed.
            return kk[0] + " 외 " + remain.ToString() + "명";
        }

        /// <summary>
        /// Decides whether a record is printed. op1 and op2 are flag strings tested one character
        /// at a time. op1 needs at least two characters. op2 needs at least two, and a third when
        /// ww8 has three or more parts and the earlier tests have not already returned.
        /// </summary>
        private bool is_print_item_iljung(string ww2, string ww8, string ww10, string op1, string op2)
        {
            // A ww2 of "1" passes at once when op1[1] is set, before the ww8 and ww10 tests are
            // reached.
            if (ww2 == "1")
            {
                if (op1[1] == '1')
                {
                    return true;  // 표시할 것..
                }
            }

            // The allowed ww2 values are "00" always, "0" when op1[0] is '1', and "1" when op1[1]
            // is '1'. Any other value, such as "2", is rejected on the next line.
            System.Collections.Generic.List<string> kk2 = new System.Collections.Generic.List<string> { "00" };
            if (op1[0] == '1') kk2.Add("0");
            if (op1[1] == '1') kk2.Add("1");
            if (! kk2.Contains(ww2)) return false;

            // With op2[1] set, any record whose ww10 is not "0" is shown without looking at ww8.
            if (op2[1] == '1' && ww10 != "0") return true;

            // ww8 is split on the ム character. Only its third piece is read, in the two tests
            // further down.
            string[] ww8_1 = ww8.Split('ム');
            // When ww8 has fewer than three parts, a record passes only if ww10 is "0" and op2[0]
            // or op2[1] is set.
            if (ww8_1.Length < 3)
            {
                if (op2[0] == '1' || op2[1] == '1')
                {
                    if (ww10 == "0")  // 주일에서 check 안했으면 평일일정이므로... 표시할 것...
                    {
                        return true;
                    }
                }
                return false;
            }

            // A third piece other than "0" needs op2[0], and a third piece of "0" needs op2[2].
            // For example, ww8 "aムbム0" with op2 "001" returns true.
            if (op2[0] == '1' && ww8_1[2] != "0") return true; // 주년일정이면 표시하고..
            if (op2[2] == '1' && ww8_1[2] == "0") return true; // 평일일정이면 표시하고..

            // No flag matched the record, so it is left out of the print.
            return false;
        }

        /// <summary>
        /// yymmdd is a comma-separated list of yyyyMMdd dates. The method returns two parallel
        /// lists: index 0 holds the display texts and index 1 holds one date per text. With op "1"
        /// every date stays its own entry; otherwise runs of consecutive dates are merged.
        /// </summary>
        private System.Collections.Generic.List<string>[] get_yymmdd_fix_contine
                (string title, string yymmdd, string op, System.Collections.Generic.List<string> ymdlist)
        {
            // rNae and rYmd always grow together, so the same index in each refers to the same
            // entry.
            System.Collections.Generic.List<string> rNae = new System.Collections.Generic.List<string>(); //ww
            System.Collections.Generic.List<string> rYmd = new System.Collections.Generic.List<string>(); //ww

            // In this mode each non-empty piece becomes one entry carrying the unchanged title and
            // the trimmed date.
            if (op == "1")  // 쉼표 날짜로 모두 표시할 때...
            {
                foreach (string ww3 in yymmdd.Split(','))
                {
                    if (ww3 != "")
                    {
                        rNae.Add(title);
                        rYmd.Add(ww3.Trim());
                    }
                }
            }
            else
            {
                // start_d marks the first date of the run being built, and new_d marks the latest
                // date added to it. Both stay empty until the first non-empty piece.
                string[] kkk = yymmdd.Split(',');
                string start_d = "";
                string new_d = "";
                for (int x = 0; x < kkk.Length; x++)
                {
                    string k = kkk[x].Trim();
                    if (k != "")
                    {
                        if (start_d == "")
                        {
                            // The first non-empty date opens a run that begins and ends on that
                            // day.
                            start_d = new_d = k;
                        }
                        else if (is_continue_ymd(new_d, k))
                        {
                            // A date that directly follows new_d, as judged by is_continue_ymd,
                            // extends the run.
                            new_d = k;
                        }
                        else
                        {
                            // A gap closes the run. The run is emitted only if one of its dates is
                            // in ymdlist, and the stored date is the first such date, not start_d.
                            // For example, run 20160301–20160303 with ymdlist holding "20160302"
                            // gives date "20160302" and title + "(1~3일)".
                            string kk = get_hap_yymmdd(start_d, new_d, ymdlist);
                            if (kk != "")
                            {
                                rNae.Add(title + get_continue_md(start_d, new_d));
                                rYmd.Add(kk);
                            }
                            // The date after the gap starts a new run on its own.
                            start_d = new_d = k;

                        }
                    }
                }
                // The last run has no later date to close it, so it is flushed here under the same
                // ymdlist test.
                if (start_d != "")
                {
                    string kk = get_hap_yymmdd(start_d, new_d, ymdlist);
                    if (kk != "")
                    {
                        rNae.Add(title + get_continue_md(start_d, new_d));
                        rYmd.Add(kk);
                    }
                }


            }

            return new System.Collections.Generic.List<string>[] { rNae, rYmd };

        }

        /// <summary>
        /// Parses both dates as integers and walks every integer between them, inclusive. It
        /// returns the first one whose string is in ymdlist, or "" when none is. The walk is over
        /// plain numbers: 20160131 to 20160201 visits 71 values. If ymd1 is greater than ymd2 the
        /// loop does not run. Non-numeric input throws from int.Parse, and this method does not
        /// catch it.
        /// </summary>
        private string get_hap_yymmdd(string ymd1, string ymd2, System.Collections.Generic.List<string> ymdlist)
        {
            string rs = "";
            int j = int.Parse(ymd1);
            int k = int.Parse(ymd2);

            for (int i = j; i <= k; i++)
            {
                // The match is on exact strings, so ymdlist entries must be eight digits with no
                // spaces.
                if (ymdlist.Contains(i.ToString()))
                {
                    return i.ToString();
                }
            }
            return rs;
        }

        /// <summary>
        /// Joins two texts. headd is placed only before n2, never before n1. op "1" joins with a
        /// comma and a space; any other op joins with CRLF.
        /// </summary>
        private string get_hapnae(string n1, string n2, string op, string headd)
        {
            if (n1 == "" && n2 == "")
            {
                return "";
            }
            // With only n2 present, the result is headd + n2. For example, headd "▪" and n2 "X"
            // give "▪X".
            if (n1 == "")
            {
                return (headd + n2);
            }
            // With only n1 present, n1 is returned as is, with no headd.
            if (n2 == "")
            {
                return n1;
            }

            if (op == "1")
            {
                return n1 + ", " + headd + n2;
            }
            else
            {
                return n1 + "\r\n" + headd + n2;
            }
        }

        // 두개의 날짜가 연속된 날짜인지 판별
        private bool is_continue_ymd(string yymmdd1, string yymmdd2)
        {
            // Any parse failure, or a string too short for the Substring calls below, ends in the
            // catch and returns false.
            try
            {
                int nn1 = int.Parse(yymmdd1);
                int nn2 = int.Parse(yymmdd2);
                // Inside a month the next day is simply the number plus one, as in 20160125 + 1 =
                // 20160126. Month ends fail this test (20160131 + 1 = 20160132), which is why the
                // table of month-end pairs follows.
                if ((nn1 + 1) == nn2)
                {
                    return true; // 20160125 , 20160126
                }

                // Once the plus-one test fails, the second date can only still follow the first if
                // it falls on day 01.
                if (yymmdd2.Substring(6, 2) == "01") // 1일인지 검사
                {
                    string y1 = yymmdd1.Substring(0, 4);
                    string y2 = yymmdd2.Substring(0, 4);
                    string mmdd1 = yymmdd1.Substring(4, 4);   // 0131
                    string mmdd2 = yymmdd2.Substring(4, 4);   // 0201

                    if (mmdd1 == "0131" && mmdd2 == "0201" && y1 == y2)  // 20160131 과 20160201 인 경우
                    {
                        return true;
                    }

                    // Both 0229 and 0228 count as the day before 0301. The year is not checked for
                    // whether it has a 29th of February.
                    if (mmdd1 == "0229" && mmdd2 == "0301" && y1 == y2)  // 20160229 과 20160301 인 경우
                    {
                        return true;
                    }

                    if (mmdd1 == "0228" && mmdd2 == "0301" && y1 == y2)  // 2016 0228 과 2016 0301 인 경우
                    {
                        return true;
                    }

                    if (mmdd1 == "0331" && mmdd2 == "0401" && y1 == y2)  // 2016 0331과 20160401 인 경우
                    {
                        return true;
                    }

                    if (mmdd1 == "0430" && mmdd2 == "0501" && y1 == y2)  // 20160430과 20160501 인 경우
                    {
                        return true;
                    }

                    if (mmdd1 == "0531" && mmdd2 == "0601" && y1 == y2)
                    {
                        return true;
                    }


                    if (mmdd1 == "0630" && mmdd2 == "0701" && y1 == y2)  // 20160630 과 20160701 인 경우
                    {
                        return true;
                    }

                    if (mmdd1 == "0731" && mmdd2 == "0801" && y1 == y2)  // 20160731 과 20160801 인 경우
                    {
                        return true;
                    }

                    if (mmdd1 == "0831" && mmdd2 == "0901" && y1 == y2)  // 2016 0831 과 2016 0901 인 경우
                    {
                        return true;
                    }

                    if (mmdd1 == "0930" && mmdd2 == "1001" && y1 == y2)  // 2016 0930과 20161001 인 경우
                    {
                        return true;
                    }

                    if (mmdd1 == "1031" && mmdd2 == "1101" && y1 == y2)
                    {
                        return true;
                    }


                    if (mmdd1 == "1130" && mmdd2 == "1201" && y1 == y2)
                    {
                        return true;
                    }

                    // At the year change, y2 must be exactly y1 + 1. For example, 20161231 then
                    // 20170101 is true, and 20161231 then 20180101 is false.
                    if (mmdd1 == "1231" && mmdd2 == "0101" && y1 != y2)  // 년도 넘어감.
                    {
                        if ((int.Parse(y1) + 1).ToString() == y2) // 2016 1231 과 2017 0101 인경우
                        {
                            return true;
                        }
                        return false;
                    }

                    // A day-01 date that matches no pair is not a continuation, for example
                    // 20160130 followed by 20160201.
                    return false;

                }
                return false;

            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Builds the day-range suffix for a merged run. It returns "" when either date is not
        /// eight characters, or when both are the same day, so single-day entries get no suffix.
        /// </summary>
        private string get_continue_md(string yymmdd1, string yymmdd2)
        {
            if (yymmdd1.Length != 8 || yymmdd2.Length != 8)
                return "";

            if (yymmdd1 == yymmdd2)
                return "";

            string mm1 = yymmdd1.Substring(4, 2);
            string mm2 = yymmdd2.Substring(4, 2);

            // Within one month only the days are shown. For example, 20160301 to 20160305 gives
            // "(1~5일)".
            if (mm1 == mm2)
            {
                return "(" + yymmdd1.Substring(6, 2).TrimStart('0') + "~" + yymmdd2.Substring(6, 2).TrimStart('0') + "일)";
            }
            else
            {
                // Across months both month and day are shown. For example, 20160330 to 20160402
                // gives "(3.30~4.2일)".
                return "(" + mm1.TrimStart('0') + "." + yymmdd1.Substring(6, 2).TrimStart('0') + "~" +
                    mm2.TrimStart('0') + "." + yymmdd2.Substring(6, 2).TrimStart('0') + "일)";
            }
        }

        /// <summary>
        /// Splits "M.D" on the dot and joins conv_2num of the first two parts. Parts after the
        /// second are ignored, and input without a dot returns "0000".
        /// </summary>
        private string conv_mmdd_22(string md)
        {
            string[] kk = md.Split('.');
            if (kk.Length >= 2)
            {
                return conv_2num(kk[0]) + conv_2num(kk[1]);
            }
            else
            {
                return "0000";
            }
        }

        // 학년공통일경우 날짜 옆에 표시
        private string fix_title_hakyun(string title, string daesang, string op, string op4)
        {
            // When op4 or op is "1", the title is returned without a grade tag.
            if (op4 == "1")   // 교과전담
            {
                return title;
            }
            if (op == "1")
            {
                return title;
            }

            // Otherwise the tag built from daesang is appended, and that tag may be "".
            return title + get_hakyun_from_daesang(daesang);
        }

        // 대상(1학년, 2학년 ...)에서 학년을 뽑아
        // [1,2학년] 이런 식으로 만들 것...
        private string get_hakyun_from_daesang(string daesang)
        {
            // An empty daesang yields no tag.
            if (daesang == "")
            {
                return "";
            }
            System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>();
            // Each comma-separated item is trimmed. Only the exact strings "1학년" to "6학년" add a
            // grade; every other item is ignored.
            foreach (string ss in daesang.Split(','))
            {
                string ss2 = ss.Trim();
                // "전학년" anywhere in the list suppresses the tag completely, even when single
                // grades are also listed.
                if (ss2 == "전학년")
                {
                    return "";
                }
                else if (ss2 == "1학년" || ss2 == "2학년" || ss2 == "3학년" ||
                        ss2 == "4학년" || ss2 == "5학년" || ss2 == "6학년")
                {
                    // The first character of these strings is the grade digit.
                    items.Add(ss2[0].ToString());
                }
            }
            if (items.Count == 0)   // 학년 표시가 안되어 있는 경우
            {
                return "";
            }

            // Each item is one digit, so string sorting gives numeric order. Duplicates are kept,
            // so "1학년,1학년" gives "[1,1학년]".
            items.Sort();
            string rs = "";
            foreach (string ss in items)
            {
                rs = rs + ss + ",";
            }
            // For example, "3학년, 1학년, 기타" gives "[1,3학년]".
            return "[" + rs.TrimEnd(',') + "학년]";
        }

        /// <summary>
        /// Appends the ロ character and the weekday of ymd only when jj is "1"; any other jj gives
        /// "".
        /// </summary>
        private string get_chumbu_yuil(string ymd, string jj)
        {
            if (jj == "1")   // 주년일정이면 요일을 붙임
            {
                return "ロ" + get_yuil_from_ymd(ymd);
            }
            return "";
        }

        private string get_yuil_from_ymd(string ymd)
        {
            // Input that is not eight characters yields "". An eight-character string that is not
            // a real date makes ParseExact throw.
            if (ymd.Length != 8)
            {
                return "";
            }

            DateTime parsed = System.DateTime.ParseExact(ymd, "yyyyMMdd", null);
            return GetDayOfWeek(parsed);
        }
        #endregion
        // ==========================================================

        ///
        ///  중요:  캘린더 2
        ///
        private void set_calendar2_ini()
        {
            // Empties the date, day-count and notice lists, so a new month or week starts from
            // nothing.
            cd_ymd_p.Clear();
            cd_ymd2_p.Clear();
            cd_ilsu_p.Clear();
            cd_gongji_p.Clear();
            cd_gongji_sno_p.Clear();
            cd_gongji_reply_p.Clear();


            // 6주 x 7일(일요일부터) 배열
            cd_naearr_p = new System.Collections.Generic.List<string>[][]{
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() }};

            // cd_snoarr_p and cd_replyarr_p mirror cd_naearr_p cell for cell. A cell's text, sno
            // and reply value therefore sit at the same [week][day] index.
            cd_snoarr_p = new System.Collections.Generic.List<string>[][]{
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() }};

            cd_replyarr_p = new System.Collections.Generic.List<string>[][]{
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() },
            new System.Collections.Generic.List<string>[]{ new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() }};

            // Only the first cd_weeknum_p weeks get an empty starting entry in each cell.
            // cd_weeknum_p must not exceed the six rows built above.
            for (int i = 0; i < cd_weeknum_p; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    cd_naearr_p[i][j].Add("");
                    cd_snoarr_p[i][j].Add("");
                    cd_replyarr_p[i][j].Add("");
                }
            }
        }


        // "w" 배열 : 중요 :
        // 0 날짜, 
        // 1 주년일정, 
        // 2 학교,학부모 2:학부모
        // 3 내용 (content)
        // 4 시간 (time)
        // 5 누구 (daesang)
        // 6 마지막주 표시여부 (endweekshow)  // ~num3
        // 7 onlysmsok
        // ------------------
        // 08 일정학교교직원 (makerst)          make_sno
        // 09 일정학교교직원이름 (makesun)      make_name
        // ------------------
        // 10 : 평일일정표시//우리 m_make 프로그램과 다름. 0:주년일정,   1:평일일정
        // 중요:   출력 양식 1
        private string get_c2_nae(string[] w, string op, string op4)
        {
            // op == 0 : 학년일정이 평일일 때는 1학년 이렇게 붙지 않도록... 
            // op4 == 1 : 교과전담
            string rs = w[3]; // content 

            // A grade tag is added unless op or op4 is "1".
            rs = fix_title_hakyun(rs, w[5], op, op4);
            // When op4 is "1" and a target list exists, fix_daesang(w[5]) is appended inside 【】.
            if (op4 == "1" && w[5] != "")
            {
                rs = rs + "【" + fix_daesang(w[5]) + "】";
            }


            // w[2] picks the marker and w[6] supplies the end date for the suffix.
            string reply = w[2];
            string endyymmdd = w[6];


            // This test runs on the tagged text. An empty w[3] still produces a line if a grade
            // tag or a 【】 part was added.
            if (rs == "")
            {
                return "";
            }

            string head_header = "▪";
            // Only the value "1" gets the ‣ marker; every other value keeps ▪.
            if (reply == "1")   // 학교 일정
            {
                head_header = "‣";  // 특별새 각인문자
            }

            // The suffix comes from get_continue_yymmdd on w[6].
            return head_header + rs + get_continue_yymmdd(endyymmdd);

        }

        /// <summary>
        /// Builds the ◈ line for one w record, with w[5] as the name list, w[6] as the end date and
        /// w[7] as the title.
        /// </summary>
        private string get_c2_bok_nae(string[] w)
        {
            // 복무자
            // w[5] : 대상자
            // w[6] : 마지막 날짜
            // w[7] : 제목

            string title = w[7];
            string bokmu_name = w[5];
            string endyymmdd = w[6];

            // A record with no title prints nothing.
            if (title == "")
            {
                return "";
            }

            string head_header = "◈";  // 특별새 각인문자

            // Unlike fix_bokmu_name, this shortens whenever there is more than one name, whatever
            // the length. "A,B,C" becomes "A 외 2명", a single name is kept, and an empty w[5] gives
            // empty 《》.
            string[] bb = bokmu_name.Split(',');
            string gg = bb[0];
            if (bb.Length > 1)
            {
                int remain = bb.Length - 1; //선택된 대상자보다 1을 빼줘야 오차가 나지 않죠. 
                gg = gg + " 외 " + remain.ToString() + "명";
            }


            // For example, title "T" with names "A,B,C" gives "◈T《A 외 2명》" followed by the
            // get_continue_yymmdd suffix.
            return head_header + title + "《" + gg + "》" + get_continue_yymmdd(endyymmdd);

        }

        /// <summary>
        /// The month title is the month, then "월 ", then the title key from the gyangsic section of
        /// print_monp.ini.
        /// </summary>
        private void print_do_calendar2(string hakyundo, string monthh)
        {
            //월간 학사 일정
            string rs1 = monthh + "월 " + inicls.IniControl.getIni(".\\print_monp.ini", "gyangsic", "title");

            string hakyun = hakyundo + "학년도";

            // The notice block comes from the _p notice lists, one line per entry.
            string colb = get_calenda2_gongji_p();


            // The Form_hwp window is shown before sms_week1 is called. The type argument "1" here
            // contrasts with "0" in the weekly print.
            Form_hwp fFrm_hwp = new Form_hwp();
            fFrm_hwp.Show();
            fFrm_hwp.sms_week1("",
                             cd_weeknum_p,
                             cd_ymd_p,
                             cd_naearr_p,
                             cd_replyarr_p,
                             colb,
                             "1",
                             rs1,
                             hakyun);

        }

        private void print_do_calendar2_week()
        {
            // getIni returning the literal "error" is treated as a missing key, and a fixed
            // default title is used instead.
            string title = inicls.IniControl.getIni(".\\print_monp.ini", "gyangsic", "title_week");
            if (title == "error")
            {
                title = "주간 일정";
            }

            // print_gigan supplies the period text printed with the weekly title.
            string rs1 = print_gigan;

            string colb = get_calenda2_gongji_p();


            // The hml_prt flag chooses the hml_prt(1) path, which shows no window. Otherwise the
            // same grids go to a Form_hwp window that is shown first.
            if (hml_prt)
            {
                hml_prt f1 = new hml_prt(1);
                f1.h_sms_week1(cd_weeknum_p, cd_ymd_p, cd_naearr_p, cd_replyarr_p, colb, "0", title, rs1);
            }
            else
            {
                Form_hwp fFrm_hwp = new Form_hwp();
                fFrm_hwp.Show();

                fFrm_hwp.sms_week1("", cd_weeknum_p,
                                 cd_ymd_p,
                                 cd_naearr_p,
                                 cd_replyarr_p,
                                 colb,
                                 "0",
                                 title,
                                 rs1);
            }


        }

        /// <summary>
        /// Expects yyyyMMdd strings in date order, because only the first and last entries are
        /// read. An empty list gives "".
        /// </summary>
        private string get_gigan(System.Collections.Generic.List<string> ymd)
        {
            if (ymd.Count == 0)
            {
                return "";
            }
            // A single date gives month, day and weekday. For example, "20160302" gives "3월 2일 ("
            // + GetDayOfWeek + ")".
            if (ymd.Count == 1)
            {
                string mm = ymd[0].Substring(4, 2);
                string dd = ymd[0].Substring(6, 2);
                DateTime parsed = DateTime.ParseExact(ymd[0], "yyyyMMdd", null);
                return (mm.TrimStart('0') + "월 " + dd.TrimStart('0') + "일 (" + GetDayOfWeek(parsed) + ")");
            }

            string y1 = ymd[0].Substring(0, 4);
            string m1 = ymd[0].Substring(4, 2).TrimStart('0');
            string d1 = ymd[0].Substring(6, 2).TrimStart('0');

            string y2 = ymd[ymd.Count - 1].Substring(0, 4);
            string m2 = ymd[ymd.Count - 1].Substring(4, 2).TrimStart('0');
            string d2 = ymd[ymd.Count - 1].Substring(6, 2).TrimStart('0');
            // For example, 20160302 to 20160308 gives "2016년 3월 2일 ~ 3월 8일". When the years
            // differ, the second year is written as well.
            if (y1 == y2)
            {
                return (y1 + "년 " + m1 + "월 " + d1 + "일 ~ " + m2 + "월 " + d2 + "일");
            }
            return (y1 + "년 " + m1 + "월 " + d1 + "일 ~ " + y2 + "년 " + m2 + "월 " + d2 + "일");
        }

        private void button_printscreen_Click(object sender, EventArgs e)
        {
            print_do_calendar2_now();
        }

        /// <summary>
        /// Prints from the non-_p fields cd_weeknum, cd_ymd and cd_naearr with the fixed title
        /// "일정". Its notice text comes from cd_gongji rather than the _p lists.
        /// </summary>
        private void print_do_calendar2_now()
        {
            //일정
            string colb = get_calenda2_gongji();
            Form_hwp fFrm_hwp = new Form_hwp();
            fFrm_hwp.Show();

            fFrm_hwp.sms_week1(
                             "",
                             cd_weeknum,
                             cd_ymd,
                             cd_naearr,
                             cd_replyarr_p,
                             colb,
                             "1",  // TYPE
                             "일정",
                             "");
        }

        /// <summary>
        /// Joins the non-empty notices, one per line. Entries whose parallel cd_gongji_reply_p
        /// value is "2" get ‣, and all others get ▪. cd_gongji_reply_p must be at least as long as
        /// cd_gongji_p.
        /// </summary>
        private string get_calenda2_gongji_p()
        {
            string rs = "";
            for (int i = 0; i < cd_gongji_p.Count; i++)
            {
                string gw = cd_gongji_p[i];
                if (gw != "")
                {
                    string head_header = "▪";
                    if (cd_gongji_reply_p[i] == "2")   // 학부모 일정
                    {
                        head_header = "‣";  // 특별새 각인문자
                    }
                    rs = rs + head_header + gw + "\n";
                }
            }
            // Only the trailing newline is removed. With no non-empty notices the result is "".
            return rs.TrimEnd('\n');
        }

        /// <summary>
        /// Same joining as the _p version, but over cd_gongji and cd_gongji_reply.
        /// </summary>
        private string get_calenda2_gongji()
        {
            string rs = "";
            for (int i = 0; i < cd_gongji.Count; i++)
            {
                string gw = cd_gongji[i];
                if (gw != "")
                {
                    string head_header = "▪";
                    if (cd_gongji_reply[i] == "2")   // 학부모 일정
                    {
                        head_header = "‣";  // 특별새 각인문자
                    }
                    rs = rs + head_header + gw + "\n";
                }
            }
            return rs.TrimEnd('\n');
        }


        // ==========================================================


        #region



        private void button_search_Click_1(object sender, EventArgs e)
        {
            search_iljung(true);
        }

        private void textBox_serch_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the same search as the button.
            if (e.KeyCode == Keys.Return)
            {
                search_iljung(true);
            }
        }

        /// <summary>
        /// With showmessage false, failed checks return silently, so other callers can run a search
        /// without popups.
        /// </summary>
        private void search_iljung(bool showmessage)
        {
            // At least one of checkBox_s1 or checkBox_s2 must be checked.
            if ((!checkBox_s1.Checked) && (!checkBox_s2.Checked))
            {
                if (showmessage)
                {
                    show_popup_message("검색할 학년도를 한 개 이상 체크하세요.", kjuclass.Form1.image_selection.error);
                }
                return;
            }

            // An empty search box stops the search, and focus moves to the box even when no
            // message is shown.
            if (textBox_serch.Text == "")
            {
                if (showmessage)
                {
                    show_popup_message("검색할 내용을 입력하세요.", kjuclass.Form1.image_selection.error);
                }
                textBox_serch.Focus();
                return;
            }

            load_search_gd();
        }

        private void checkBox_spulchigi_Click(object sender, EventArgs e)
        {
            // The cast assumes this handler is attached only to CheckBox controls.
            CheckBox ww = (CheckBox)sender;
            set_checkbox_color(ww);
            set_search_view();
        }

        private void 복사ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_copy_iljung(true);
        }

        /// <summary>
        /// Finds the grid of the visible tab and the sno of its selection. It then calls
        /// copy_iljung when copy is true, or edit_iljung otherwise.
        /// </summary>
        private void edit_copy_iljung(bool copy)
        {
            bool isgigan_click = false;
            // iGrid1 is the default, used for inner tab 0 of tab 0 and for any tab not matched
            // below.
            TenTec.Windows.iGridLib.iGrid ww = iGrid1;
            if (tabControl1.SelectedIndex == 0) // 주간 일정
            {
                if (tabControl_0.SelectedIndex == 1)
                {
                    ww = iGrid1c;
                }
                else if (tabControl_0.SelectedIndex == 2)
                {
                    // This grid is read by selected cell, not by row, so its sno comes from the
                    // cell's AuxValue.
                    ww = iGrid1c2;
                    isgigan_click = true;
                }
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                ww = iGrid_reply;
            }
            else if (tabControl1.SelectedTab.Text == "검색")
            {
                ww = iGrid_search;
            }


            string sno = "";
            if (isgigan_click)
            {
                if (ww.SelectedCells.Count == 0)
                    return;
                sno = ww.SelectedCells[0].AuxValue.ToString();
            }
            else
            {
                // Row-based grids take the sno from column "c8" of the first selected row, and
                // that row index is also stored in igrid_clicked_rowidx.
                if (ww.SelectedRows.Count == 0) 
                    return;

                int rowidx = ww.SelectedRows[0].Index;
                igrid_clicked_rowidx = rowidx;
                if (igrid_clicked_rowidx == -1) return;
                sno = ww.Cells[igrid_clicked_rowidx, "c8"].Value.ToString();
            }



            // The empty catch swallows every exception from the lookup, the copy or edit, and the
            // refresh.
            try
            {
                // An empty result from get_ww_nae_from_sno ends the action with nothing changed.
                string whn = get_ww_nae_from_sno(sno);
                if (whn != "")
                {
                    string success = "";
                    if (copy)
                    {
                        success = copy_iljung(whn);
                    }
                    else
                    {
                        success = edit_iljung(whn);
                    }
                    // An empty result means nothing was done. Any other result refreshes the list,
                    // and "0" also broadcasts udp_head2 + "0" over UDP.
                    if (success != "")
                    {
                        refresh_iljung();
                        if (success == "0")
                        {
                            send_to_brodecast_udp_asc(udp_head2 + "0");
                        }
                    }
                }
            }
            catch { }
        }

        private void button_weather_Click(object sender, EventArgs e)
        {
            // The address is read from setm.ini only once. jj_weather "1" uses key da and any
            // other value uses key na, and later clicks reuse the cached value even if jj_weather
            // changes.
            if (weather_uu == "")
            {
                if (jj_weather == "1")   // 낮정보
                {
                    weather_uu = inicls.IniControl.getIni(".\\setm.ini", "weather", "da");
                }
                else
                {
                    weather_uu = inicls.IniControl.getIni(".\\setm.ini", "weather", "na");
                }
            }
            // Process.Start hands the string to the shell, which opens it with the program
            // registered for it.
            System.Diagnostics.Process.Start(weather_uu);
        }



            #region
            // ical 파일로 변환하여 외부로 뽑아내기...
        private void button_save_ical_Click(object sender, EventArgs e)
        {
            save_icalfile();
        }

        /// <summary>
        /// Passes the user's sno, group, name and grade to pop_ical_maker. Only an OK result reads
        /// back Ee_jj and the Ee_nae event list.
        /// </summary>
        public void save_icalfile()
        {
            pop_ical_maker fFrm = new pop_ical_maker();
            fFrm.Ee_haksno = aa_hak_sno;
            fFrm.Ee_group_user = gg_group_user;
            fFrm.Ee_name = aa_name;
            fFrm.Aa_hakyun = aa_hakyun;
            if (fFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string jj = fFrm.Ee_jj;   // 종일이면 "0"
                System.Collections.Generic.List<string> rsarr = fFrm.Ee_nae;
                if (rsarr.Count > 0)
                {
                    // The file is written under bin before the folder dialog opens. Cancelling
                    // that dialog leaves the written file in bin.
                    string outpath = make_ical_file(rsarr, jj);

                    if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string outpath2 = folderBrowserDialog1.SelectedPath;
                        // The copy overwrites any existing file with the same name in the chosen
                        // folder.
                        File.Copy(outpath, outpath2 + "\\스쿨마스터일정.ics", true);
                        string outxt = outpath2 + "\\스쿨마스터일정.ics 파일로 저장을 했습니다.";

                        // Shows the saved path with three buttons.
                        kjuclass.Form1 infrm = new kjuclass.Form1(2, true, outxt, "확인", "폴더열기", "취소",
                                                               kjuclass.Form1.poptext_aligion.left) { kju_margin_x = 20, kju_image_view = true, kju_image_size = new System.Drawing.Size(40, 40), kju_image = kjuclass.Form1.image_selection.key,
                            kju_Parent_location = Location,
                            kju_Parent_size = Size,
                            kju_X_move = -10
                        };

                        DialogResult drst = infrm.ShowDialog();
                        // Only a DialogResult.No result opens the chosen folder through
                        // Process.Start.
                        if (drst == System.Windows.Forms.DialogResult.No)
                        {
                            System.Diagnostics.Process.Start(outpath2);
                        }

                        infrm.Dispose();

                    }
                }
                else
                {
                    show_popup_message("조건에 해당하는 일정이 없습니다.", kjuclass.Form1.image_selection.infomation);
                }

            }
        }

        /// <summary>
        /// Each entry in nae is split on the レ character into start date, end date, summary and
        /// description. Entries with fewer than four fields are skipped.
        /// </summary>
        private string make_ical_file(System.Collections.Generic.List<string> nae, string jj)
        {
            DateTime now007 = DateTime.Now;
            // The name uses day, hour, minute, second and millisecond without padding or month,
            // for example "bin\\5_9_3_7_12.ics". The path is relative to the current directory, so
            // a bin folder must exist there.
            string outname = "bin\\" + now007.Day.ToString() + "_" + now007.Hour.ToString() + "_" + now007.Minute.ToString()
                + "_" + now007.Second.ToString() + "_" + now007.Millisecond.ToString() + ".ics";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("BEGIN:VCALENDAR");
            sb.AppendLine("PRODID:-//Example Soft//Schoommaster Calendar 1.0//KO");
            sb.AppendLine("VERSION:2.0");
            foreach (string ww in nae)
            {
                string[] ww1 = ww.Split('レ');
                if (ww1.Length >= 4)
                {
                    sb.AppendLine("BEGIN:VEVENT");
                    // jj "0" writes an all-day event whose DTSTART and DTEND both use ww1[1];
                    // ww1[0] is not read in this case.
                    if (jj == "0")
                    {
                        sb.AppendLine("DTSTART;VALUE=DATE:" + ww1[1]);
                        sb.AppendLine("DTEND;VALUE=DATE:" + ww1[1]);
                    }
                    else
                    {
                        // Otherwise fixed UTC times are appended to the dates. For example, start
                        // "20160302" gives "20160302T230000Z", and end "20160303" gives
                        // "20160303T000000Z".
                        sb.AppendLine("DTSTART:" + ww1[0] + "T230000Z");
                        sb.AppendLine("DTEND:" + ww1[1] + "T000000Z");
                    }
                    // An empty summary or description leaves its property out of the event.
                    if (ww1[2] != "")
                    {
                        sb.AppendLine("SUMMARY:" + ww1[2]);
                    }
                    if (ww1[3] != "")
                    {
                        sb.AppendLine("DESCRIPTION:" + ww1[3]);
                    }
                    sb.AppendLine("END:VEVENT");
                }
            }
            sb.AppendLine("END:VCALENDAR");
            // Encoding.UTF8 makes the StreamWriter write a byte order mark before the text.
            writefile(sb.ToString(), outname, System.Text.Encoding.UTF8);
            return outname;
        }

        /// <summary>
        /// append is false, so an existing file is replaced. The using block closes the file even
        /// if Write throws.
        /// </summary>
        private void writefile(string nae, string filename_withpath, System.Text.Encoding enc)
        {
            using (System.IO.StreamWriter p = new StreamWriter(filename_withpath, false, enc))
            {
                p.Write(nae);
            }
        }
            #endregion
            // ical 파일로 변환하여 외부로 뽑아내기...
        #endregion



        // =====================================================================
        // 교과전담 시간표 얻어오고 뿌려주기
        private void load_cmbo_tb_mmdd()
        {
            // The period list is built only once per form. A second call finds tb_tweekt_list
            // already filled and returns at once.
            if (tb_tweekt_list.Count > 0)
            {
                return;
            }

            // tb_gv_stok stays false while the lists and combo box are filled, and is set true
            // only at the end.
            tb_gv_stok = false;

            // tb_jundam is only ever set to true here; it is not reset when the name lacks "(전담)".
            if (aa_name.Contains("(전담)"))
            {
                tb_jundam = true;
            }
            tb_name = get_tb_name();
            DateTime nn = DateTime.Now;
            // Today's year is followed by conv_2num of the month and the day. This is compared
            // against period dates built the same way by fix_mmdd_num and fix_mmdd_num2.
            int day = int.Parse(nn.Year.ToString() + conv_2num(nn.Month.ToString()) + conv_2num(nn.Day.ToString()));

            bool is_flag = false;
            // Keys week1 to week7 of section ayear in inis.ini each hold '_'-separated periods.
            for (int i = 1; i < 8; i++)
            {
                string[] ww = inicls.IniControl.getIni(".\\inis.ini", "ayear", "week" + i.ToString()).Split('_');
                foreach (string k in ww)
                {
                    if (k != "")
                    {
                        // Each period gets a year prefix from tb_fix_ymd. An empty list is added
                        // to tw_tb_db_list alongside it, so the two lists share indexes.
                        string k2 = tb_fix_ymd(k);
                        tb_tweekt_list.Add(k2);
                        tw_tb_db_list.Add(new System.Collections.Generic.List<string>());

                        // Until the first period that starts on or after today, a period is
                        // offered only if it ends on or after today. After that, every later
                        // period is offered. The combo box therefore starts with the current
                        // period.
                        if (! is_flag)
                        {
                            if (fix_mmdd_num(k2.Split('~')[0]) >= day)
                            {
                                is_flag = true;
                                comboBox_tb_gigan.Items.Add(k2);
                            }
                            else if (fix_mmdd_num2(k2) >= day)  // 오늘 기준으로 넓게 표시하도록...
                            {
                                comboBox_tb_gigan.Items.Add(k2);
                            }
                        }
                        else
                        {
                            comboBox_tb_gigan.Items.Add(k2);
                        }
                        
                    }
                }
            }
            // The first offered period is selected. When none qualifies, nothing is selected.
            if (comboBox_tb_gigan.Items.Count > 0)
            {
                comboBox_tb_gigan.SelectedIndex = 0;
            }
            tb_gv_stok = true;
        }

        // 이름을 얻어옴..
        private string get_tb_name()
        {
            // The name is split at '('. For a name of the form "X(3-2 담임)", the text before '-' is
            // "3", so "3-2 담임" is returned. Other forms return aa_name whole.
            string[] ww = aa_name.Split('(');
            if (ww.Length == 2)   //  [ 이름,  3-2 담임) ]
            {
                string name = ww[1];
                string nameoc = name.Split('-')[0];
                if (nameoc == "1" || nameoc == "2" || nameoc == "3" || nameoc == "4" || nameoc == "5" || nameoc == "6")
                {
                    return name.TrimEnd(')');
                }
                return aa_name;
            }
            return aa_name;
        }

        // 중요:   출력 양식 4
        private int fix_mmdd_num(string ymd)
        {
            // Takes text like "2017년 3.2" and joins the year with conv_2num of month and day. A
            // missing '년' or '.' makes the indexing throw.
            string[] kk = ymd.Split('년');
            string[] dd = kk[1].Trim().Split('.');

            return int.Parse(kk[0] + conv_2num(dd[0]) + conv_2num(dd[1]));
        }

        /// <summary>
        /// Reads the end of a period like "2017년 3.2~3.8" (here 3.8) under the year before '년'.
        /// </summary>
        private int fix_mmdd_num2(string ymd)
        {
            try
            {
                string[] kk = ymd.Split('년');
                string[] dd = kk[1].Trim().Split('~')[1].Split('.');

                return int.Parse(kk[0] + conv_2num(dd[0]) + conv_2num(dd[1]));
            }
            catch
            {
                // Any failure falls back to 2.28 under the same year.
                string[] kk = ymd.Split('년');
                return int.Parse(kk[0] + conv_2num("2") + conv_2num("28"));
            }
        }

        // 중요:   출력 양식 4
        // 03.02   ->> 2017 년 3.2 내림....
        private string tb_fix_ymd(string md)
        {
            // Only a month text of exactly "1" or "2" takes gg_hakyundo2; every other month takes
            // gg_hakyundo. The result looks like gg_hakyundo + "년 " + md.
            string mm = md.Split('.')[0];
            if (mm == "1" || mm == "2")  // 1월 또는 2월
            {
                return gg_hakyundo2 + "년 " + md;
            }
            else
            {
                return gg_hakyundo + "년 " + md;
            }
        }

        // --> gv_stok 가 true 인 경우만 실행함. 그러므로 if 문으로 true/false 판단 안해도 됨.
        private void refresh_tb(bool load_gg)
        {
            // load_gg true also clears tb_load_gg_nae. tb_db_load is always cleared before
            // load_data_auto and send_myviewfrm run.
            if (load_gg)
                tb_load_gg_nae = false;
            tb_db_load = false;

            load_data_auto();
            send_myviewfrm();
        }

        private void load_tb_gd()
        {
            // The period combo box has to be filled, which happens once only, before ad_gv_tb
            // runs.
            load_cmbo_tb_mmdd();
            ad_gv_tb();
        }
    }
}
