/*
 * Builds the annual timetable document for one class and one semester. It loads an HML template,
 * fills its header placeholders, and then inserts one rendered block per week in place of a single
 * marker. h_year_table_t_making gets the per-semester week lists and looks up the reference period
 * st2 in time_table. It builds the hour summary with get_hakgi_subjsisu and calls set_dtimenae_t
 * once per week. set_dtimenae_t reads the week's year_table rows on the side of st2 that the
 * semester selects and passes each cell through fix_ysubj to merge or filter subject names. Both
 * connections must already be open when the entry method is called.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.smhamsu;
using dravalio.web_hamsu;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 연간시간표 작성
        /// </summary>
        private StringBuilder h_year_table_t_making(string hdb, string syear, string hakgi, string subj_only, string mmbanname, OleDbConnection Conn_smmd, OleDbConnection Conn_y)
        {
            StringBuilder sb = new StringBuilder();
            // The template loaded from hdb + "ttt" is the document skeleton, and every later
            // replacement in this method is applied to this builder.
            sb.Append(get_fromfile(hdb + "ttt"));

            string dtime_table = "";
            if (syear == "") syear = IniControl.getIni(".\\usd.ini", "login", "ayear");
            Cursor.Current = Cursors.WaitCursor;

            // hakgi must be an integer string, because int.Parse throws a FormatException on
            // anything else before any database work starts.
            int hak = int.Parse(hakgi);

            g_siilsu_get.Form1 tap = new g_siilsu_get.Form1(1);
            if (mmbanname == "") mmbanname = IniControl.getIni(".\\usd.ini", "login", "aban");

            // gg selects the semester slot in the arrays returned below: "2" selects index 1, and
            // any other value, including "0" and "1", selects index 0.
            int gg = 0;
            if (hakgi == "2") gg = 1;

            List<string>[] weektarr;
            List<string>[] weekarr;
            List<string>[] giganarr;
            List<string>[] monweekgiganarr;
            tap.month_week_gigan_per_hakgi(out weektarr, out weekarr, out giganarr, out monweekgiganarr, Conn_smmd);

            // The week loop below indexes these three lists with the same i. Unequal counts would
            // misalign labels or throw out of range, so the method stops here and returns the
            // template without any replacements.
            if (monweekgiganarr[gg].Count != weekarr[gg].Count || monweekgiganarr[gg].Count != giganarr[gg].Count)
            {
                show_popup_message("주별 데이터 수가 일치하지 않아서 연간시간표 한글 편환 작업을 진행할 수가 없습니다.", kjuclass.Form1.image_selection.느낌표);
                return sb;
            }

            string st2 = "";

            //기준차시찾기
            OleDbCommand Cmd = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn_y);
            OleDbDataReader reader = Cmd.ExecuteReader();
            while (reader.Read())
            {
                st2 = reader[0].ToString();
                break;
            }
            reader.Close();

            // Without a reference period neither semester can be selected, so the template is
            // returned without any replacements.
            if (st2 == "") return sb;

            //진도표 맨아래 이수단위 적기
            string dt = get_hakgi_subjsisu(syear, st2, hakgi, Conn_y);

            List<string> dime_table_name = new List<string>();
            List<string> dime_table_name_string = new List<string>();

            // dime_table_name and dime_table_name_string are parallel lists: the placeholder at
            // index i is replaced by the value at index i, so both lists must keep the same order.
            dime_table_name.Add("20○○학년도");
            dime_table_name.Add("○학기");
            dime_table_name.Add("○학년");
            dime_table_name.Add("○반");
            dime_table_name.Add("◈ 총계");

            dime_table_name_string.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            // Semester "0" leaves the semester label blank.
            if (hakgi == "0")
                dime_table_name_string.Add("");
            else
                dime_table_name_string.Add(hakgi + "학기");
            dime_table_name_string.Add(syear + "학년");
            dime_table_name_string.Add(mmbanname + "반");
            dime_table_name_string.Add(dt);

            // This markup closes the current HML paragraph and opens a new one with ParaShape 7
            // and CharShape 5. Each "\r" in a header value therefore becomes a paragraph break, so
            // a two-line summary becomes two paragraphs.
            string gggggt = @"</CHAR></TEXT></P><P ParaShape=""7"" Style=""0""><TEXT CharShape=""5""><CHAR>";
            for (int i = 0; i < dime_table_name.Count; i++)
            {
                // Each value goes through get_text first, and only then is each "\r" replaced with
                // the paragraph markup.
                sb.Replace(dime_table_name[i], get_text(dime_table_name_string[i]).Replace("\r", gggggt));
            }

            //기준차시에 일과시간이 표시되는지 세팅
            bool ee1 = false;

            // A difftime flag of "1" passes true to set_dtimenae_t, which then gives cells with
            // code 5 a different colour id.
            if (IniControl.getIni(".\\printhml.ini", "set", "difftime") == "1")
            {
                ee1 = true;
            }

            bool ee2 = false;
            // A chang flag of "1" makes fix_ysubj merge the activity subject codes into "창".
            if (IniControl.getIni(".\\printhml.ini", "set", "chang") == "1")
            {
                ee2 = true;
            }
            // The week fragments are concatenated in list order, so the document's weeks follow
            // the order returned by month_week_gigan_per_hakgi.
            for (int i = 0; i < monweekgiganarr[gg].Count; i++)
            {
                dtime_table += set_dtimenae_t(hdb, monweekgiganarr[gg][i], weekarr[gg][i], giganarr[gg][i], hakgi, st2, subj_only, ee1, ee2, Conn_y, Conn_smmd);
            }

            Cursor.Current = Cursors.Default;

            // "の" is the single slot for all week blocks. It is filled last, so the header
            // replacements above never touch text inside the week fragments.
            return sb.Replace("の", dtime_table);
        }

        /// <summary>
        /// 연간시간표 둘중 하나 내용을 가져옴
        /// </summary>
        /// <param name="hdb">문서 스타일</param>
        /// <param name="weekt">n월n주 표시</param>
        /// <param name="week">n주표시</param>
        /// <param name="gigan">월요일~금요일 표시</param>
        /// <param name="hakgi">1,2</param>
        /// <param name="st2">기준차시</param>
        /// <param name="subj_only">빈 문자열이면 전부</param>
        /// <param name="difftime">기준차시 구분여부</param>
        /// <param name="chang">창의적체험활동 과목을 창으로 합칠지 여부</param>
        /// <param name="Conn_y">year데이터베이스</param>
        /// <param name="Conn_smmd">sm_md데이터베이스</param>
        private string set_dtimenae_t(string hdb, string weekt, string week, string gigan, string hakgi, string st2, string subj_only, bool difftime, bool chang, OleDbConnection Conn_y, OleDbConnection Conn_smmd)
        {
            // Each of the six day arrays holds periods 0 to 9 for one weekday, with Monday at
            // index 0 and Saturday at index 5 following yuil_index_mon. An achasi of 10 or more
            // would throw IndexOutOfRangeException when its cell is written.
            string[] mon = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] thu = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] wed = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] thur = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] fri = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] sat = new string[] { "", "", "", "", "", "", "", "", "", "" };

            // day_sicha stores each cell's ailsu code, and the parallel day_i stores the text to
            // display.
            string[][] day_sicha = new string[][] { mon, thu, wed, thur, fri, sat };

            string[] mon_i = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] thu_i = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] wed_i = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] thur_i = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] fri_i = new string[] { "", "", "", "", "", "", "", "", "", "" };
            string[] sat_i = new string[] { "", "", "", "", "", "", "", "", "", "" };

            string[][] day_i = new string[][] { mon_i, thu_i, wed_i, thur_i, fri_i, sat_i };

            string[] ayday = new string[] { "", "", "", "", "", "", "" };

            bool ee_state = false;

            // siu tracks the highest period number seen on rows with codes 1, 4 or 5 that have a
            // subject, and it starts at 5. For example, a maximum achasi of 7 gives siu 7, then 8
            // after the increment below.
            int siu = 5;
            // Semester 1 rows are those with ano below st2, and semester 2 rows are those at or
            // above it; any other hakgi uses the semester 1 filter. st2 is concatenated into the
            // SQL text, so it must be numeric text, while the week label goes in as a parameter.
            string moimoimocho = "select asubj, ailsu, achasi, aday, adate From year_table Where ano < " + st2 + " and aweekt = ?" + " order by ano";
            if (hakgi == "2") moimoimocho = "select asubj, ailsu, achasi, aday, adate From year_table Where ano >= " + st2 + " and aweekt = ?" + " order by ano";

            OleDbCommand Cmd = new OleDbCommand(moimoimocho, Conn_y);
            Cmd.Parameters.AddWithValue("?", weekt ?? "");
            OleDbDataReader reader = Cmd.ExecuteReader();
            while (reader.Read())
            {
                string ilsu = reader[1].ToString();
                int sicha_number = yuil_index_mon(reader[3].ToString());
                // achasi must parse as an integer, because it becomes the period index.
                int rrrr = int.Parse(reader[2].ToString());
                string quack = reader[0].ToString();
                // Only rows with codes 1, 4 or 5 and a non-empty subject widen the row count. A
                // Saturday row among them sets ee_state, which adds the Saturday column and
                // selects the "t" template.
                if (ilsu == "1" || ilsu == "4" || ilsu == "5")
                {
                    if (quack != "")
                    {
                        if (rrrr > siu)
                        {
                            siu = rrrr;
                        }

                        if (sicha_number == 5)
                        {
                            ee_state = true;
                        }
                    }
                }
                else if (ayday[sicha_number] == "")
                {
                    ayday[sicha_number] = get_hgtname(reader[4].ToString(), Conn_smmd);
                }
                // The guard keeps the day index below 6; rows for a later day index are not stored
                // in the grid.
                if (sicha_number < day_i.Length)
                {
                    day_i[sicha_number][rrrr] = fix_ysubj(reader[0].ToString(), chang, subj_only, ilsu);
                    day_sicha[sicha_number][rrrr] = ilsu;
                }
            }
            reader.Close();

            // The increment turns the highest period index into a row count, so the loops below
            // run from 0 to siu - 1.
            siu++;

            // The template is chosen by row count and Saturday flag. For example, 8 rows with
            // Saturday classes load hdb + "8t".
            string dfile1 = hdb + siu.ToString();
            if (ee_state) dfile1 = dfile1 + "t";

            StringBuilder sb = new StringBuilder();

            sb.Append(get_fromfile(dfile1));

            // "レ" is replaced with the week number followed by the date range in parentheses.
            sb.Replace("レ", week + "주" + " (" + gigan + ")");

            string[] daylist = { "월", "화", "수", "목", "금" };
            if (ee_state) daylist = new string[] { "월", "화", "수", "목", "금", "토" };

            // Each day has its own marker character, and a cell token is that marker followed by
            // the period digit. For example, Tuesday period 3 is "げ3". The period index never
            // exceeds 9, so tokens stay unambiguous.
            string[] daydab = { "け", "げ", "せ", "ぜ", "て", "で" };

            for (int i = 0; i < daylist.Length; i++)
            {
                string s1 = day_sicha[i][0];
                // When period 0 of a day has code 1, 5, 4 or 11, every cell of that day shows its
                // subject text.
                if (s1 == "1" || s1 == "5" || s1 == "4" || s1 == "11")
                {
                    for (int ii = 0; ii < siu; ii++)
                    {
                        sb.Replace(daydab[i] + ii.ToString(), day_i[i][ii]);

                        s1 = day_sicha[i][ii];
                    }
                }
                else
                {
                    // Otherwise a cell is blanked while the code of the last non-empty cell (or of
                    // period 0) is 9 or 19, and s1 only advances on cells that have text. For
                    // example, with codes 9 (text), empty, then 1 (text), periods 0 to 2 are all
                    // blanked, because the new code takes effect only after the cell where it
                    // appears.
                    for (int ii = 0; ii < siu; ii++)
                    {
                        if (s1 == "9" || s1 == "19")
                        {
                            sb.Replace(daydab[i] + ii.ToString(), "");
                        }
                        else
                        {
                            sb.Replace(daydab[i] + ii.ToString(), day_i[i][ii]);
                        }

                        if (day_i[i][ii] != "")
                        {
                            s1 = day_sicha[i][ii];
                        }
                    }
                }
            }

            // rrr numbers the cells row by row, period first and day second. With five days,
            // Wednesday period 1 is 1*5+2 = 7, which conv_2num turns into the suffix of the "コ"
            // and "よ" tokens.
            int rrr = 0;
            for (int i = 0; i < siu; i++)
            {
                for (int ii = 0; ii < daylist.Length; ii++)
                {
                    string bbb = conv_2num(rrr);
                    rrr++;
                    string sciha = day_sicha[ii][i];
                    string colori = "2";
                    string highlighti = "9";
                    // Codes 1, 5 and 11 get colour 2 and highlight 9. Code 4 gets colour 11 and
                    // highlight 12. Code 5 gets colour 12 when difftime is set. Code 6 gets 11 for
                    // both, and any other code, including an empty cell, gets 10 for both.
                    if (sciha == "1" || sciha == "5" || sciha == "4" || sciha == "11")
                    {
                        if (sciha == "4")
                        {
                            highlighti = "12";
                            colori = "11";
                        }
                        if (difftime && sciha == "5")
                        {
                            colori = "12";
                        }
                    }
                    else if (sciha == "6")
                    {
                        highlighti = "11";
                        colori = "11";
                    }
                    else
                    {
                        colori = "10";
                        highlighti = "10";
                    }

                    sb.Replace("コ" + bbb, colori);
                    sb.Replace("よ" + bbb, highlighti);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// i.수업명(몇시간)과 ii.수업명(몇시간) 형식으로 표현한다.
        /// </summary>
        private string get_hakgi_subjsisu(string syear, string st2, string hakgi, OleDbConnection Conn_y)
        {
            // Builds a semester line of the form "◈N학기: X시간 ▶" followed by name(count) entries.
            // For any hakgi except "1", it appends a whole-year total line after "\r".
            bool ee_2of1 = false;
            bool ee_2of2 = false;

            #region 해당 학년 2가 되는 과목이 있는지 체크
            // Elements 0 and 1 of the returned array decide whether "A", "B" or both are appended
            // after "진로" in the subject list.
            int[] siwana = new g_siilsu_get.Form1(1).year_hakja_sisu(syear, Conn_y);
            if (siwana[0] > 0) ee_2of1 = true;
            if (siwana[1] > 0) ee_2of2 = true;
            #endregion

            // The ini value is a comma-separated subject list, and the first character of each
            // entry is the code matched against asubj. Entries must therefore be non-empty,
            // because sss[0] is read.
            string subv = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear);

            // Grades 1 to 4 expand "창체" into 자율, 동아리 and 진로, and every other grade also adds 봉사.
            // Replace expands every occurrence.
            if (syear == "1" || syear == "2" || syear == "3" || syear == "4")
            {
                subv = subv.Replace("창체", "창체,자율,동아리,진로");
            }
            else
            {
                subv = subv.Replace("창체", "창체,자율,동아리,봉사,진로");
            }

            if (ee_2of1 == true && ee_2of2 == true)
            {
                subv = subv.Replace("진로", "진로,A,B");
            }
            else if (ee_2of1 == true)
            {
                subv = subv.Replace("진로", "진로,A");
            }
            else if (ee_2of2 == true)
            {
                subv = subv.Replace("진로", "진로,B");
            }

            // This uses the same st2 split as set_dtimenae_t, so the counts match the rows shown
            // in the weekly grid.
            string hday_sql = " and ano < " + st2;
            if (hakgi == "2") hday_sql = " and ano >= " + st2;

            int hak_i = 0;
            string[] subji = subv.Split(new char[] { ',' });
            string yss = "";
            foreach (string sss in subji)
            {
                string att = sss[0].ToString();
                // Only rows with codes 1, 4 or 5 are counted. The "창" entry counts all five
                // activity codes together.
                string sql = "Select count(ano) From year_table Where asubj = ? and ailsu in ('1', '4', '5')" + hday_sql;
                if (att == "창")
                {
                    sql = "Select count(ano) From year_table Where asubj in ('창', '자', '동', '봉', '진') and ailsu in ('1', '4', '5')" + hday_sql;
                }

                OleDbCommand cmd = new OleDbCommand(sql, Conn_y);
                if (att != "창") cmd.Parameters.AddWithValue("?", att);
                int count = (int)cmd.ExecuteScalar();
                yss += sss + "(" + count.ToString() + ") ";
                // The 자, 동, 봉 and 진 counts are already inside the combined 창 count, so they are
                // listed but not added to the total. For example, 국(34) 수(30) 창(10) 자(4) 동(6)
                // gives 74.
                if (att != "자" && att != "동" && att != "봉" && att != "진")
                {
                    hak_i += count;
                }
            }
            string rrr = "◈" + hakgi + "학기: " + hak_i.ToString() + "시간 ▶" + yss.TrimEnd();
            // Only semester "1" returns the semester line alone.
            if (hakgi == "1") return rrr;

            int total_i = 0;

            string gretay = "";
            foreach (string sss in subji)
            {
                string onesubj = sss[0].ToString();
                // The total line counts each subject over the whole year_table without the st2
                // filter, using the same rule that excludes the activity codes from the sum.
                string sql = "Select count(ano) From year_table Where asubj = ? and ailsu in ('1', '4', '5')";
                if (onesubj == "창")
                {
                    sql = "Select count(ano) From year_table Where asubj in ('창', '자', '동', '봉', '진') and ailsu in ('1', '4', '5')";
                }
                OleDbCommand cmd = new OleDbCommand(sql, Conn_y);
                if (onesubj != "창") cmd.Parameters.AddWithValue("?", onesubj);
                int count = (int)cmd.ExecuteScalar();
                gretay += sss + "(" + count.ToString() + ") ";
                if (onesubj != "자" && onesubj != "동" && onesubj != "봉" && onesubj != "진")
                {
                    total_i += count;
                }
            }

            string okok = "◈총계: " + total_i.ToString() + "시간 ▶" + gretay.TrimEnd();

            return rrr + "\r" + okok;
        }

        /// <summary>
        /// 창의적체험학습 전체 학년 통합으로 그리고 수업명 보여주기만 체크표시 해주는 함수
        /// </summary>
        private string fix_ysubj(string sub, bool chang, string subjonly, string ilsu)
        {
            // An empty subject always stays empty, so cells without data render blank.
            if (sub == "") return "";

            // With chang set, 자, 동, 봉, 진 and 안 all display as "창".
            if (chang == true)
            {
                if (sub == "자" || sub == "동" || sub == "봉" || sub == "진" || sub == "안")
                {
                    sub = "창";
                }
            }

            // An empty subjonly keeps every subject. Subjonly "5" keeps only cells whose code is 5
            // or 4, whatever the subject.
            if (subjonly != "")
            {
                if (subjonly == "5")
                {
                    if (ilsu == "5" || ilsu == "4") return sub;
                    return "";
                }
                // For any other filter, a subject must equal it, except that filter "창" also keeps
                // the five activity codes and filter "통" also keeps 바, 슬 and 즐; everything else is
                // blanked.
                if(subjonly != sub)
                {
                    if(subjonly == "창")
                    {
                        if(sub == "자" || sub == "동" || sub == "봉" || sub == "진" || sub == "안")
                        {
                            return sub;
                        }
                    }
                    else if(subjonly == "통")
                    {
                        if (sub == "바" || sub == "슬" || sub == "즐") return sub;
                    }
                    return "";
                }
            }

            return sub;
        }
    }
}
