/*
 * Builds one weekly study-guide document for a class and week, and returns the file name it is
 * saved under. Day rows and period rows come from year_table on Conny. Each period's content,
 * pages and lesson numbers are then looked up per subject table on Connsj, and binn rows fill
 * empty slots. Six per-day period lists, indexed [day][period], must stay the same length; every
 * step that adds or removes periods does so to all of them together. Ini files supply flags, fonts
 * and header text, and the optional sections set a six-character sectionFlags string. The method
 * then estimates a table height from those sections and passes the rows, styles and settings to
 * hml_maker_weektable2jn. Two fields, st2num1 and summer_bang_last_anow, are loaded once and
 * reused by later calls.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// When syear or aban is empty it is read from usd.ini under dbpath. hakgi "2" selects the
        /// second term, and any other value uses the first term's ano range. The three connections
        /// have separate roles: Conny holds year_table, time_table, binn and junbimul, Connsj holds
        /// the per-subject lesson tables and 행, and Connsmmd is used for holiday names, st2num1 and
        /// weekly hangsa. The return value is "" when sm_md.mdb is absent, and otherwise the name
        /// that hml_maker_weektable2jn receives.
        /// </summary>
        public string h_weektable2jn(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            // Each outer list receives exactly one inner list near the end (rows, headerItems,
            // extraItems or a style list). This matches the list-of-lists shape that
            // hml_maker_weektable2jn takes.
            List<List<string>> tableData = new List<List<string>>();
            List<List<string>> headerData = new List<List<string>>();
            List<List<string>> extraData = new List<List<string>>();
            List<List<string>> styleDataA = new List<List<string>>();
            List<List<string>> styleDataB = new List<List<string>>();
            List<List<string>> styleDataC = new List<List<string>>();
            List<int> tableOptions = new List<int>();
            List<int> extraCounts = new List<int>();
            List<string> fontSettings = new List<string>();
            // Each entry is one table row whose fields are joined by 'も' and which ends with "は"
            // plus the day index.
            List<string> rows = new List<string>();
            List<string> headerItems = new List<string>();
            List<string> extraItems = new List<string>();
            // Every rows.Add below is paired with exactly one Add to each of rowStylesA,
            // rowStylesB and rowStylesC, so entry i of each style list belongs to row i.
            List<string> rowStylesA = new List<string>();
            List<string> rowStylesB = new List<string>();
            List<string> rowStylesC = new List<string>();
            // Holds one entry per day whose row-building block completes: the number of table rows
            // that day takes, including the morning row. A day whose type matches no branch gets
            // 0.
            List<int> dayLineCounts = new List<int>();
            // These three lists hold day-plus-period keys for cells that get a highlight style.
            // The same key scheme is used when the lists are filled and when they are read in the
            // row loop.
            List<string> selfStudyCells = new List<string>();
            List<string> highlightCells = new List<string>();
            List<string> eventCells = new List<string>();
            // dbpath is a plain prefix with no separator added, so a folder path must already end
            // with one. A missing sm_md.mdb ends the call before any query runs.
            if (!File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }
            Cursor.Current = Cursors.WaitCursor;
            // This one helper instance is shared by several steps: the second-term st2num1 lookup,
            // the jujae setting, suh_nae, and the sisu table builder.
            g_siilsu_get.Form1 siilsu = new g_siilsu_get.Form1(1);
            // Throws FormatException when weekt is not an integer. The parsed value is discarded,
            // and weekt stays a string in every later query.
            int.Parse(weekt);
            if (hakgi == "2")
            {
                // st2num1 is a field with -1 meaning "not loaded". The second-term lookup runs at
                // most once per form instance, and later second-term calls reuse the value.
                if (st2num1 == -1)
                {
                    st2num1 = siilsu.banghak2st1(Connsmmd);
                }
            }
            // time_table must hold a row with u1 '2'. The Read result is not checked, so with no
            // row, reading reader[0] throws. The st2 value is the ano where the second term
            // starts, or an empty string when none is set.
            OleDbCommand secondTermCommand = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
            OleDbDataReader reader = secondTermCommand.ExecuteReader();
            reader.Read();
            string secondTermStart = reader[0].ToString();
            reader.Close();
            // The first-term start is only passed on to get_week_hangsa further down.
            OleDbCommand firstTermCommand = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
            reader = firstTermCommand.ExecuteReader();
            reader.Read();
            string firstTermStart = reader[0].ToString();
            reader.Close();
            // summer_bang_last_anow is a field where 0 means "not loaded". It takes the anow of
            // the year_table row just before the second term starts. For example, a
            // secondTermStart of "120" reads the row with ano 119. When no such row exists the
            // field stays 0, and the lookup repeats on the next call.
            if (summer_bang_last_anow == 0 && secondTermStart != "")
            {
                int lastAno = int.Parse(secondTermStart) - 1;
                OleDbCommand lastNowCommand = new OleDbCommand("Select anow From year_table Where ano = " + lastAno, Conny);
                reader = lastNowCommand.ExecuteReader();
                while (reader.Read())
                {
                    summer_bang_last_anow = int.Parse(reader[0].ToString());
                    break;
                }
                reader.Close();
            }
            // This stays true, so the material-overflow height is always added further down.
            bool countMaterialLines = true;
            if (syear == "")
            {
                syear = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "ayear");
            }
            // When this is "1", lesson content for the 통, 바, 슬 and 즐 tables gets the ayoung column
            // in parentheses in front.
            string bsjOption = inicls.IniControl.getIni(".\\smm.ini", "jugan", "bsj");
            string[] days = new string[5] { "월", "화", "수", "목", "금" };
            // Saturday is included only when toyoil is "6". Only the five-day path runs fix_gigan
            // on the period text.
            if (inicls.IniControl.getIni(".\\weektable.ini", "weektable", "toyoil") == "6")
            {
                days = new string[6] { "월", "화", "수", "목", "금", "토" };
            }
            else
            {
                gigan = fix_gigan(gigan, weekt, Conny);
            }
            // Each of these three lists gets one entry per shown day: the date, the anow and the
            // ailsu day type. A day with no year_table row gets "", "0" and "".
            List<string> dayNows = new List<string>();
            List<string> dayDates = new List<string>();
            List<string> dayTypes = new List<string>();
            // Every array has six slots so that a Saturday index always exists, even in five-day
            // mode, where slot 5 is filled only by padding.
            List<string>[] periodNows = new List<string>[6] { new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] periodSubjects = new List<string>[6] { new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] periodTypes = new List<string>[6] { new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] periodContents = new List<string>[6] { new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] periodPages = new List<string>[6] { new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            List<string>[] periodLessons = new List<string>[6] { new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            bool showMorning = false;
            bool showNote = false;
            bool showBang = false;
            bool showHomeNotice = false;
            bool showSuhNae = false;
            bool showJujae = false;
            bool showGuljae = false;
            bool showSisu = false;
            bool showHangsa = false;
            string sungchiMode = "";
            bool colorHangsa = false;
            List<string> jundamSubjects = new List<string>();
            // Each ini flag is read inside its own try, so a failed read leaves only that flag at
            // false and does not stop the others.
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1")
                {
                    showSisu = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check1") == "1")
                {
                    showGuljae = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jujaetong") == "1")
                {
                    showJujae = true;
                }
            }
            catch
            {
            }
            try
            {
                // Highlighting uses the comma-separated codes in jundam_color_nn, with empty
                // pieces dropped. For example, "a,,b," gives the list [a, b].
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color") == "1")
                {
                    string[] jundamValues = inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(',');
                    foreach (string jundamValue in jundamValues)
                    {
                        if (jundamValue != "")
                        {
                            jundamSubjects.Add(jundamValue);
                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "hangsa_color") == "1")
                {
                    colorHangsa = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1")
                {
                    showSuhNae = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1")
                {
                    showHomeNotice = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check8") == "1")
                {
                    showBang = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1")
                {
                    showNote = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check7") == "1")
                {
                    showMorning = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa") == "1")
                {
                    showHangsa = true;
                }
            }
            catch
            {
            }
            // sungchiMode is "" when off, "1" when shown, and "2" when printhml.ini also sets
            // sungchicode. Unlike the flags above, these reads are not wrapped in a try.
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
            {
                sungchiMode = "1";
                if (inicls.IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
                {
                    sungchiMode = "2";
                }
            }
            // When showJujae is set, this setting call runs on Connsj before any 행 or lesson
            // lookups read the sil or sp_i columns.
            if (showJujae)
            {
                siilsu.hangsa_jujaeyonghap_setting(Connsj);
            }
            // Rows of year_table are split between the two terms by ano. Term 1 takes ano below
            // the second-term start, and term 2 takes ano at or above it. If secondTermStart is
            // empty, no term filter is applied.
            string termFilter = " and ano < " + secondTermStart;
            if (hakgi == "2")
            {
                termFilter = " and ano >= " + secondTermStart;
            }
            if (secondTermStart == "")
            {
                termFilter = "";
            }
            // Only the first matching row for each weekday is read. The query uses positional
            // OleDb parameters, so they must be added in the same order as the '?' marks: aweekt,
            // then aday.
            foreach (string day in days)
            {
                OleDbCommand dayCommand = new OleDbCommand("Select adate, ailsu, anow From year_table Where aweekt = ? and aday = ?" + termFilter, Conny);
                dayCommand.Parameters.AddWithValue("?", weekt);
                dayCommand.Parameters.AddWithValue("?", day);
                reader = dayCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    dayDates.Add(reader[0].ToString());
                    dayNows.Add(reader[2].ToString());
                    string dayType = reader[1].ToString();
                    dayTypes.Add(dayType);
                }
                else
                {
                    dayDates.Add("");
                    dayTypes.Add("");
                    dayNows.Add("0");
                }
                reader.Close();
            }
            // Collects the periods of each day's date in ano order, keeping only ailsu 1, 5, 4 and
            // 11. Index j matches the index into days.
            for (int j = 0; j < dayDates.Count; j++)
            {
                OleDbCommand periodCommand = new OleDbCommand("Select anow, asubj, ailsu From year_table Where adate = ? and ailsu in ('1', '5', '4', '11')" + termFilter + " order by ano", Conny);
                periodCommand.Parameters.AddWithValue("?", dayDates[j]);
                reader = periodCommand.ExecuteReader();
                while (reader.Read())
                {
                    string subject = reader[1].ToString();
                    string periodType = reader[2].ToString();
                    periodNows[j].Add(reader[0].ToString());
                    periodSubjects[j].Add(subject);
                    periodTypes[j].Add(periodType);
                }
                reader.Close();
                // Trailing periods with an empty subject are removed from the end until a
                // non-empty one is found, while blank periods in the middle stay. For example, [a,
                // "", b, "", ""] becomes [a, "", b]. Only three lists are trimmed here because
                // periodContents, periodPages and periodLessons are still empty.
                for (int k = periodSubjects[j].Count - 1; k >= 0; k--)
                {
                    if (!(periodSubjects[j][k] == ""))
                    {
                        break;
                    }
                    periodSubjects[j].RemoveAt(k);
                    periodNows[j].RemoveAt(k);
                    periodTypes[j].RemoveAt(k);
                }
            }
            bool fixYunchasi = false;
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                fixYunchasi = true;
            }
            List<string>[] yunchasiSet = null;
            // Collects each distinct subject table name across all days, as mapped by fixsj_subj,
            // into a comma list. For example, tables X, Y and X give "X,Y". yunchasiSet stays null
            // when the option is off, and get_yunchasi_conv is only called when it is on.
            if (fixYunchasi)
            {
                string subjectNames = "";
                List<string> usedSubjects = new List<string>();
                for (int k = 0; k < periodSubjects.Length; k++)
                {
                    foreach (string periodSubject in periodSubjects[k])
                    {
                        string subjectTable = fixsj_subj(periodSubject);
                        if (subjectTable != "" && !usedSubjects.Contains(subjectTable))
                        {
                            usedSubjects.Add(subjectTable);
                            subjectNames = subjectNames + subjectTable + ",";
                        }
                    }
                }
                yunchasiSet = new simple_hy.Form1(1).get_yunchasiset(subjectNames.TrimEnd(','), Connsj);
            }
            // Each period appends exactly one entry to periodContents, periodPages and
            // periodLessons: a found row, a blank for an empty table name, or "못찾음". This keeps
            // those lists aligned with periodSubjects.
            for (int l = 0; l < days.Length; l++)
            {
                for (int m = 0; m < periodSubjects[l].Count; m++)
                {
                    // found stays false when no source row exists. The period then gets a
                    // "못찾음" content entry, and periodPages and periodLessons get empty entries,
                    // so those lists stay aligned with periodContents.
                    bool found = false;
                    // Type "4" periods look up the 행 table by sgno equal to the period's anow, and
                    // only the first matching row is used.
                    if (periodTypes[l][m] == "4")
                    {
                        OleDbCommand eventCommand = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From 행 Where sgno = ?", Connsj);
                        eventCommand.Parameters.AddWithValue("?", periodNows[l][m]);
                        reader = eventCommand.ExecuteReader();
                        while (reader.Read())
                        {
                            string content = reader[1].ToString();
                            // The yunchasi conversion uses sdan as its key and falls back to sub
                            // when sdan is empty. It runs before the empty-content fallback, so a
                            // "◈" fallback text is never converted.
                            if (fixYunchasi && content != "")
                            {
                                string daname = reader[5].ToString();
                                if (daname == "")
                                {
                                    daname = reader[0].ToString();
                                }
                                content = get_yunchasi_conv(fixsj_subj(reader[2].ToString()), daname, content, yunchasiSet);
                            }
                            if (content == "")
                            {
                                content = "◈" + reader[0].ToString();
                            }
                            // The order of these steps sets the final text: the note in 【】 comes
                            // first, then the sungchi text is appended after it.
                            if (showNote)
                            {
                                string note = reader[3].ToString();
                                if (note != "")
                                {
                                    content = content + "【" + note + "】";
                                }
                            }
                            if (sungchiMode != "")
                            {
                                content += get_sungchi_view(reader[6].ToString(), sungchiMode);
                            }
                            if (showJujae)
                            {
                                try
                                {
                                    if (reader[4].ToString() == "2")
                                    {
                                        // Cell keys are the day index concatenated with the period
                                        // index. With the morning row shown, the period index is
                                        // shifted by one, and the row-building loop below applies
                                        // the same shift. These keys are plain string concatenation, so
                                        // day 1 with period 12 and day 11 with period 2 would both
                                        // give "112". With at most six days, a single-digit day
                                        // keeps keys distinct only while period indexes stay
                                        // within that same digit scheme.
                                        if (showMorning)
                                        {
                                            int cellPeriod = m + 1;
                                            selfStudyCells.Add(l + "" + cellPeriod);
                                        }
                                        else
                                        {
                                            selfStudyCells.Add(l + "" + m);
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // Every found type-4 period gets an event mark, whatever its subject.
                            // In the row loop the event mark wins over the highlight and
                            // self-study marks.
                            if (colorHangsa)
                            {
                                if (showMorning)
                                {
                                    int cellPeriod = m + 1;
                                    eventCells.Add(l + "" + cellPeriod);
                                }
                                else
                                {
                                    eventCells.Add(l + "" + m);
                                }
                            }
                            // For events, the highlight check uses the row's own subj column.
                            // Lesson periods below use the year_table subject instead.
                            if (jundamSubjects.Count > 0 && jundamSubjects.Contains(reader[2].ToString()))
                            {
                                if (showMorning)
                                {
                                    int cellPeriod = m + 1;
                                    highlightCells.Add(l + "" + cellPeriod);
                                }
                                else
                                {
                                    highlightCells.Add(l + "" + m);
                                }
                            }
                            // The lesson numbers come from scs and sct joined with "/", so "2" and
                            // "5" give "2/5".
                            periodLessons[l].Add(reader[9].ToString() + "/" + reader[10].ToString());
                            periodContents[l].Add(content);
                            string page = get_h_page2hml(reader[7].ToString().Trim(), reader[8].ToString().Trim(), reader[2].ToString(), syear);
                            periodPages[l].Add(page);
                            found = true;
                            break;
                        }
                        reader.Close();
                    }
                    else
                    {
                        // The trimmed table name is put into the SQL text directly, so it must
                        // name a table that exists on Connsj.
                        string subjectTable = fixsj_subj(periodSubjects[l][m]).Trim();
                        if (subjectTable != "")
                        {
                            OleDbCommand lessonCommand = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From " + subjectTable + " Where sgno = ?", Connsj);
                            lessonCommand.Parameters.AddWithValue("?", periodNows[l][m]);
                            reader = lessonCommand.ExecuteReader();
                            while (reader.Read())
                            {
                                string content = reader[1].ToString();
                                if (fixYunchasi && content != "")
                                {
                                    content = get_yunchasi_conv(subjectTable, reader[0].ToString(), content, yunchasiSet);
                                }
                                // The ayoung prefix is added after the yunchasi conversion and
                                // before the note and sungchi text.
                                if (bsjOption == "1" && (subjectTable == "통" || subjectTable == "바" || subjectTable == "슬" || subjectTable == "즐"))
                                {
                                    content = "(" + reader[10].ToString() + ")" + content;
                                }
                                if (showNote)
                                {
                                    string note = reader[9].ToString();
                                    if (note != "")
                                    {
                                        content = content + "【" + note + "】";
                                    }
                                }
                                if (sungchiMode != "")
                                {
                                    content += get_sungchi_view(reader[11].ToString(), sungchiMode);
                                }
                                periodContents[l].Add(content);
                                string startPage = reader[4].ToString().Trim();
                                // subjectTable is known to be non-empty here, so indexing [0]
                                // cannot fail. Tables starting with 창 format their pages with
                                // ch_an2 and have "활동" removed, and all other tables use ch5_2hml.
                                if (subjectTable[0].ToString() == "창")
                                {
                                    periodPages[l].Add(ch_an2(startPage, reader[5].ToString().Trim(), syear).Replace("활동", ""));
                                }
                                else
                                {
                                    periodPages[l].Add(ch5_2hml(startPage, reader[5].ToString().Trim()));
                                }
                                periodLessons[l].Add(reader[2].ToString() + "/" + reader[3].ToString());
                                if (showJujae)
                                {
                                    try
                                    {
                                        // For lesson tables, a self-study mark is set when sp_i is
                                        // non-empty. This is a different test from the sil == "2"
                                        // test used for events.
                                        if (reader[8].ToString() != "")
                                        {
                                            if (showMorning)
                                            {
                                                int cellPeriod = m + 1;
                                                selfStudyCells.Add(l + "" + cellPeriod);
                                            }
                                            else
                                            {
                                                selfStudyCells.Add(l + "" + m);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (jundamSubjects.Count > 0 && jundamSubjects.Contains(periodSubjects[l][m]))
                                {
                                    if (showMorning)
                                    {
                                        int cellPeriod = m + 1;
                                        highlightCells.Add(l + "" + cellPeriod);
                                    }
                                    else
                                    {
                                        highlightCells.Add(l + "" + m);
                                    }
                                }
                                found = true;
                                break;
                            }
                            reader.Close();
                        }
                        else
                        {
                            // An empty table name counts as found, so the period gets blank text
                            // rather than "못찾음".
                            found = true;
                            periodPages[l].Add("");
                            periodContents[l].Add("");
                            periodLessons[l].Add("");
                        }
                    }
                    if (!found)
                    {
                        periodContents[l].Add("못찾음");
                        periodPages[l].Add("");
                        periodLessons[l].Add("");
                    }
                }
            }
            // binn rows fill period slots with free text, and w_gyosi_binn turns tagn into a [day,
            // period] pair. Only a slot past the end of the lists, or one whose content is empty,
            // is written, so looked-up content is never overwritten.
            OleDbCommand binnCommand = new OleDbCommand("Select tagn, nae From binn Where weekt = ? and nae <> ''", Conny);
            binnCommand.Parameters.AddWithValue("?", weekt);
            reader = binnCommand.ExecuteReader();
            while (reader.Read())
            {
                string binnText = reader[1].ToString();
                if (!(binnText == ""))
                {
                    int[] position = w_gyosi_binn(reader[0].ToString());
                    int dayIndex = position[0];
                    if (periodContents[dayIndex].Count <= position[1] || periodContents[dayIndex][position[1]] == "")
                    {
                        // The lists are padded with blanks so the target index exists, and all six
                        // lists are padded together to stay aligned. For example, a day with 4
                        // periods and a target period 5 gives missing = 5 + 1 - 4 = 2, and index 5
                        // then gets the text.
                        int missing = position[1] + 1 - periodContents[dayIndex].Count;
                        if (missing > 0)
                        {
                            for (int n = 0; n < missing; n++)
                            {
                                periodContents[dayIndex].Add("");
                                periodSubjects[dayIndex].Add("");
                                periodPages[dayIndex].Add("");
                                periodNows[dayIndex].Add("");
                                periodTypes[dayIndex].Add("");
                                periodLessons[dayIndex].Add("");
                            }
                        }
                        periodContents[dayIndex][position[1]] = binnText;
                    }
                }
            }
            reader.Close();
            // Every day slot, including the unused Saturday slot, is padded with blanks to at
            // least three periods. A day with one period gets two blank periods.
            for (int d = 0; d < periodSubjects.Length; d++)
            {
                int missing = 3 - periodSubjects[d].Count;
                if (missing > 0)
                {
                    for (int n = 0; n < missing; n++)
                    {
                        periodContents[d].Add("");
                        periodSubjects[d].Add("");
                        periodPages[d].Add("");
                        periodNows[d].Add("");
                        periodTypes[d].Add("");
                        periodLessons[d].Add("");
                    }
                }
            }
            // useLayout is always true here. The 8-point defaults remain only when the weekset
            // checks below fail or a size does not parse.
            bool useLayout = true;
            float fontSize7 = 8f;
            float fontSize6 = 8f;
            float fontSize0 = 8f;
            string backgroundNo = "0";
            string fontName6 = "굴림";
            string fontName7 = "굴림";
            string fontName0 = "굴림";
            if (useLayout)
            {
                // Fields are separated by 'ロ'. Both the default weekset and the active weekset
                // need at least 13 fields, or no font settings are added at all. yangsicmy picks
                // the app-level weektable.ini over the one under dbpath.
                string[] defaultWeekSet = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "weekset").Split('ロ');
                string[] weekSetValues = yangsicmy ? inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ') : inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
                if (defaultWeekSet.Length >= 13 && weekSetValues.Length >= 13)
                {
                    string[] fontSet = yangsicmy ? inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split('ロ') : inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontset").Split('ロ');
                    // When fontset has fewer than four fields, all four slots fall back to weekset
                    // field 7.
                    if (fontSet.Length < 4)
                    {
                        fontSet = new string[4] { weekSetValues[7], weekSetValues[7], weekSetValues[7], weekSetValues[7] };
                    }
                    string[] fontSizes = yangsicmy ? inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split('ロ') : inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontsize").Split('ロ');
                    if (fontSizes.Length < 11)
                    {
                        fontSizes = new string[11] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }
                    // Each size value gets "00" appended as text, so a size "8" is sent as "800".
                    fontSettings.Add("レ폰트0レヲ" + weekSetValues[7]);
                    fontSettings.Add("レ크기0レヲ" + fontSizes[4] + "00");
                    // The font name is assigned before the size is parsed. A non-numeric size
                    // therefore keeps the new name together with the 8-point default size.
                    try
                    {
                        fontName0 = weekSetValues[7];
                        fontSize0 = float.Parse(fontSizes[4]);
                    }
                    catch
                    {
                    }
                    fontSettings.Add("レ폰트1レヲ" + weekSetValues[6]);
                    fontSettings.Add("レ크기1レヲ" + fontSizes[3] + "00");
                    fontSettings.Add("レ폰트2レヲ" + weekSetValues[4]);
                    fontSettings.Add("レ크기2レヲ" + fontSizes[1] + "00");
                    fontSettings.Add("レ폰트3レヲ" + weekSetValues[5]);
                    fontSettings.Add("レ크기3レヲ" + fontSizes[2] + "00");
                    fontSettings.Add("レ폰트4レヲ" + weekSetValues[8]);
                    fontSettings.Add("レ크기4レヲ" + fontSizes[6] + "00");
                    fontSettings.Add("レ폰트5レヲ" + weekSetValues[3]);
                    fontSettings.Add("レ크기5レヲ" + fontSizes[0] + "00");
                    fontSettings.Add("レ폰트6レヲ" + fontSet[0]);
                    fontSettings.Add("レ크기6レヲ" + fontSizes[7] + "00");
                    try
                    {
                        fontName6 = fontSet[0];
                        fontSize6 = float.Parse(fontSizes[7]);
                    }
                    catch
                    {
                    }
                    fontSettings.Add("レ폰트7レヲ" + fontSet[2]);
                    fontSettings.Add("レ크기7レヲ" + fontSizes[9] + "00");
                    try
                    {
                        fontName7 = fontSet[2];
                        fontSize7 = float.Parse(fontSizes[9]);
                    }
                    catch
                    {
                    }
                    fontSettings.Add("14079702ヲ" + weekSetValues[9]);
                    fontSettings.Add("15198183ヲ" + weekSetValues[10]);
                    fontSettings.Add("15987699ヲ" + weekSetValues[11]);
                    // backgroundNo stays "0" unless weekset field 2 holds some other value.
                    if (weekSetValues[2] != "0")
                    {
                        backgroundNo = weekSetValues[2];
                    }
                }
            }
            // Each label is getdd2 of the date, a line break, and the day mark at the same index.
            // A day with no date gets an empty label.
            List<string> dayLabels = new List<string>();
            string[] dayMarks = new string[6] { "(월)", "(화)", "(수)", "(목)", "(금)", "(토)" };
            for (int d = 0; d < days.Length; d++)
            {
                if (dayDates[d] != "")
                {
                    dayLabels.Add(getdd2(dayDates[d]) + "\r\n" + dayMarks[d]);
                }
                else
                {
                    dayLabels.Add("");
                }
            }
            string sectionFlags = "";
            int extraCount = 0;
            bool useBackground = false;
            // This reads the same source as weekSetValues. Split always returns at least one
            // element, so weekSet[0] exists. weekSet[1] is read inside a try, so a one-field value
            // leaves useBackground false.
            string[] weekSet = yangsicmy ? inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ') : inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
            if (useLayout)
            {
                if (weekSet.Length >= 1 && weekSet[0] != "주간학습안내")
                {
                    headerItems.Add("주간학습안내ヲ" + weekSet[0]);
                }
                try
                {
                    if (weekSet[1] == "1")
                    {
                        useBackground = true;
                    }
                }
                catch
                {
                }
            }
            // sectionFlags is always six characters, one per section, in this order: guljae,
            // hangsa, bang, home notice, suh, sisu. The height code below reads positions 1 to 5
            // by index, so this order must not change.
            string guljaeInfo = "0";
            if (showGuljae)
            {
                sectionFlags += "1";
                // load_guljae_info adds its entries to headerItems and returns the guljaeInfo
                // string that is passed to the maker.
                guljaeInfo = load_guljae_info(headerItems);
            }
            else
            {
                sectionFlags += "0";
                guljaeInfo = "0";
            }
            string schoolName = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2");
            // The ahak key is used when the ahak2 read yields "error".
            if (schoolName == "error")
            {
                schoolName = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak");
            }
            if (aban == "")
            {
                aban = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aban");
            }
            // Each optional part ends with a space, and the result is trimmed. For example, with
            // only the grade and class flags set, syear "3" and aban "2" give "3학년 2반". An empty
            // label becomes a single space.
            string classLabel = "";
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6") == "1")
            {
                classLabel = schoolName + "초등학교 ";
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6a") == "1")
            {
                classLabel = classLabel + syear + "학년 ";
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6b") == "1")
            {
                classLabel = classLabel + aban + "반 ";
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check_name") == "1")
            {
                classLabel = classLabel + "담임 " + inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aname");
            }
            classLabel = classLabel.Trim();
            if (classLabel == "")
            {
                classLabel = " ";
            }
            headerItems.Add("レ학교학년반ヲ" + classLabel);
            headerItems.Add("レ기간ヲ" + gigan);
            List<string> morningTitles = new List<string>();
            List<string> materials = new List<string>();
            List<string> bangItems = new List<string>();
            // Materials, morning titles and after-school items are indexed by position in yuil
            // order. Later code reads them by day index, and a shown day without a row gets
            // empty text.
            OleDbCommand materialCommand = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= " + weekt + " and hakgi = ? order by yuil", Conny);
            materialCommand.Parameters.AddWithValue("?", hakgi);
            reader = materialCommand.ExecuteReader();
            while (reader.Read())
            {
                materials.Add(reader[0].ToString());
                morningTitles.Add(reader[1].ToString());
                bangItems.Add(reader[2].ToString());
            }
            reader.Close();
            // The hangsa flag is "1" and the section is counted only when get_week_hangsa returns
            // non-empty text.
            if (showHangsa)
            {
                string hangsa_an_hml = get_week_hangsa(syear, hakgi, firstTermStart, weekt, Connsmmd);
                if (hangsa_an_hml != "")
                {
                    sectionFlags += "1";
                    extraCount++;
                    extraItems.Add("レhヲ" + hangsa_an_hml);
                }
                else
                {
                    sectionFlags += "0";
                }
            }
            else
            {
                sectionFlags += "0";
            }
            if (showBang)
            {
                sectionFlags += "1";
                extraCount++;
                // One after-school item is added per shown day.
                for (int d = 0; d < days.Length; d++)
                {
                    extraItems.Add("レb" + d + "ヲ" + (d < bangItems.Count ? bangItems[d] : ""));
                }
            }
            else
            {
                sectionFlags += "0";
            }
            string gajungtongsin_hml = "";
            // The home-notice section is flagged and counted even when get_gajungtongsin returns
            // empty text.
            if (showHomeNotice)
            {
                sectionFlags += "1";
                extraCount++;
                gajungtongsin_hml = get_gajungtongsin(hakgi, weekt, Conny);
                extraItems.Add("レgヲ" + gajungtongsin_hml);
            }
            else
            {
                sectionFlags += "0";
            }
            int suhCount = 0;
            if (showSuhNae)
            {
                string suhText = "";
                List<string> suhList = new List<string>();
                // The list's own count is overwritten by the out value from get_suhnae2, which is
                // the count used later for the suh height.
                suhList = siilsu.suh_nae(weekt, dbpath);
                suhCount = suhList.Count;
                int suhWidth = 800;
                suhText = get_suhnae2(suhList, suhWidth, out suhCount);
                if (suhText != "")
                {
                    sectionFlags += "1";
                    extraCount++;
                    extraItems.Add("レpヲ" + suhText);
                }
                else
                {
                    sectionFlags += "0";
                }
            }
            else
            {
                sectionFlags += "0";
            }
            string sisuCode = "";
            if (showSisu)
            {
                sectionFlags += "1";
                extraCount++;
                // set_sisu_table_hml adds its entries to extraItems, and its return value becomes
                // the suffix of styleCode.
                sisuCode = set_sisu_table_hml(extraItems, syear, useLayout, hakgi, siilsu, weekt, dbpath, Conny);
            }
            else
            {
                sectionFlags += "0";
            }
            // Each day runs in its own try. A failure shows a message box and skips that day's
            // line count, then the loop continues with the next day.
            for (int d = 0; d < days.Length; d++)
            {
                try
                {
                    int lineCount = 0;
                    string dayType = dayTypes[d];
                    // Teaching days produce an optional morning row, then one row per period,
                    // padding and binn slots included. Fields are label, subject, content,
                    // lessons, pages and materials, in that order.
                    if (dayType == "1" || dayType == "4" || dayType == "5" || dayType == "11")
                    {
                        int periodCount = periodSubjects[d].Count;
                        if (showMorning)
                        {
                            periodCount++;
                        }
                        lineCount = periodCount;
                        if (showMorning)
                        {
                            rows.Add(dayLabels[d] + "もも< 아침 활동 >  " + (d < morningTitles.Count ? morningTitles[d] : "") + "ももも" + (d < materials.Count ? materials[d] : "") + "は" + d);
                            rowStylesA.Add("もも22も22も22も");
                            rowStylesB.Add("もも5ももも");
                            rowStylesC.Add("ももももも");
                        }
                        for (int p = 0; p < periodSubjects[d].Count; p++)
                        {
                            string row = dayLabels[d];
                            string subjectName = ch2(periodSubjects[d][p]);
                            // For grades 1 and 2, the four integrated subject codes take their
                            // display name from ch_tong2 and the period's page text instead of
                            // ch2.
                            if ((syear == "1" || syear == "2") && (periodSubjects[d][p] == "바" || periodSubjects[d][p] == "슬" || periodSubjects[d][p] == "즐" || periodSubjects[d][p] == "통"))
                            {
                                subjectName = ch_tong2(periodPages[d][p], periodSubjects[d][p]);
                            }
                            row = row + "も" + conv_hakja_subjname(subjectName, syear, 3, true);
                            row = row + "も" + periodContents[d][p];
                            row = row + "も" + periodLessons[d][p];
                            row = row + "も" + periodPages[d][p];
                            row = row + "も" + (d < materials.Count ? materials[d] : "") + "は" + d;
                            rows.Add(row);
                            rowStylesB.Add("ももももも");
                            rowStylesC.Add("ももももも");
                            // This uses the same key scheme that filled the mark lists. When a
                            // cell has several marks, style 17 (event) wins over 18 (highlight),
                            // which wins over 19 (self-study).
                            string cellKey = showMorning ? d + "" + (p + 1) : d + "" + p;
                            if (eventCells.Contains(cellKey))
                            {
                                rowStylesA.Add("もも17ももも");
                            }
                            else if (highlightCells.Contains(cellKey))
                            {
                                rowStylesA.Add("もも18ももも");
                            }
                            else if (selfStudyCells.Contains(cellKey))
                            {
                                rowStylesA.Add("もも19ももも");
                            }
                            else
                            {
                                rowStylesA.Add("ももももも");
                            }
                        }
                    }
                    else if (dayType == "0" || dayType == "3" || dayType == "7" || dayType == "31" || dayType == "50")
                    {
                        // Types 0, 3, 7, 31 and 50 take a single row. Type 7 gets a fixed name,
                        // and the others get their name from get_hhname for the date.
                        lineCount = 1;
                        string holidayName;
                        if (dayType == "7")
                        {
                            holidayName = "토요휴업일";
                        }
                        else
                        {
                            holidayName = get_hhname(dayDates[d], Connsmmd);
                        }
                        string holidayText = rrnn2(holidayName);
                        rows.Add(dayLabels[d] + "もも" + holidayText + "ももももは" + d);
                        rowStylesA.Add("も23も24も24も24も25");
                        rowStylesB.Add("もも5ももも");
                        rowStylesC.Add("もも24ももも");
                    }
                    else if (dayType == "6")
                    {
                        lineCount = 1;
                        string eventName = get_hhname(dayDates[d], Connsmmd);
                        string eventText = rrnn2(eventName);
                        rows.Add(dayLabels[d] + "もも" + eventText + "もももは" + d);
                        rowStylesA.Add("も33も34も34も34も35");
                        rowStylesB.Add("もも5ももも");
                        rowStylesC.Add("もも24ももも");
                    }
                    else if (dayType == "9" || dayType == "19")
                    {
                        // Type 19 is always 학년말방학. For type 9 the day is a summer vacation unless
                        // its anow is above summer_bang_last_anow: with a limit of 95, anow 150
                        // gives 겨울방학. When the limit stayed 0, any positive anow gives 겨울방학, and
                        // an unparsable anow gives 방학.
                        lineCount = 1;
                        string vacationName = "여름방학";
                        try
                        {
                            if (dayType == "19")
                            {
                                vacationName = "학년말방학";
                            }
                            else if (int.Parse(dayNows[d]) > summer_bang_last_anow)
                            {
                                vacationName = "겨울방학";
                            }
                        }
                        catch
                        {
                            vacationName = "방학";
                        }
                        string vacationText = rrnn2(vacationName);
                        rows.Add(dayLabels[d] + "もも" + vacationText + "もももは" + d);
                        rowStylesA.Add("も30も31も31も31も32");
                        rowStylesB.Add("もも5ももも");
                        rowStylesC.Add("もも24ももも");
                    }
                    dayLineCounts.Add(lineCount);
                }
                catch
                {
                    MessageBox.Show("진도표 데이터 에러 발생");
                }
            }
            // tableOptions holds 0 and 5, and pageOptions holds "6". These are passed to the maker
            // as they are.
            Cursor.Current = Cursors.Default;
            tableData.Add(rows);
            headerData.Add(headerItems);
            extraData.Add(extraItems);
            tableOptions.Add(0);
            tableOptions.Add(5);
            extraCounts.Add(extraCount);
            List<string> pageOptions = new List<string> { "6" };
            styleDataA.Add(rowStylesA);
            styleDataB.Add(rowStylesB);
            styleDataC.Add(rowStylesC);
            // The name is built from the title, grade, class and fix_gigan_sanvename of the period
            // text, with spaces removed. For example, it starts with "주간학습안내_3학년_2반_".
            // fix_hwpfilename then adjusts the result.
            string fileName_only = ("주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan)).Replace(" ", "");
            fileName_only = fix_hwpfilename(fileName_only);
            string templateName = "weektable2jn";
            // These fonts are only used to measure wrapped lines for the height estimate.
            Font font = new Font(fontName6, fontSize7);
            Font font2 = new Font(fontName7, fontSize6);
            // The cast applies to the size before the multiplication, so a size of 8.5 gives 8 *
            // 100 = 800.
            int lineHeight = (int)fontSize7 * 100;
            int lineHeight2 = (int)fontSize6 * 100;
            // extraHeight adds up the height of each flagged section. Hangsa and sisu have fixed
            // heights, while bang, home notice and suh are sized from their measured or counted
            // lines.
            int extraHeight = 0;
            if (sectionFlags[1].ToString() == "1")
            {
                extraHeight += 1466;
            }
            if (sectionFlags[2].ToString() == "1")
            {
                int bangLines = get_boxlines_array(bangItems, 109f, font);
                int bangHeight = get_line_anurri_height(bangLines, 2082, lineHeight, lineHeight);
                extraHeight += bangHeight;
            }
            if (sectionFlags[3].ToString() == "1")
            {
                int noticeLines = get_boxlines(gajungtongsin_hml, 619f, font2);
                int noticeHeight = get_line_anurri_height(noticeLines, 2176, lineHeight2 - 650, lineHeight2 + 160);
                extraHeight += noticeHeight;
            }
            if (sectionFlags[4].ToString() == "1")
            {
                int suhHeight = get_line_anurri_height(suhCount, 1466, lineHeight + 60, lineHeight + 160);
                extraHeight += suhHeight;
            }
            if (sectionFlags[5].ToString() == "1")
            {
                extraHeight += 3200;
            }
            // Materials taller than their day's rows add height only for the overflow. For
            // example, materials wrapping to 5 lines on a day with 3 rows add
            // get_line_anurri_height(2, 800, 800). Days without a line count are skipped.
            if (countMaterialLines)
            {
                int materialHeight = 0;
                for (int d = 0; d < materials.Count; d++)
                {
                    if (materials[d] != "" && dayLineCounts.Count > d)
                    {
                        int materialLines = get_boxlines(materials[d], 99f, font);
                        int dayLines = dayLineCounts[d];
                        int overflow = materialLines - dayLines;
                        if (overflow > 0)
                        {
                            int overflowHeight = get_line_anurri_height(overflow, 800, 800);
                            materialHeight += overflowHeight;
                        }
                    }
                }
                extraHeight += materialHeight;
            }
            // The table height is the result for the 8753 base with the section heights taken into
            // account. The morning row adds 1000 on top, and otherwise 500 is added.
            int tableHeight = get_table_max_height(8753, extraHeight, false);
            if (showMorning)
            {
                tableHeight += 1000;
            }
            else
            {
                tableHeight += 500;
            }
            // Both fonts are disposed only after all get_boxlines calls have measured with them.
            font.Dispose();
            font2.Dispose();
            // Even grades are mapped down to the odd grade below them (2→1, 4→3, 6→5), and other
            // values stay as they are. For example, syear "4" with an empty sisuCode gives
            // styleCode "s3".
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
            string styleCode = "s" + gradeGroup + sisuCode;
            // The rows, the three style lists, the header and extra items, the sectionFlags, the
            // line counts and the computed height all go to the maker in one positional call. The
            // literal arguments are passed through as they stand.
            hml_maker_weektable2jn(templateName, tableData, null, null, null, headerData, extraData, fileName_only, tableOptions, true, false, true, "010", 6, "11111111", 3, extraCounts, "", styleDataA, styleDataC, fontSettings, true, null, 1084, tableHeight, null, false, 1, "", "", "", "", "", "", null, pageOptions, sectionFlags, dayLineCounts, useBackground, styleCode, guljaeInfo, styleDataB, fontSize0, backgroundNo, fontName0);
            // The name is returned without checking anything the maker call reports.
            return fileName_only;
        }
    }
}
