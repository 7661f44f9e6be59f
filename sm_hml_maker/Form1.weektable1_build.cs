/*
 * Builds one weekly timetable document for a grade and class. It reads the week's calendar rows,
 * per-period lesson records and box texts through three OleDb connections and several INI files,
 * joins them into strings marked with も, ヲ and レ, and passes them to hml_maker_weektable1,
 * returning the file name it used. Data moves in stages: first a date and day-type code per
 * weekday from year_table, then per-period subject, content and page lists kept in parallel arrays
 * indexed by day, then note overrides from binn and padding to a common period count, and finally
 * one pass that emits three table rows per period with matching merge, color and style rows.
 * Optional box sections append keyed entries to boxItems and one character each to boxFlags, and
 * those flags later decide which box heights are taken off the table height. The fields weekc,
 * st2num1 and summer_bang_last_anow are read and written here, and the last two keep their loaded
 * values across calls.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns fn, the name handed to hml_maker_weektable1, or an empty string when sm_md.mdb
        /// is not found under dbpath. dbpath is joined directly to file names, so it needs its
        /// trailing separator: "db\\" gives "db\\sm_md.mdb" while "db" gives "dbsm_md.mdb". Conny
        /// serves year_table, time_table, binn and junbimul, Connsj serves the lesson tables, and
        /// Connsmmd serves the day-name and event lookups. yangsicmy makes the weekset, fontset and
        /// fontsize keys come from .\weektable.ini instead of the dbpath copy.
        /// </summary>
        public string h_weektable1(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            // Each of these outer lists receives exactly one inner list near the end, so the maker
            // gets a single page. extraSets and heightAmount are passed on without being filled.
            var tableSets = new List<List<string>>();
            var infoSets = new List<List<string>>();
            var boxSets = new List<List<string>>();
            var timeSets = new List<List<string>>();
            var colorSets = new List<List<string>>();
            var mergeSets = new List<List<string>>();
            var extraSets = new List<List<string>>();
            var fontSettings = new List<string>();
            var parallelTbody = new List<int>();
            var boxCounts = new List<int>();
            var tableRows = new List<string>();
            var infoItems = new List<string>();
            var boxItems = new List<string>();
            var colorRows = new List<string>();
            var mergeRows = new List<string>();
            var styleRows = new List<string>();
            var timeRows = new List<string>();
            var heightAmount = new List<int>();
            // weekc is the marker written between the unit line and the lesson text when unit view
            // is on. The "error" result of getIni falls back to ☞.
            weekc = IniControl.getIni(".\\weektable.ini", "weektable", "dgiho");
            if (weekc == "error")
            {
                weekc = "☞";
            }
            // These collect cell keys made of the day index followed by the period index, so day
            // 2, period 3 gives "23". The row pass looks them up to pick a color code.
            var jujaeCells = new List<string>();
            var jundamCells = new List<string>();
            var hangsaCells = new List<string>();
            // When the file is missing, nothing is queried and the wait cursor is never set.
            if (!File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }
            Cursor.Current = Cursors.WaitCursor;
            // This instance is used as a helper. Its banghak2st1, hangsa_jujaeyonghap_setting and
            // suh_nae methods are called here, and it is handed to set_sisu_table_hml.
            var siilsuForm = new g_siilsu_get.Form1(1);
            int.Parse(weekt);
            // st2num1 uses -1 to mean not loaded, so the lookup runs only for term 2 and only
            // while the field still holds -1.
            if (hakgi == "2" && st2num1 == -1)
            {
                st2num1 = siilsuForm.banghak2st1(Connsmmd);
            }
            // time_table must hold a row for u1 '2', because the result of Read is not checked
            // before column 0 is read. The st2 value feeds the ano filter and the summer cache
            // below.
            string strSQL = "Select st2 From time_table Where u1 = '2'";
            var oleDbCommand = new OleDbCommand(strSQL, Conny);
            OleDbDataReader oleDbDataReader = oleDbCommand.ExecuteReader();
            oleDbDataReader.Read();
            string term2Start = oleDbDataReader[0].ToString();
            oleDbDataReader.Close();
            // term1Start is only passed on to get_week_hangsa for the event box.
            strSQL = "Select st2 From time_table Where u1 = '1'";
            oleDbCommand = new OleDbCommand(strSQL, Conny);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            oleDbDataReader.Read();
            string term1Start = oleDbDataReader[0].ToString();
            oleDbDataReader.Close();
            // A value of 0 means the cache is not loaded yet. The loop takes only the first row
            // and breaks. When that ano has no row, the field stays 0 and the query runs again on
            // the next call.
            if (summer_bang_last_anow == 0 && term2Start != "")
            {
                // For term2Start "120" this looks up ano 119 and stores that row's anow. Vacation
                // days with a larger anow are later labelled 겨울방학.
                int lastAno = int.Parse(term2Start) - 1;
                strSQL = "Select anow From year_table Where ano = " + lastAno;
                oleDbCommand = new OleDbCommand(strSQL, Conny);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    summer_bang_last_anow = int.Parse(oleDbDataReader[0].ToString());
                    break;
                }
                oleDbDataReader.Close();
            }
            // An empty syear falls back to the ayear key of the dbpath usd.ini. syear then feeds
            // the title, the file name, the page helpers and the grade grouping.
            if (syear == "")
            {
                syear = IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "ayear");
            }
            // subjectOption "1" puts the ayoung value in parentheses before the lesson text for
            // the 통, 바, 슬 and 즐 tables.
            string subjectOption = IniControl.getIni(".\\smm.ini", "jugan", "bsj");
            bool isSixDays = false;
            // The length of days (5 or 6) bounds every per-day loop and the column count, while
            // the per-day arrays below always have six slots.
            string[] days = new string[]
            {
                "월",
                "화",
                "수",
                "목",
                "금"
            };
            if (IniControl.getIni(".\\weektable.ini", "weektable", "toyoil") == "6")
            {
                days = new string[]
                {
                    "월",
                    "화",
                    "수",
                    "목",
                    "금",
                    "토"
                };
                // isSixDays later selects template weektable1t and the 99-character wrap for the
                // junbi box.
                isSixDays = true;
            }
            else
            {
                // fix_gigan rewrites the period text only in the five-day case, so six-day weeks
                // keep gigan as passed.
                gigan = fix_gigan(gigan, weekt, Conny);
            }
            // Each list gets one entry per day in days order from the calendar loop: the date, the
            // anow and the day-type code.
            var anowList = new List<string>();
            var dateList = new List<string>();
            var ilsuList = new List<string>();
            bool hasDayOff = false;
            // These per-day lists are kept index-aligned. After the lesson loop, the ano, subject
            // and code lists have equal length per day, and content and page get exactly one entry
            // per period. The binn overrides and the padding extend all five lists together.
            List<string>[] anoByDay = new List<string>[]
            {
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>()
            };
            List<string>[] subjByDay = new List<string>[]
            {
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>()
            };
            List<string>[] ilsuByDay = new List<string>[]
            {
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>()
            };
            // Starting at 4 means the table always has at least four periods, even when no day has
            // that many lessons.
            int periodCount = 4;
            List<string>[] contentByDay = new List<string>[]
            {
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>()
            };
            List<string>[] pageByDay = new List<string>[]
            {
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>(),
                new List<string>()
            };
            // Each display switch comes from the jugan section of smm.ini and is on only when its
            // key reads "1".
            bool showUnit = false;
            // text holds the bigop value from sett.ini. "1" puts the stjun column before the unit
            // line, "2" puts it after, and any other value leaves it out.
            string text = "0";
            bool showMorning = false;
            bool showSpT = false;
            bool showJunbi = false;
            bool showBang = false;
            bool showGajung = false;
            bool showSuh = false;
            bool showJujae = false;
            bool showGuljae = false;
            bool showSisu = false;
            bool showHangsa = false;
            string sungchiMode = "";
            bool hangsaColor = false;
            var jundamSubjects = new List<string>();
            // Each read is wrapped, so a failing INI read only leaves the switch off. check5 and
            // viewsungchi are read without a wrapper.
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1")
                {
                    showSisu = true;
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check1") == "1")
                {
                    showGuljae = true;
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "jujaetong") == "1")
                {
                    showJujae = true;
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "jundam_color") == "1")
                {
                    // A list such as "국,,수," yields 국 and 수. A cell whose subject matches gets
                    // color code 27 unless a later rule overrides it.
                    string[] colorSubjects = IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(',');
                    foreach (string subject in colorSubjects)
                    {
                        if (subject != "")
                        {
                            jundamSubjects.Add(subject);
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "hangsa_color") == "1")
                {
                    hangsaColor = true;
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1")
                {
                    showSuh = true;
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1")
                {
                    showGajung = true;
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check8") == "1")
                {
                    showBang = true;
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check2") == "1")
                {
                    showJunbi = true;
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1")
                {
                    showSpT = true;
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "check7") == "1")
                {
                    showMorning = true;
                }
            }
            catch
            {
            }
            if (IniControl.getIni(".\\smm.ini", "jugan", "check5") == "1")
            {
                showUnit = true;
            }
            try
            {
                // A missing key ("error") resets the mode to "0".
                text = IniControl.getIni(".\\sett.ini", "set", "bigop");
                if (text == "error")
                {
                    text = "0";
                }
            }
            catch
            {
            }
            try
            {
                if (IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa") == "1")
                {
                    showHangsa = true;
                }
            }
            catch
            {
            }
            // sungchiMode is "1", or "2" when the sungchicode key in printhml.ini is also "1". The
            // value goes to get_sungchi_view, whose text is appended to each found lesson. An
            // empty mode turns the append off.
            if (IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
            {
                sungchiMode = "1";
                if (IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
                {
                    sungchiMode = "2";
                }
            }
            if (showJujae)
            {
                // This runs only when jujae coloring is on, and before any cell is examined.
                siilsuForm.hangsa_jujaeyonghap_setting(Connsj);
            }
            // Rows are split into terms by ano, using the first ano of term 2. Term 2 takes ano at
            // or above it and any other term takes ano below it. An empty term2Start applies no
            // term filter.
            string anoFilter = " and ano < " + term2Start;
            // With term2Start "120", hakgi "2" gives " and ano >= 120" and any other hakgi gives "
            // and ano < 120".
            if (hakgi == "2")
            {
                anoFilter = " and ano >= " + term2Start;
            }
            if (term2Start == "")
            {
                anoFilter = "";
            }
            // allDaysOff starts true and is cleared by any day whose first row has a code outside
            // the off list. Days with no row leave it untouched.
            bool allDaysOff = true;
            foreach (string day in days)
            {
                // Only the first row per day, in ano order, supplies that column's date, anow and
                // code.
                strSQL = string.Concat(new string[]
                {
                    "Select adate, ailsu, anow From year_table Where aweekt = '",
                    weekt,
                    "' and aday = '",
                    day,
                    "'",
                    anoFilter,
                    " order by ano"
                });
                oleDbCommand = new OleDbCommand(strSQL, Conny);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                if (oleDbDataReader.HasRows)
                {
                    oleDbDataReader.Read();
                    dateList.Add(oleDbDataReader[0].ToString());
                    anowList.Add(oleDbDataReader[2].ToString());
                    string ilsu = oleDbDataReader[1].ToString();
                    ilsuList.Add(ilsu);
                    // These eight codes set hasDayOff. The row pass handles 0, 3, 7, 31 and 50 one
                    // way, 6 another way, and 9 and 19 as vacations.
                    if (ilsu == "0" || ilsu == "3" || ilsu == "7" || ilsu == "31" || ilsu == "50" || ilsu == "6" || ilsu == "9" || ilsu == "19")
                    {
                        hasDayOff = true;
                    }
                    else
                    {
                        allDaysOff = false;
                    }
                }
                else
                {
                    // A day with no row still adds one entry to each list, keeping all three
                    // aligned with days: an empty date, an empty code and anow "0". When hasDayOff
                    // is set, an empty code is drawn as blank cells.
                    dateList.Add("");
                    ilsuList.Add("");
                    anowList.Add("0");
                }
                oleDbDataReader.Close();
            }
            // A date's lessons are its rows with code 1, 5, 4 or 11 in ano order, so the position
            // in the list is the period index.
            for (int dayIndex = 0; dayIndex < dateList.Count; dayIndex++)
            {
                strSQL = string.Concat(new string[]
                {
                    "Select anow, asubj, ailsu From year_table Where adate = '",
                    dateList[dayIndex],
                    "' and ailsu in ('1', '5', '4', '11')",
                    anoFilter,
                    " order by ano"
                });
                oleDbCommand = new OleDbCommand(strSQL, Conny);
                oleDbDataReader = oleDbCommand.ExecuteReader();
                while (oleDbDataReader.Read())
                {
                    string ilsu = oleDbDataReader[2].ToString();
                    string subj = oleDbDataReader[1].ToString();
                    anoByDay[dayIndex].Add(oleDbDataReader[0].ToString());
                    subjByDay[dayIndex].Add(subj);
                    ilsuByDay[dayIndex].Add(ilsu);
                }
                oleDbDataReader.Close();
                // Empty subjects are dropped from the end, stopping at the first non-empty one.
                // For example, 국, "", 수, "", "" becomes 국, "", 수. Inner blanks stay so period
                // positions don't shift.
                for (int period = subjByDay[dayIndex].Count - 1; period >= 0; period--)
                {
                    if (!(subjByDay[dayIndex][period] == ""))
                    {
                        break;
                    }
                    subjByDay[dayIndex].RemoveAt(period);
                    anoByDay[dayIndex].RemoveAt(period);
                    ilsuByDay[dayIndex].RemoveAt(period);
                }
            }
            // With yunchasifix on, lesson text is converted through get_yunchasi_conv using one
            // set loaded for all subjects of the week.
            bool fixYunchasi = false;
            if (IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                fixYunchasi = true;
            }
            List<string>[] yunchasiSet = null;
            if (fixYunchasi)
            {
                // Distinct fixsj_subj names are joined with commas and the last comma is trimmed,
                // so 국 and 수 give "국,수". Empty names are skipped.
                string subjectNames = "";
                var addedSubjects = new List<string>();
                for (int dayIndex = 0; dayIndex < subjByDay.Length; dayIndex++)
                {
                    foreach (string subj in subjByDay[dayIndex])
                    {
                        string fixedSubj = fixsj_subj(subj);
                        if (fixedSubj != "" && !addedSubjects.Contains(fixedSubj))
                        {
                            addedSubjects.Add(fixedSubj);
                            subjectNames = subjectNames + fixedSubj + ",";
                        }
                    }
                }
                yunchasiSet = new simple_hy.Form1(1).get_yunchasiset(subjectNames.TrimEnd(','), Connsj);
            }
            // Periods with code 4 read table 행 by sgno, and the others read the table named by the
            // fixsj_subj subject. Only the first matching row is used. A period with no row gets
            // empty content and page, so each period adds exactly one entry to each list.
            for (int dayIndex = 0; dayIndex < days.Length; dayIndex++)
            {
                for (int period = 0; period < subjByDay[dayIndex].Count; period++)
                {
                    bool found = false;
                    if (ilsuByDay[dayIndex][period] == "4")
                    {
                        strSQL = string.Concat(new string[]
                        {
                            "Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From 행 Where sgno = '",
                            anoByDay[dayIndex][period],
                            "'"
                        });
                        oleDbCommand = new OleDbCommand(strSQL, Connsj);
                        oleDbDataReader = oleDbCommand.ExecuteReader();
                        while (oleDbDataReader.Read())
                        {
                            // The nae text is the base. The steps below stack the unit line, fill
                            // an empty text, and append the sp_t and sungchi parts, in that order.
                            string content = oleDbDataReader[1].ToString();
                            if (fixYunchasi && content != "")
                            {
                                // The yunchasi lookup uses sdan as the unit key, or sub when sdan
                                // is empty.
                                string unit = oleDbDataReader[5].ToString();
                                if (unit == "")
                                {
                                    unit = oleDbDataReader[0].ToString();
                                }
                                content = get_yunchasi_conv(fixsj_subj(oleDbDataReader[2].ToString()), unit, content, yunchasiSet);
                            }
                            // The unit line is sdan, or ◈ plus sub when sdan is empty, followed by
                            // "(scs/sct)". For example, sdan "2" with scs 3 and sct 8 gives
                            // "2(3/8)".
                            if (showUnit)
                            {
                                string unitText = oleDbDataReader[5].ToString();
                                if (unitText == "")
                                {
                                    unitText = "◈" + oleDbDataReader[0].ToString();
                                }
                                unitText = string.Concat(new string[]
                                {
                                    unitText,
                                    "(",
                                    oleDbDataReader[9].ToString(),
                                    "/",
                                    oleDbDataReader[10].ToString(),
                                    ")"
                                });
                                // An empty nae replaces the content with ◈ plus sub. Otherwise the
                                // unit line, a line break, the weekc marker and the text are
                                // stacked.
                                if (oleDbDataReader[1].ToString() == "")
                                {
                                    content = "◈" + oleDbDataReader[0].ToString();
                                }
                                else
                                {
                                    content = unitText + "\r\n" + weekc + content;
                                }
                            }
                            // This keeps a code-4 cell from staying blank when neither the text
                            // nor unit view produced anything.
                            if (content == "")
                            {
                                content = "◈" + oleDbDataReader[0].ToString();
                            }
                            if (showSpT)
                            {
                                string spT = oleDbDataReader[3].ToString();
                                if (spT != "")
                                {
                                    // The sp_t value is appended inside 【】 only when it is
                                    // non-empty.
                                    content = content + "【" + spT + "】";
                                }
                            }
                            if (sungchiMode != "")
                            {
                                content += get_sungchi_view(oleDbDataReader[6].ToString(), sungchiMode);
                            }
                            // A code-4 period is marked for jujae coloring when its sil column
                            // reads "2". A read failure leaves it unmarked.
                            if (showJujae)
                            {
                                try
                                {
                                    if (oleDbDataReader[4].ToString() == "2")
                                    {
                                        jujaeCells.Add(dayIndex.ToString() + period.ToString());
                                    }
                                }
                                catch
                                {
                                }
                            }
                            if (hangsaColor)
                            {
                                // With hangsa coloring on, every found code-4 period is marked,
                                // whatever its content.
                                hangsaCells.Add(dayIndex.ToString() + period.ToString());
                            }
                            // The match uses the record's subj column, not the subject from
                            // year_table.
                            if (jundamSubjects.Count > 0 && jundamSubjects.Contains(oleDbDataReader[2].ToString()))
                            {
                                jundamCells.Add(dayIndex.ToString() + period.ToString());
                            }
                            contentByDay[dayIndex].Add(content);
                            // The page text comes from get_h_page with the trimmed sgs and sgt,
                            // plus subj and syear.
                            string page = get_h_page(oleDbDataReader[7].ToString().Trim(), oleDbDataReader[8].ToString().Trim(), oleDbDataReader[2].ToString(), syear);
                            pageByDay[dayIndex].Add(page);
                            // Setting found stops the empty fallback below from adding a second
                            // entry.
                            found = true;
                            break;
                        }
                        oleDbDataReader.Close();
                    }
                    else
                    {
                        // The table name is the subject after fixsj_subj and Trim. An empty name
                        // means no table to read, so the period gets empty content and page.
                        string subjTable = fixsj_subj(subjByDay[dayIndex][period]).Trim();
                        if (subjTable != "")
                        {
                            // The indexes used below depend on this column order: 0 sdan, 1 ssub,
                            // 2 scs, 3 sct, 4 sgs, 5 sgt, 7 stjun, 8 sp_i, 9 sp_t, 10 ayoung, 11
                            // sp3.
                            strSQL = string.Concat(new string[]
                            {
                                "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From ",
                                subjTable,
                                " Where sgno = '",
                                anoByDay[dayIndex][period],
                                "'"
                            });
                            oleDbCommand = new OleDbCommand(strSQL, Connsj);
                            oleDbDataReader = oleDbCommand.ExecuteReader();
                            while (oleDbDataReader.Read())
                            {
                                string content = oleDbDataReader[1].ToString();
                                if (fixYunchasi && content != "")
                                {
                                    content = get_yunchasi_conv(subjTable, oleDbDataReader[0].ToString(), content, yunchasiSet);
                                }
                                if (subjectOption == "1" && (subjTable == "통" || subjTable == "바" || subjTable == "슬" || subjTable == "즐"))
                                {
                                    // The ayoung value goes in parentheses before the text, so
                                    // ayoung "x" turns text "t" into "(x)t".
                                    content = "(" + oleDbDataReader[10].ToString() + ")" + content;
                                }
                                if (showUnit)
                                {
                                    // The unit line is sdan with "(scs/sct)". For example, sdan 3,
                                    // scs 2, sct 6 and stjun "p" in mode "2" give "3(2/6)p"; mode
                                    // "1" gives "p3(2/6)".
                                    string unitText = oleDbDataReader[0].ToString() + "(" + oleDbDataReader[2].ToString() + "/" + oleDbDataReader[3].ToString() + ")";
                                    if (text == "1")
                                    {
                                        unitText = oleDbDataReader[7].ToString() + unitText;
                                    }
                                    else if (text == "2")
                                    {
                                        unitText += oleDbDataReader[7].ToString();
                                    }
                                    // Unlike the code-4 branch, this stacks the unit line even
                                    // when ssub is empty, leaving the text after the weekc marker
                                    // blank.
                                    content = unitText + "\r\n" + weekc + content;
                                }
                                if (showSpT)
                                {
                                    string spT = oleDbDataReader[9].ToString();
                                    if (spT != "")
                                    {
                                        content = content + "【" + spT + "】";
                                    }
                                }
                                if (sungchiMode != "")
                                {
                                    content += get_sungchi_view(oleDbDataReader[11].ToString(), sungchiMode);
                                }
                                contentByDay[dayIndex].Add(content);
                                string startPage = oleDbDataReader[4].ToString().Trim();
                                // Tables whose name starts with 창 get their page text from ch_an
                                // with syear. All others use ch5 with sgs and sgt only.
                                if (subjTable[0].ToString() == "창")
                                {
                                    pageByDay[dayIndex].Add(ch_an(startPage, oleDbDataReader[5].ToString().Trim(), syear));
                                }
                                else
                                {
                                    pageByDay[dayIndex].Add(ch5(startPage, oleDbDataReader[5].ToString().Trim()));
                                }
                                if (showJujae)
                                {
                                    try
                                    {
                                        // Here any non-empty sp_i marks the period for jujae
                                        // coloring.
                                        if (oleDbDataReader[8].ToString() != "")
                                        {
                                            jujaeCells.Add(dayIndex.ToString() + period.ToString());
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // The match uses the raw year_table subject, before fixsj_subj.
                                if (jundamSubjects.Count > 0 && jundamSubjects.Contains(subjByDay[dayIndex][period]))
                                {
                                    jundamCells.Add(dayIndex.ToString() + period.ToString());
                                }
                                found = true;
                                break;
                            }
                            oleDbDataReader.Close();
                        }
                        else
                        {
                            // found is set so the fallback below does not add a second empty
                            // entry.
                            found = true;
                            pageByDay[dayIndex].Add("");
                            contentByDay[dayIndex].Add("");
                        }
                    }
                    // With no lesson row, empty content and page keep these lists aligned with the
                    // subjects.
                    if (!found)
                    {
                        contentByDay[dayIndex].Add("");
                        pageByDay[dayIndex].Add("");
                    }
                }
            }
            // binn holds the week's notes, each tied to a cell tag. A non-empty note fills its
            // cell only when that cell has no content yet.
            strSQL = string.Concat(new string[]
            {
                "Select tagn, nae From binn Where weekt = '",
                weekt,
                "' and nae <> ''"
            });
            oleDbCommand = new OleDbCommand(strSQL, Conny);
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                string binnText = oleDbDataReader[1].ToString();
                if (binnText != "")
                {
                    // w_gyosi_binn turns the tag into a day index at [0] and a period index at
                    // [1].
                    int[] cell = w_gyosi_binn(oleDbDataReader[0].ToString());
                    int day = cell[0];
                    if (contentByDay[day].Count <= cell[1] || contentByDay[day][cell[1]] == "")
                    {
                        // A note past the last period pads all five lists first. With 3 periods
                        // and period index 5, missing = 5 + 1 - 3 = 3, giving six entries before
                        // index 5 is written.
                        int missing = cell[1] + 1 - contentByDay[day].Count;
                        if (missing > 0)
                        {
                            for (int k = 0; k < missing; k++)
                            {
                                contentByDay[day].Add("");
                                subjByDay[day].Add("");
                                pageByDay[day].Add("");
                                anoByDay[day].Add("");
                                ilsuByDay[day].Add("");
                            }
                        }
                        contentByDay[day][cell[1]] = binnText;
                    }
                }
            }
            oleDbDataReader.Close();
            // The period count is the largest per-day subject count, but never below 4. Counts of
            // 5, 6, 4, 6 and 5 give 6.
            for (int dayIndex = 0; dayIndex < subjByDay.Length; dayIndex++)
            {
                if (subjByDay[dayIndex].Count > periodCount)
                {
                    periodCount = subjByDay[dayIndex].Count;
                }
            }
            // Every slot, including the sixth one in a five-day week, is padded with empty entries
            // up to periodCount, so the row pass can index any period on any shown day.
            for (int dayIndex = 0; dayIndex < subjByDay.Length; dayIndex++)
            {
                int missing = periodCount - subjByDay[dayIndex].Count;
                if (missing > 0)
                {
                    for (int k = 0; k < missing; k++)
                    {
                        contentByDay[dayIndex].Add("");
                        subjByDay[dayIndex].Add("");
                        pageByDay[dayIndex].Add("");
                        anoByDay[dayIndex].Add("");
                        ilsuByDay[dayIndex].Add("");
                    }
                }
            }
            bool useFontSet = true;
            float boxFontSize = 8f;
            float noticeFontSize = 8f;
            float tableFontSize = 8f;
            string columnOption = "0";
            string family = "굴림";
            if (useFontSet)
            {
                // The weekset from weektableini.ini is only used here to require at least 13 parts
                // alongside the chosen weekset. Otherwise every font default below stays.
                string[] defaultWeekSet = IniControl.getIni(".\\weektableini.ini", "weektable", "weekset").Split(new char[]
                {
                    'ロ'
                });
                string[] weekSetFonts = yangsicmy ? IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split(new char[]
                {
                    'ロ'
                }) : IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split(new char[]
                {
                    'ロ'
                });
                if (defaultWeekSet.Length >= 13 && weekSetFonts.Length >= 13)
                {
                    string[] fontSet = yangsicmy ? IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split(new char[]
                    {
                        'ロ'
                    }) : IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontset").Split(new char[]
                    {
                        'ロ'
                    });
                    // A fontset with fewer than four parts is replaced by four copies of weekset
                    // part 7.
                    if (fontSet.Length < 4)
                    {
                        fontSet = new string[]
                        {
                            weekSetFonts[7],
                            weekSetFonts[7],
                            weekSetFonts[7],
                            weekSetFonts[7]
                        };
                    }
                    string[] fontSizes = yangsicmy ? IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split(new char[]
                    {
                        'ロ'
                    }) : IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontsize").Split(new char[]
                    {
                        'ロ'
                    });
                    // When there are fewer than eleven sizes, this fixed list replaces them in
                    // full.
                    if (fontSizes.Length < 11)
                    {
                        fontSizes = new string[]
                        {
                            "24",
                            "10",
                            "10",
                            "9",
                            "8",
                            "7",
                            "10",
                            "8",
                            "8",
                            "8",
                            "8"
                        };
                    }
                    // Each font slot is written as a レ-tagged key with its value after ヲ, and each
                    // size gets "00" appended, so size "8" becomes "800".
                    fontSettings.Add("レ폰트0レヲ" + weekSetFonts[7]);
                    fontSettings.Add("レ크기0レヲ" + fontSizes[4] + "00");
                    try
                    {
                        // Weekset part 7 and size 4 also become the table family and size passed
                        // to the maker. A size that fails to parse keeps 8.
                        family = weekSetFonts[7];
                        tableFontSize = float.Parse(fontSizes[4]);
                    }
                    catch
                    {
                    }
                    fontSettings.Add("レ폰트1レヲ" + weekSetFonts[6]);
                    fontSettings.Add("レ크기1レヲ" + fontSizes[3] + "00");
                    fontSettings.Add("レ폰트2レヲ" + weekSetFonts[4]);
                    fontSettings.Add("レ크기2レヲ" + fontSizes[1] + "00");
                    fontSettings.Add("レ폰트3レヲ" + weekSetFonts[5]);
                    fontSettings.Add("レ크기3レヲ" + fontSizes[2] + "00");
                    fontSettings.Add("レ폰트4レヲ" + weekSetFonts[8]);
                    fontSettings.Add("レ크기4レヲ" + fontSizes[6] + "00");
                    fontSettings.Add("レ폰트5レヲ" + weekSetFonts[3]);
                    fontSettings.Add("レ크기5レヲ" + fontSizes[0] + "00");
                    fontSettings.Add("レ폰트6レヲ" + fontSet[0]);
                    fontSettings.Add("レ크기6レヲ" + fontSizes[7] + "00");
                    try
                    {
                        // Size 7 becomes noticeFontSize, which is used for the gajung box
                        // measurement and the junbi line height below.
                        noticeFontSize = float.Parse(fontSizes[7]);
                    }
                    catch
                    {
                    }
                    fontSettings.Add("レ폰트7レヲ" + fontSet[2]);
                    fontSettings.Add("レ크기7レヲ" + fontSizes[9] + "00");
                    try
                    {
                        // Size 9 is the box font size, used to measure the junbi, bang and suh
                        // boxes.
                        boxFontSize = float.Parse(fontSizes[9]);
                    }
                    catch
                    {
                    }
                    // Weekset parts 9, 10 and 11 are written under fixed numeric keys instead of
                    // レ-tagged names.
                    fontSettings.Add("14079702ヲ" + weekSetFonts[9]);
                    fontSettings.Add("15198183ヲ" + weekSetFonts[10]);
                    fontSettings.Add("15987699ヲ" + weekSetFonts[11]);
                    // Weekset part 2 replaces the default column option "0" whenever it holds
                    // another value.
                    if (weekSetFonts[2] != "0")
                    {
                        columnOption = weekSetFonts[2];
                    }
                }
            }
            for (int dayIndex = 0; dayIndex < days.Length; dayIndex++)
            {
                // Each shown day adds one info item: its label plus getdd applied to that day's
                // date. A day without a calendar row passes an empty date.
                infoItems.Add("レ" + days[dayIndex] + "ヲ" + getdd(dateList[dayIndex]));
            }
            // The timeset is always read from the dbpath weektable.ini, whatever yangsicmy is. Any
            // length other than 41 is replaced by the fallback.
            string[] timeSet = IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "timeset").Split(new char[]
            {
                'ロ'
            });
            if (timeSet.Length != 41)
            {
                // The fallback splits into 41 parts: the flag "1", then eight groups of start
                // hour, start minute, end hour and end minute, then eight empty parts.
                timeSet = "1ロ09ロ00ロ09ロ40ロ09ロ50ロ10ロ30ロ10ロ40ロ11ロ20ロ11ロ30ロ12ロ10ロ01ロ00ロ01ロ40ロ01ロ50ロ02ロ30ロ02ロ40ロ03ロ20ロ03ロ30ロ04ロ10ロロロロロロロロ".Split(new char[]
                {
                    'ロ'
                });
            }
            if (timeSet.Length >= 41)
            {
                // Flag "1" prints real times. Any other flag prints the same placeholder for every
                // period.
                if (timeSet[0] == "1")
                {
                    if (showMorning)
                    {
                        // The morning row gets one empty time entry so the time rows line up with
                        // the table rows.
                        timeRows.Add("");
                    }
                    int timeIndex = 1;
                    // Each period uses four parts, starting at index 1, and adds three time rows
                    // to match its subject, content and page rows. For period 1, parts "09", "00",
                    // "09", "40" give 09:00 and 09:40.
                    for (int period = 1; period <= periodCount; period++)
                    {
                        try
                        {
                            if (timeSet[timeIndex] != "" && timeSet[timeIndex + 1] != "" && timeSet[timeIndex + 2] != "" && timeSet[timeIndex + 3] != "")
                            {
                                string startTime = timeSet[timeIndex] + ":" + timeSet[timeIndex + 1];
                                timeIndex += 2;
                                string endTime = timeSet[timeIndex] + ":" + timeSet[timeIndex + 1];
                                timeIndex += 2;
                                timeRows.Add("1○:○ヲ" + startTime + "も2○:○ヲ" + endTime);
                                timeRows.Add("");
                                timeRows.Add("");
                            }
                            else
                            {
                                // A group with any empty part writes the placeholder and still
                                // skips its four parts, so later periods keep their positions.
                                timeRows.Add("1○:○~ヲも2○:○ヲ");
                                timeRows.Add("");
                                timeRows.Add("");
                                timeIndex += 4;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    for (int period = 1; period <= periodCount; period++)
                    {
                        timeRows.Add("(1○:○∼ヲも2○:○)ヲ");
                        timeRows.Add("");
                        timeRows.Add("");
                    }
                }
            }
            string[] weekSet;
            if (yangsicmy)
            {
                // The weekset is read again here. Part 0 is a title text, and a part 1 of "1"
                // turns on weekOption.
                weekSet = IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split(new char[]
                {
                    'ロ'
                });
            }
            else
            {
                weekSet = IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split(new char[]
                {
                    'ロ'
                });
            }
            bool weekOption = false;
            if (useFontSet)
            {
                // A part 0 equal to the default title 주간학습안내 adds no info item.
                if (weekSet.Length >= 1 && weekSet[0] != "주간학습안내")
                {
                    infoItems.Add("주간학습안내ヲ" + weekSet[0]);
                }
                try
                {
                    // A weekset with no part 1 throws on the index, and weekOption stays false.
                    if (weekSet[1] == "1")
                    {
                        weekOption = true;
                    }
                }
                catch
                {
                }
            }
            string schoolName = IniControl.getIni(".\\usd.ini", "login", "ahak2");
            if (schoolName == "error")
            {
                schoolName = IniControl.getIni(".\\usd.ini", "login", "ahak");
            }
            if (aban == "")
            {
                aban = IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aban");
            }
            // Each enabled smm.ini switch appends a part ending in a space, and the result is
            // trimmed. For school S with check6 and check6b on and aban "3", this gives "S초등학교
            // 3반". An empty result becomes a single space.
            string titleText = "";
            if (IniControl.getIni(".\\smm.ini", "jugan", "check6") == "1")
            {
                titleText = schoolName + "초등학교 ";
            }
            if (IniControl.getIni(".\\smm.ini", "jugan", "check6a") == "1")
            {
                titleText = titleText + syear + "학년 ";
            }
            if (IniControl.getIni(".\\smm.ini", "jugan", "check6b") == "1")
            {
                titleText = titleText + aban + "반 ";
            }
            if (IniControl.getIni(".\\smm.ini", "jugan", "check_name") == "1")
            {
                titleText = titleText + "담임 " + IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aname");
            }
            titleText = titleText.Trim();
            if (titleText == "")
            {
                titleText = " ";
            }
            infoItems.Add("レ기간ヲ" + gigan);
            infoItems.Add("レ학교학년반ヲ" + titleText);
            // boxFlags gets one character per box in fixed order: 0 guljae, 1 junbi, 2 bang, 3
            // gajung, 4 suh, 5 hangsa, 6 sisu. "1" marks a shown box. boxCount counts shown boxes
            // except guljae.
            string boxFlags = "";
            int boxCount = 0;
            string guljaeInfo = "0";
            if (showGuljae)
            {
                boxFlags += "1";
                // load_guljae_info receives infoItems and returns the guljae value handed to the
                // maker. When the box is off, that value stays "0".
                guljaeInfo = load_guljae_info(infoItems);
            }
            else
            {
                boxFlags += "0";
                guljaeInfo = "0";
            }
            var morningItems = new List<string>();
            var junbiItems = new List<string>();
            var bangItems = new List<string>();
            // Rows come back ordered by yuil. The morning, 준비물 and 방과후 boxes index them by
            // dayIndex, and a day without a row gets empty text.
            oleDbCommand = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= " + weekt + " and hakgi = ? order by yuil", Conny);
            oleDbCommand.Parameters.AddWithValue("@hakgi", hakgi ?? "");
            oleDbDataReader = oleDbCommand.ExecuteReader();
            while (oleDbDataReader.Read())
            {
                junbiItems.Add(oleDbDataReader[0].ToString());
                morningItems.Add(oleDbDataReader[1].ToString());
                bangItems.Add(oleDbDataReader[2].ToString());
            }
            oleDbDataReader.Close();
            if (showMorning)
            {
                // The morning row starts with the 아침활동 label and adds one cell per day. The merge,
                // color and style rows each get one empty cell per day, so every row set stays
                // column-aligned with the table rows.
                string morningRow = "아침활동";
                string mergeRow = "";
                string colorRow = "";
                string styleRow = "";
                for (int dayIndex = 0; dayIndex < days.Length; dayIndex++)
                {
                    morningRow = morningRow + "も" + (dayIndex < morningItems.Count ? morningItems[dayIndex] : "");
                    mergeRow += "も";
                    colorRow += "も";
                    styleRow += "も";
                }
                tableRows.Add(morningRow);
                mergeRows.Add(mergeRow);
                colorRows.Add(colorRow);
                styleRows.Add(styleRow);
            }
            else
            {
                // When the morning row is off, the maker receives null instead of the list.
                morningItems = null;
            }
            if (showJunbi)
            {
                // Junbi and bang entries are keyed レj0, レj1, and so on, and レb0, レb1, and so on.
                // Days past the fetched rows get empty text.
                for (int dayIndex = 0; dayIndex < days.Length; dayIndex++)
                {
                    boxItems.Add("レj" + dayIndex.ToString() + "ヲ" + (dayIndex < junbiItems.Count ? junbiItems[dayIndex] : ""));
                }
                boxFlags += "1";
                boxCount++;
            }
            else
            {
                boxFlags += "0";
                for (int dayIndex = 0; dayIndex < days.Length; dayIndex++)
                {
                    // The per-day keys are still written when the box is off, only with empty
                    // text.
                    boxItems.Add("レj" + dayIndex.ToString() + "ヲ");
                }
            }
            if (showBang)
            {
                for (int dayIndex = 0; dayIndex < days.Length; dayIndex++)
                {
                    boxItems.Add("レb" + dayIndex.ToString() + "ヲ" + (dayIndex < bangItems.Count ? bangItems[dayIndex] : ""));
                }
                boxFlags += "1";
                boxCount++;
            }
            else
            {
                boxFlags += "0";
                for (int dayIndex = 0; dayIndex < days.Length; dayIndex++)
                {
                    boxItems.Add("レb" + dayIndex.ToString() + "ヲ");
                }
            }
            string gajungtongsin = "";
            if (showGajung)
            {
                // The gajung, suh and hangsa boxes always write their key, empty when the box is
                // off or its text comes back empty. boxCount grows only when text is shown.
                gajungtongsin = get_gajungtongsin(hakgi, weekt, Conny);
                boxItems.Add("レgヲ" + gajungtongsin);
                boxFlags += "1";
                boxCount++;
            }
            else
            {
                boxItems.Add("レgヲ");
                boxFlags += "0";
            }
            int height_amount = 0;
            if (showSuh)
            {
                List<string> suhList = siilsuForm.suh_nae(weekt, dbpath);
                int suhWidth = 800;
                // get_suhnae2 lays the suh list out at width 800 and returns height_amount through
                // out. That value later becomes the suh box line count.
                string suhText = get_suhnae2(suhList, suhWidth, out height_amount);
                if (suhText != "")
                {
                    boxItems.Add("レpヲ" + suhText);
                    boxFlags += "1";
                    boxCount++;
                }
                else
                {
                    boxFlags += "0";
                    boxItems.Add("レpヲ");
                }
            }
            else
            {
                boxFlags += "0";
                boxItems.Add("レpヲ");
            }
            if (showHangsa)
            {
                string week_hangsa = get_week_hangsa(syear, hakgi, term1Start, weekt, Connsmmd);
                if (week_hangsa != "")
                {
                    boxItems.Add("レhヲ" + week_hangsa);
                    boxFlags += "1";
                    boxCount++;
                }
                else
                {
                    boxFlags += "0";
                    boxItems.Add("レhヲ");
                }
            }
            else
            {
                boxFlags += "0";
                boxItems.Add("レhヲ");
            }
            string sisuCode = "";
            if (showSisu)
            {
                boxFlags += "1";
                boxCount++;
                // When on, sisu always counts as a shown box. set_sisu_table_hml adds its own
                // entries to boxItems and returns the code appended to gradeCode.
                sisuCode = set_sisu_table_hml(boxItems, syear, useFontSet, hakgi, siilsuForm, weekt, dbpath, Conny);
            }
            else
            {
                boxFlags += "0";
            }
            // parallelTbody starts with 0. Each off day drawn as its own merged column in a mixed
            // week then adds dayIndex + 1, once, at period 0.
            parallelTbody.Add(0);
            // Each period yields three table rows (subject, content, page), each starting with the
            // period number and getting one も cell per day, plus three merge, three color and
            // three style rows built cell for cell.
            for (int period = 0; period < periodCount; period++)
            {
                int periodNumber = period + 1;
                string periodText = periodNumber.ToString();
                string subjectRow = periodText;
                string contentRow = periodText;
                string pageRow = periodText;
                string merge1 = "";
                string merge2 = "";
                string merge3 = "";
                string color1 = "";
                string color2 = "";
                string color3 = "";
                string style1 = "";
                string style2 = "";
                string style3 = "";
                for (int dayIndex = 0; dayIndex < days.Length; dayIndex++)
                {
                    bool handled = false;
                    // Day-type codes matter only when some day is off. Otherwise every day goes
                    // through the lesson path.
                    if (hasDayOff)
                    {
                        string ilsu = ilsuList[dayIndex];
                        if (ilsu == "0" || ilsu == "3" || ilsu == "7" || ilsu == "31" || ilsu == "50")
                        {
                            // Only code 7 keeps the fixed label 토요휴업일. Codes 0, 3, 31 and 50 take
                            // their label from get_hhname for that date.
                            string value = "휴업일";
                            if (ilsu == "7")
                            {
                                value = "토요휴업일";
                            }
                            else
                            {
                                value = get_hhname(dateList[dayIndex], Connsmmd);
                            }
                            if (allDaysOff)
                            {
                                // When all days are off, each label goes only into the content
                                // row, and color row 2 carries code 28 for that cell. The subject
                                // and page rows get blank cells.
                                subjectRow += "も";
                                contentRow = contentRow + "も" + value;
                                pageRow += "も";
                                handled = true;
                                merge1 += "も";
                                merge2 += "も";
                                merge3 += "も";
                                color1 += "も";
                                color2 += "も28";
                                color3 += "も";
                                style1 += "も";
                                style2 += "も";
                                style3 += "も";
                            }
                            else
                            {
                                // In a mixed week, the label goes through rrnn into all three rows
                                // of that day, and merge row 1 carries code 23 for the cell.
                                string cellText = "も" + rrnn(value);
                                subjectRow += cellText;
                                contentRow += cellText;
                                pageRow += cellText;
                                handled = true;
                                if (period == 0)
                                {
                                    parallelTbody.Add(dayIndex + 1);
                                }
                                merge1 += "も23";
                                merge2 += "も";
                                merge3 += "も";
                                color1 += "も";
                                color2 += "も";
                                color3 += "も";
                                style1 += "も";
                                style2 += "も";
                                style3 += "も";
                            }
                        }
                        else if (ilsu == "6")
                        {
                            // Code 6 days always use the get_hhname name, overwriting the literal.
                            // In all-off weeks the content cell gets color 29. Mixed weeks put
                            // color 29 and style 5 on the subject-row cell.
                            string value2 = "행사일";
                            value2 = get_hhname(dateList[dayIndex], Connsmmd);
                            if (allDaysOff)
                            {
                                subjectRow += "も";
                                contentRow = contentRow + "も" + value2;
                                pageRow += "も";
                                handled = true;
                                merge1 += "も";
                                merge2 += "も";
                                merge3 += "も";
                                color1 += "も";
                                color2 += "も29";
                                color3 += "も";
                                style1 += "も";
                                style2 += "も";
                                style3 += "も";
                            }
                            else
                            {
                                string cellText = "も" + rrnn(value2);
                                subjectRow += cellText;
                                contentRow += cellText;
                                pageRow += cellText;
                                handled = true;
                                if (period == 0)
                                {
                                    parallelTbody.Add(dayIndex + 1);
                                }
                                merge1 += "も23";
                                merge2 += "も";
                                merge3 += "も";
                                color1 += "も29";
                                color2 += "も";
                                color3 += "も";
                                style1 += "も5";
                                style2 += "も";
                                style3 += "も";
                            }
                        }
                        else if (ilsu == "9" || ilsu == "19")
                        {
                            // Code 19 gives 학년말방학. Code 9 gives 겨울방학 when the day's anow exceeds
                            // summer_bang_last_anow, otherwise 여름방학: with a cached 95, anow "140"
                            // gives 겨울방학. An anow that fails to parse gives 방학.
                            string value3 = "여름방학";
                            try
                            {
                                if (ilsu == "19")
                                {
                                    value3 = "학년말방학";
                                }
                                else if (int.Parse(anowList[dayIndex]) > summer_bang_last_anow)
                                {
                                    value3 = "겨울방학";
                                }
                            }
                            catch
                            {
                                value3 = "방학";
                            }
                            if (allDaysOff)
                            {
                                subjectRow += "も";
                                contentRow = contentRow + "も" + value3;
                                pageRow += "も";
                                handled = true;
                                merge1 += "も";
                                merge2 += "も";
                                merge3 += "も";
                                color1 += "も";
                                color2 += "も28";
                                color3 += "も";
                                style1 += "も";
                                style2 += "も";
                                style3 += "も";
                            }
                            else
                            {
                                string cellText = "も" + rrnn(value3);
                                subjectRow += cellText;
                                contentRow += cellText;
                                pageRow += cellText;
                                handled = true;
                                if (period == 0)
                                {
                                    parallelTbody.Add(dayIndex + 1);
                                }
                                merge1 += "も23";
                                merge2 += "も";
                                merge3 += "も";
                                color1 += "も";
                                color2 += "も";
                                color3 += "も";
                                style1 += "も";
                                style2 += "も";
                                style3 += "も";
                            }
                        }
                        else if (ilsu == "")
                        {
                            // A day without a calendar row is drawn as empty cells in every row.
                            string cellText = "も";
                            subjectRow += cellText;
                            contentRow += cellText;
                            pageRow += cellText;
                            handled = true;
                            merge1 += "も";
                            merge2 += "も";
                            merge3 += "も";
                            color1 += "も";
                            color2 += "も";
                            color3 += "も";
                            style1 += "も";
                            style2 += "も";
                            style3 += "も";
                        }
                    }
                    if (!handled)
                    {
                        try
                        {
                            if (subjByDay[dayIndex].Count > period)
                            {
                                // On the lesson path, the subject row shows the converted name,
                                // the content row the built text, and the page row the page text.
                                string subjectName = ch1(subjByDay[dayIndex][period]);
                                // For grades 1 and 2, the four subjects 바, 슬, 즐 and 통 take their
                                // name from ch_tong1 with the page text instead of ch1.
                                if (syear == "1" || syear == "2")
                                {
                                    if (subjByDay[dayIndex][period] == "바" || subjByDay[dayIndex][period] == "슬" || subjByDay[dayIndex][period] == "즐" || subjByDay[dayIndex][period] == "통")
                                    {
                                        subjectName = ch_tong1(pageByDay[dayIndex][period], subjByDay[dayIndex][period]);
                                    }
                                }
                                subjectRow = subjectRow + "も" + conv_hakja_subjname(subjectName, syear, 10, true);
                                contentRow = contentRow + "も" + contentByDay[dayIndex][period];
                                pageRow = pageRow + "も" + pageByDay[dayIndex][period];
                                // Color precedence follows the check order: 29 overrides 27, and
                                // 27 overrides 26. Only color row 2, which aligns with the content
                                // row, carries the code.
                                string cellKey = dayIndex.ToString() + period.ToString();
                                string colorCode = "";
                                if (showJujae && jujaeCells.Contains(cellKey))
                                {
                                    colorCode = "26";
                                }
                                if (jundamCells.Contains(cellKey))
                                {
                                    colorCode = "27";
                                }
                                if (hangsaColor && hangsaCells.Contains(cellKey))
                                {
                                    colorCode = "29";
                                }
                                merge1 += "も";
                                merge2 += "も";
                                merge3 += "も";
                                color1 += "も";
                                color2 = color2 + "も" + colorCode;
                                color3 += "も";
                                style1 += "も";
                                style2 += "も";
                                style3 += "も";
                            }
                            else
                            {
                                subjectRow += "も";
                                contentRow += "も";
                                pageRow += "も";
                                merge1 += "も";
                                merge2 += "も";
                                merge3 += "も";
                                color1 += "も";
                                color2 += "も";
                                color3 += "も";
                                style1 += "も";
                                style2 += "も";
                                style3 += "も";
                            }
                        }
                        catch
                        {
                            // A data error in a cell shows a message box, and the loop moves on to
                            // the next day.
                            MessageBox.Show("진도표 데이터 에러 발생");
                        }
                    }
                }
                // Rows are appended in subject, content, page order for the table and for each
                // style set, so the four lists stay index-aligned.
                tableRows.Add(subjectRow);
                tableRows.Add(contentRow);
                tableRows.Add(pageRow);
                mergeRows.Add(merge1);
                mergeRows.Add(merge2);
                mergeRows.Add(merge3);
                colorRows.Add(color1);
                colorRows.Add(color2);
                colorRows.Add(color3);
                styleRows.Add(style1);
                styleRows.Add(style2);
                styleRows.Add(style3);
            }
            Cursor.Current = Cursors.Default;
            tableSets.Add(tableRows);
            infoSets.Add(infoItems);
            boxSets.Add(boxItems);
            boxCounts.Add(boxCount);
            // pageTypes holds one "6" for the single page built here.
            var pageTypes = new List<string>();
            pageTypes.Add("6");
            colorSets.Add(colorRows);
            mergeSets.Add(mergeRows);
            timeSets.Add(timeRows);
            // The name is "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan)
            // with spaces removed, then passed through fix_hwpfilename. For syear "3" and aban "2"
            // it starts with "주간학습안내_3학년_2반_".
            string fn = ("주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan)).Replace(" ", "");
            fn = fix_hwpfilename(fn);
            string templateName = "weektable1";
            // Six-day weeks use the weektable1t template.
            if (isSixDays)
            {
                templateName = "weektable1t";
            }
            // Box text is measured in 굴림 at the box and notice sizes, not in the configured
            // family.
            var font = new Font("굴림", boxFontSize);
            var font2 = new Font("굴림", noticeFontSize);
            // The cast applies before the multiplication, so a size of 8.5 gives 8 * 100 = 800.
            int boxFontHeight = (int)boxFontSize * 100;
            int noticeFontHeight = (int)noticeFontSize * 100;
            int boxesHeight = 0;
            // Each shown box adds its height by boxFlags position. Guljae at position 0 adds
            // nothing.
            if (boxFlags[1].ToString() == "1")
            {
                // Six-day weeks wrap the junbi box at 99 instead of 110.
                int line_limit = 110;
                if (isSixDays)
                {
                    line_limit = 99;
                }
                int boxlines_array = get_boxlines_array(junbiItems, (float)line_limit, font);
                // With both sizes at 8, the two line values passed are 60 + 800 = 860 and 160 +
                // 800 = 960, on a base of 1466.
                int line_anurri_height = get_line_anurri_height(boxlines_array, 1466, 60 + noticeFontHeight, 160 + boxFontHeight);
                boxesHeight += line_anurri_height;
            }
            if (boxFlags[2].ToString() == "1")
            {
                // The bang box uses width 109 and base 2082, with the box font height as both line
                // values.
                int boxlines_array2 = get_boxlines_array(bangItems, 109f, font);
                int line_anurri_height2 = get_line_anurri_height(boxlines_array2, 2082, boxFontHeight, boxFontHeight);
                boxesHeight += line_anurri_height2;
            }
            if (boxFlags[3].ToString() == "1")
            {
                int boxlines = get_boxlines(gajungtongsin, 619f, font2);
                // With a notice size of 8, box_height is 800 - 650 = 150.
                int box_height = noticeFontHeight - 650;
                int line_anurri_height3 = get_line_anurri_height(boxlines, 2176, box_height, 160 + noticeFontHeight);
                boxesHeight += line_anurri_height3;
            }
            if (boxFlags[4].ToString() == "1")
            {
                // The suh box uses height_amount from get_suhnae2 as its line count, on a base of
                // 1466.
                int line_anurri_height4 = get_line_anurri_height(height_amount, 1466, 60 + boxFontHeight, 160 + boxFontHeight);
                boxesHeight += line_anurri_height4;
            }
            if (boxFlags[5].ToString() == "1")
            {
                // The hangsa and sisu boxes add fixed amounts, 1466 and 3200.
                boxesHeight += 1466;
            }
            if (boxFlags[6].ToString() == "1")
            {
                boxesHeight += 3200;
            }
            // The fonts are disposed only after the last measurement that uses them.
            font.Dispose();
            font2.Dispose();
            // The table height is the result of get_table_max_height for 8187 and the box total,
            // minus 1282 when the morning row is shown, minus 2266 per period. Six periods take
            // off 13596.
            int tableHeight = get_table_max_height(8187, boxesHeight, false);
            if (showMorning)
            {
                tableHeight -= 1282;
            }
            int rowsHeight = 2266;
            rowsHeight *= periodCount;
            tableHeight -= rowsHeight;
            // Grades 2, 4 and 6 map to 1, 3 and 5, and other values pass unchanged. So grade "4"
            // with sisuCode "" gives gradeCode "s3".
            string gradeGroup = syear;
            if (syear == "2")
            {
                gradeGroup = "1";
            }
            else if (syear == "4")
            {
                gradeGroup = "3";
            }
            else if (syear == "6")
            {
                gradeGroup = "5";
            }
            string gradeCode = "s" + gradeGroup + sisuCode;
            // Everything goes to the maker in one call. Along with the row sets, it receives the
            // remaining table height, periodCount, isSixDays, the table font size, the column
            // option and the family chosen above.
            hml_maker_weektable1(templateName, tableSets, null, null, null, infoSets, boxSets, fn, parallelTbody, true, false, true, "010", 0, "11110111", 3, boxCounts, "", colorSets, mergeSets, fontSettings, true, null, 1084, tableHeight, null, false, 1, "", "", "", "", "", "", timeSets, pageTypes, boxFlags, heightAmount, weekOption, gradeCode, guljaeInfo, extraSets, morningItems, periodCount, isSixDays, tableFontSize, columnOption, family);
            // The same name is returned whether or not the maker wrote the file.
            return fn;
        }
    }
}
