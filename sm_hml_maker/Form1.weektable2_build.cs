/*
 * Builds one weekly class timetable and hands it to hml_maker_weektable2, returning the derived
 * file name, or an empty string when sm_md.mdb is absent under dbpath. Switches come from several
 * ini files. Shown days and their periods come from year_table via Conny, and each period's lesson
 * text comes from its subject's table or the 행 table via Connsj. binn notes fill empty cells. The
 * per-day lists of ids, subjects, types, contents, pages and hours stay index-aligned until rows
 * are built. Optional sections are recorded as characters in sectionFlags, whose positions later
 * size the table height.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;

using dravalio.schoolmaster;

namespace dravalio.schoolmaster.sm_hml_maker
{
	public partial class Form1 : System.Windows.Forms.Form
    {
        public string h_weektable2(string syear, string aban, string hakgi
            , string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy
            , System.Data.OleDb.OleDbConnection Connsj
            , System.Data.OleDb.OleDbConnection Conny
            , System.Data.OleDb.OleDbConnection Connsmmd)
        {
            // Each *Sets list gets exactly one inner list near the end, so the renderer receives a
            // single page. Every branch that adds to rows also adds one entry each to cellColors,
            // cellMarks and cellLines. Each of these entries splits on 'も' into six fields, so the
            // four lists stay parallel row by row.
            System.Collections.Generic.List<System.Collections.Generic.List<string>> rowSets = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            System.Collections.Generic.List<System.Collections.Generic.List<string>> headerSets = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            System.Collections.Generic.List<System.Collections.Generic.List<string>> sectionSets = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            System.Collections.Generic.List<System.Collections.Generic.List<string>> cellColorSets = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            System.Collections.Generic.List<System.Collections.Generic.List<string>> cellMarkSets = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            System.Collections.Generic.List<System.Collections.Generic.List<string>> cellLineSets = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
            System.Collections.Generic.List<int> startIndexes = new System.Collections.Generic.List<int>();
            System.Collections.Generic.List<int> sectionCounts = new System.Collections.Generic.List<int>();
            System.Collections.Generic.List<string> fontSettings = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> headerItems = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> sectionItems = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> cellColors = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> cellMarks = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> cellLines = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<int> dayRowCounts = new System.Collections.Generic.List<int>();
            // Cell keys are the day index followed by the period's row position, as text. For
            // example, day 2 at period index 3 with the morning row on is keyed "24". Event,
            // specialist and integrated keys later select colour codes 17, 18 and 19, in that
            // order of precedence.
            System.Collections.Generic.List<string> integratedCells = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> specialistCells = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> eventCells = new System.Collections.Generic.List<string>();
            // dbpath is joined by plain concatenation here and in every ini path below, so it is
            // expected to be empty or to end with a path separator.
            if (!File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }
            Cursor.Current = Cursors.WaitCursor;
            // siilsuForm is created with argument 1 and serves st2num1, the integrated-marking
            // setup, suh_nae and the sisu table below.
            dravalio.schoolmaster.g_siilsu_get.Form1 siilsuForm = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            // int.Parse throws on a non-numeric weekt before any query runs. weekNumber is later
            // written directly into the junbimul query text.
            int weekNumber = int.Parse(weekt);
            if (hakgi == "2")
            {
                // st2num1 is computed from Connsmmd only for the second term and only while it
                // still holds -1, so the value is kept across calls on the same form.
                if (st2num1 == -1)
                {
                    st2num1 = siilsuForm.banghak2st1(Connsmmd);
                }
            }
            // s_anmax is the st2 value of the u1 = '2' row and firstTermStart that of the u1 = '1'
            // row. Each reader is read once without checking Read's result, so both rows are
            // expected to exist.
            OleDbCommand secondTermCommand = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
            OleDbDataReader reader = secondTermCommand.ExecuteReader();
            reader.Read();
            string s_anmax = reader[0].ToString();
            reader.Close();
            OleDbCommand firstTermCommand = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
            reader = firstTermCommand.ExecuteReader();
            reader.Read();
            string firstTermStart = reader[0].ToString();
            reader.Close();
            // summer_bang_last_anow is loaded only while it is still 0, from the anow of the
            // year_table row just before s_anmax. For example, s_anmax "120" reads ano 119. Only
            // the first row is used, and the value later picks the label of a type 9 day.
            if (summer_bang_last_anow == 0 && s_anmax != "")
            {
                int lastSummerNo = int.Parse(s_anmax) - 1;
                OleDbCommand lastDayCommand = new OleDbCommand("Select anow From year_table Where ano = " + lastSummerNo, Conny);
                reader = lastDayCommand.ExecuteReader();
                while (reader.Read())
                {
                    summer_bang_last_anow = int.Parse(reader[0].ToString());
                    break;
                }
                reader.Close();
            }
            // An empty syear falls back to ayear in usd.ini under dbpath. aban gets the same kind
            // of fallback only further down, after fileTitle is built, so the title uses aban as
            // it was passed in.
            if (syear == "")
            {
                syear = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "ayear");
            }
            string bsjOption = inicls.IniControl.getIni(".\\smm.ini", "jugan", "bsj");
            string[] dayNames = new string[5] { "월", "화", "수", "목", "금" };
            // Six day names are used only when toyoil is "6". dayNames.Length then bounds the day,
            // content, label, notice and row loops. fix_gigan rewrites gigan only in the five-day
            // case.
            if (inicls.IniControl.getIni(".\\weektable.ini", "weektable", "toyoil") == "6")
            {
                dayNames = new string[6] { "월", "화", "수", "목", "금", "토" };
            }
            else
            {
                gigan = fix_gigan(gigan, weekt, Conny);
            }
            // fix_gigan_sanvename shapes gigan for the title. In the five-day case gigan has
            // already gone through fix_gigan at this point.
            string fileTitle = "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan);
            System.Collections.Generic.List<string> dayNos = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> dayDates = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> dayTypes = new System.Collections.Generic.List<string>();
            // Index j of each of these six arrays is day position j in dayNames, and entry m
            // within a day is that day's m-th period. The six lists of a day must keep equal
            // length, because later code reads periodContents, periodPages and periodHours with
            // the same period index.
            System.Collections.Generic.List<string>[] periodIds = new System.Collections.Generic.List<string>[6] { new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() };
            System.Collections.Generic.List<string>[] periodSubjects = new System.Collections.Generic.List<string>[6] { new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() };
            System.Collections.Generic.List<string>[] periodTypes = new System.Collections.Generic.List<string>[6] { new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() };
            System.Collections.Generic.List<string>[] periodContents = new System.Collections.Generic.List<string>[6] { new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() };
            System.Collections.Generic.List<string>[] periodPages = new System.Collections.Generic.List<string>[6] { new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() };
            System.Collections.Generic.List<string>[] periodHours = new System.Collections.Generic.List<string>[6] { new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>(), new System.Collections.Generic.List<string>() };
            bool showUnit = true;
            string bigOption = "0";
            bool showMorning = false;
            bool showPrepItems = false;
            bool showNotices = false;
            bool showHomeLetter = false;
            bool showSuhnae = false;
            bool markIntegrated = false;
            bool showGuljae = false;
            bool showSisuTable = false;
            bool showEvents = false;
            string sungchiMode = "";
            bool colorEvents = false;
            System.Collections.Generic.List<string> specialistSubjects = new System.Collections.Generic.List<string>();
            // Each flag read sits in its own try block, so a failing read leaves that flag at its
            // default and the next read still runs. The check5 and viewsungchi reads below are not
            // wrapped, so an exception there propagates out of the method.
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1")
                {
                    showSisuTable = true;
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
                    markIntegrated = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color") == "1")
                {
                    // jundam_color_nn is split on commas and empty items are skipped, so "A,,B,"
                    // yields the two names A and B.
                    string[] subjectNames = inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(',');
                    foreach (string subjectName in subjectNames)
                    {
                        if (subjectName != "")
                        {
                            specialistSubjects.Add(subjectName);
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
                    colorEvents = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1")
                {
                    showSuhnae = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1")
                {
                    showHomeLetter = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check8") == "1")
                {
                    showNotices = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1")
                {
                    showPrepItems = true;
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
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check5") == "1")
            {
                showUnit = true;
            }
            try
            {
                // A bigop value of "error" becomes "0". Later, "1" puts the stjun text before the
                // unit text and "2" puts it after; any other value leaves the unit text alone.
                bigOption = inicls.IniControl.getIni(".\\sett.ini", "set", "bigop");
                if (bigOption == "error")
                {
                    bigOption = "0";
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa") == "1")
                {
                    showEvents = true;
                }
            }
            catch
            {
            }
            // sungchiMode stays empty unless viewsungchi is "1". It is then "1", or "2" when
            // sungchicode in printhml.ini is also "1", and it is passed to get_sungchi_view for
            // every found period.
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
            {
                sungchiMode = "1";
                if (inicls.IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
                {
                    sungchiMode = "2";
                }
            }
            // hangsa_jujaeyonghap_setting runs on Connsj before any period lookup, and only when
            // integrated marking is on.
            if (markIntegrated)
            {
                siilsuForm.hangsa_jujaeyonghap_setting(Connsj);
            }
            // Every year_table query below carries this filter, so a week number shared by both
            // terms resolves to the requested term only. An empty s_anmax applies no filter.
            string termCondition = " and ano < " + s_anmax;
            if (hakgi == "2")
            {
                termCondition = " and ano >= " + s_anmax;
            }
            if (s_anmax == "")
            {
                termCondition = "";
            }
            // The first year_table row matching this week and the day name gives the date, the day
            // type from ailsu and the anow number. A day without a row gets an empty date, an
            // empty type and anow "0", so dayDates, dayTypes and dayNos always hold one entry per
            // day name.
            foreach (string dayName in dayNames)
            {
                OleDbCommand dayCommand = new OleDbCommand("Select adate, ailsu, anow From year_table Where aweekt = ? and aday = ?" + termCondition, Conny);
                dayCommand.Parameters.AddWithValue("@aweekt", weekt);
                dayCommand.Parameters.AddWithValue("@aday", dayName);
                reader = dayCommand.ExecuteReader();
                if (reader.HasRows)
                {
                    reader.Read();
                    dayDates.Add(reader[0].ToString());
                    dayNos.Add(reader[2].ToString());
                    string dayType = reader[1].ToString();
                    dayTypes.Add(dayType);
                }
                else
                {
                    dayDates.Add("");
                    dayTypes.Add("");
                    dayNos.Add("0");
                }
                reader.Close();
            }
            // A day's periods are the rows sharing its date whose ailsu is 1, 5, 4 or 11, in ano
            // order. Type 4 rows are later looked up in the 행 table; the others are looked up by
            // subject table.
            for (int j = 0; j < dayDates.Count; j++)
            {
                OleDbCommand periodCommand = new OleDbCommand("Select anow, asubj, ailsu From year_table Where adate = ? and ailsu in ('1', '5', '4', '11')" + termCondition + " order by ano", Conny);
                periodCommand.Parameters.AddWithValue("@adate", dayDates[j]);
                reader = periodCommand.ExecuteReader();
                while (reader.Read())
                {
                    string subject = reader[1].ToString();
                    string periodType = reader[2].ToString();
                    periodIds[j].Add(reader[0].ToString());
                    periodSubjects[j].Add(subject);
                    periodTypes[j].Add(periodType);
                }
                reader.Close();
                // Trailing empty subjects are removed from the back of all three lists together,
                // while empty subjects between filled ones stay. For example, subjects A, "", B,
                // "", "" keep A, "", B.
                for (int last = periodSubjects[j].Count - 1; last >= 0; last--)
                {
                    if (!(periodSubjects[j][last] == ""))
                    {
                        break;
                    }
                    periodSubjects[j].RemoveAt(last);
                    periodIds[j].RemoveAt(last);
                    periodTypes[j].RemoveAt(last);
                }
            }
            // With yunchasifix set, every distinct non-empty fixsj_subj result across all six days
            // is joined with commas, the trailing comma is removed, and the list goes with Connsj
            // to get_yunchasiset. Otherwise yunchasiSet stays null and get_yunchasi_conv is never
            // called.
            bool fixYunchasi = false;
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                fixYunchasi = true;
            }
            System.Collections.Generic.List<string>[] yunchasiSet = null;
            if (fixYunchasi)
            {
                string subjectList = "";
                System.Collections.Generic.List<string> usedSubjects = new System.Collections.Generic.List<string>();
                for (int k = 0; k < periodSubjects.Length; k++)
                {
                    foreach (string periodSubject in periodSubjects[k])
                    {
                        string fixedSubject = fixsj_subj(periodSubject);
                        if (fixedSubject != "" && !usedSubjects.Contains(fixedSubject))
                        {
                            usedSubjects.Add(fixedSubject);
                            subjectList = subjectList + fixedSubject + ",";
                        }
                    }
                }
                yunchasiSet = new dravalio.schoolmaster.simple_hy.Form1(1).get_yunchasiset(subjectList.TrimEnd(','), Connsj);
            }
            for (int l = 0; l < dayNames.Length; l++)
            {
                // For each period, every branch appends exactly one contents entry. When nothing
                // is found, "못찾음" is added to contents and pages and hours get empty entries.
                for (int m = 0; m < periodSubjects[l].Count; m++)
                {
                    bool found = false;
                    // Type 4 periods read the 행 row whose sgno equals the period's anow. Other
                    // periods read the table named by fixsj_subj of the subject. In both branches
                    // only the first matching row is used, because the loop breaks after it.
                    if (periodTypes[l][m] == "4")
                    {
                        OleDbCommand eventCommand = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From 행 Where sgno = ?", Connsj);
                        eventCommand.Parameters.AddWithValue("@sgno", periodIds[l][m]);
                        reader = eventCommand.ExecuteReader();
                        while (reader.Read())
                        {
                            string content = reader[1].ToString();
                            // The unit passed to get_yunchasi_conv is sdan, or sub when sdan is
                            // empty. subj goes through fixsj_subj so it matches the names gathered
                            // for yunchasiSet.
                            if (fixYunchasi && content != "")
                            {
                                string sd = reader[5].ToString();
                                if (sd == "")
                                {
                                    sd = reader[0].ToString();
                                }
                                content = get_yunchasi_conv(fixsj_subj(reader[2].ToString()), sd, content, yunchasiSet);
                            }
                            // With showUnit on, content becomes the unit text, a space, weekc2 and
                            // the content. The unit is sdan, or "◈" plus sub when sdan is empty.
                            // Row building later splits the finished text on 'ノ'.
                            if (showUnit)
                            {
                                string unitText = reader[5].ToString();
                                if (unitText == "")
                                {
                                    unitText = "◈" + reader[0].ToString();
                                }
                                content = unitText + " " + weekc2 + content;
                            }
                            // Content still empty at this point falls back to "◈" plus sub, so a
                            // found event period always carries some text.
                            if (content == "")
                            {
                                content = "◈" + reader[0].ToString();
                            }
                            if (showPrepItems)
                            {
                                string prepItems = reader[3].ToString();
                                if (prepItems != "")
                                {
                                    content = content + "【" + prepItems + "】";
                                }
                            }
                            if (sungchiMode != "")
                            {
                                content += get_sungchi_view(reader[6].ToString(), sungchiMode);
                            }
                            // A sil value of "2" marks the cell as integrated. Because of the try
                            // block, a failure reading the column leaves the cell unmarked while
                            // the period is still recorded.
                            if (markIntegrated)
                            {
                                try
                                {
                                    if (reader[4].ToString() == "2")
                                    {
                                        if (showMorning)
                                        {
                                            int shifted = m + 1;
                                            integratedCells.Add(l.ToString() + shifted.ToString());
                                        }
                                        else
                                        {
                                            integratedCells.Add(l.ToString() + m.ToString());
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // With hangsa_color on, every found event period is keyed for
                            // colouring, whatever its content.
                            if (colorEvents)
                            {
                                if (showMorning)
                                {
                                    int shifted = m + 1;
                                    eventCells.Add(l.ToString() + shifted.ToString());
                                }
                                else
                                {
                                    eventCells.Add(l.ToString() + m.ToString());
                                }
                            }
                            // Here the specialist list is matched against the subj column of the 행
                            // row.
                            if (specialistSubjects.Count > 0 && specialistSubjects.Contains(reader[2].ToString()))
                            {
                                if (showMorning)
                                {
                                    int shifted = m + 1;
                                    specialistCells.Add(l.ToString() + shifted.ToString());
                                }
                                else
                                {
                                    specialistCells.Add(l.ToString() + m.ToString());
                                }
                            }
                            // Hours are scs and sct joined by '/', so 3 and 40 give "3/40". Pages
                            // come from get_h_page2 with the trimmed sgs and sgt, the subj value
                            // and syear.
                            periodHours[l].Add(reader[9].ToString() + "/" + reader[10].ToString());
                            periodContents[l].Add(content);
                            string page = get_h_page2(reader[7].ToString().Trim(), reader[8].ToString().Trim(), reader[2].ToString(), syear);
                            periodPages[l].Add(page);
                            found = true;
                            break;
                        }
                        reader.Close();
                    }
                    else
                    {
                        // The subject is normalised by fixsj_subj and trimmed to name the table.
                        // Any ']' is removed before the name is placed in brackets, and the row
                        // itself is selected through the sgno parameter.
                        string h_subjv = fixsj_subj(periodSubjects[l][m]).Trim();
                        if (h_subjv != "")
                        {
                            OleDbCommand subjectCommand = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From [" + h_subjv.Replace("]", "") + "] Where sgno = ?", Connsj);
                            subjectCommand.Parameters.AddWithValue("@sgno", periodIds[l][m]);
                            reader = subjectCommand.ExecuteReader();
                            while (reader.Read())
                            {
                                string content = reader[1].ToString();
                                if (fixYunchasi && content != "")
                                {
                                    content = get_yunchasi_conv(h_subjv, reader[0].ToString(), content, yunchasiSet);
                                }
                                // With bsj set to "1", the subjects 통, 바, 슬 and 즐 get their ayoung
                                // value in parentheses ahead of the content.
                                if (bsjOption == "1" && (h_subjv == "통" || h_subjv == "바" || h_subjv == "슬" || h_subjv == "즐"))
                                {
                                    content = "(" + reader[10].ToString() + ")" + content;
                                }
                                // The unit text is sdan, combined with stjun according to
                                // bigOption. For example, bigop "2" with sdan "3" and stjun "(1)"
                                // gives "3(1)".
                                if (showUnit)
                                {
                                    string unitText = reader[0].ToString();
                                    if (bigOption == "1")
                                    {
                                        unitText = reader[7].ToString() + unitText;
                                    }
                                    else if (bigOption == "2")
                                    {
                                        unitText += reader[7].ToString();
                                    }

                                    content = unitText + " " + weekc2 + content;
                                }
                                if (showPrepItems)
                                {
                                    string prepItems = reader[9].ToString();
                                    if (prepItems != "")
                                    {
                                        content = content + "【" + prepItems + "】";
                                    }
                                }
                                if (sungchiMode != "")
                                {
                                    content += get_sungchi_view(reader[11].ToString(), sungchiMode);
                                }
                                // Contents, pages and hours each get exactly one entry for this
                                // period, so the lists stay aligned. Pages use ch_an2 with syear
                                // when the table name starts with 창, and ch5_2 otherwise;
                                // h_subjv[0] is reachable because empty names never enter this
                                // branch.
                                periodContents[l].Add(content);
                                string pageStart = reader[4].ToString().Trim();
                                if (h_subjv[0].ToString() == "창")
                                {
                                    periodPages[l].Add(ch_an2(pageStart, reader[5].ToString().Trim(), syear));
                                }
                                else
                                {
                                    periodPages[l].Add(ch5_2(pageStart, reader[5].ToString().Trim()));
                                }
                                periodHours[l].Add(reader[2].ToString() + "/" + reader[3].ToString());
                                if (markIntegrated)
                                {
                                    try
                                    {
                                        if (reader[8].ToString() != "")
                                        {
                                            if (showMorning)
                                            {
                                                int shifted = m + 1;
                                                integratedCells.Add(l.ToString() + shifted.ToString());
                                            }
                                            else
                                            {
                                                integratedCells.Add(l.ToString() + m.ToString());
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Unlike the event branch, this specialist match uses the subject
                                // as stored in year_table, before fixsj_subj.
                                if (specialistSubjects.Count > 0 && specialistSubjects.Contains(periodSubjects[l][m]))
                                {
                                    if (showMorning)
                                    {
                                        int shifted = m + 1;
                                        specialistCells.Add(l.ToString() + shifted.ToString());
                                    }
                                    else
                                    {
                                        specialistCells.Add(l.ToString() + m.ToString());
                                    }
                                }
                                found = true;
                                break;
                            }
                            reader.Close();
                        }
                        else
                        {
                            // A subject that normalises to empty counts as found and gets three
                            // empty entries, so its row is blank rather than showing the not-found
                            // text.
                            found = true;
                            periodPages[l].Add("");
                            periodContents[l].Add("");
                            periodHours[l].Add("");
                        }
                    }
                    if (!found)
                    {
                        periodContents[l].Add("못찾음");
                        periodPages[l].Add("");
                        periodHours[l].Add("");
                    }
                }
            }
            // Each binn row of this week with non-empty nae is a note. w_gyosi_binn turns its tagn
            // into a day index and a period index. A note fills only a cell whose content is empty
            // or that lies past the day's current periods.
            OleDbCommand blankCommand = new OleDbCommand("Select tagn, nae From binn Where weekt = ? and nae <> ''", Conny);
            blankCommand.Parameters.AddWithValue("@weekt", weekt);
            reader = blankCommand.ExecuteReader();
            while (reader.Read())
            {
                string blankText = reader[1].ToString();
                if (blankText == "")
                {
                    continue;
                }

                int[] cell = w_gyosi_binn(reader[0].ToString());
                int cellDay = cell[0];
                if (periodContents[cellDay].Count > cell[1] && !(periodContents[cellDay][cell[1]] == ""))
                {
                    continue;
                }

                // When the target period lies past the day's lists, all six lists are padded with
                // empty entries up to it. For example, a day with four periods and a target index
                // of 5 gets two entries, and index 5 then takes the note. On a school day, a
                // padded entry becomes an ordinary period row with an empty subject.
                int missing = cell[1] + 1 - periodContents[cellDay].Count;
                if (missing > 0)
                {
                    for (int n = 0; n < missing; n++)
                    {
                        periodContents[cellDay].Add("");
                        periodSubjects[cellDay].Add("");
                        periodPages[cellDay].Add("");
                        periodIds[cellDay].Add("");
                        periodTypes[cellDay].Add("");
                        periodHours[cellDay].Add("");
                    }
                }
                periodContents[cellDay][cell[1]] = blankText;
            }
            reader.Close();
            // Every one of the six day slots is padded to at least three periods, including a
            // sixth slot that is not shown. For example, a day with one period gets two empty
            // entries, so a shown school day yields at least three period rows.
            for (int day = 0; day < periodSubjects.Length; day++)
            {
                int missing = 3 - periodSubjects[day].Count;
                if (missing > 0)
                {
                    for (int n = 0; n < missing; n++)
                    {
                        periodContents[day].Add("");
                        periodSubjects[day].Add("");
                        periodPages[day].Add("");
                        periodIds[day].Add("");
                        periodTypes[day].Add("");
                        periodHours[day].Add("");
                    }
                }
            }
            bool useLayout = true;
            float font7Size = 8f;
            float font6Size = 8f;
            float font0Size = 8f;
            string tableOption = "0";
            string font6Name = "굴림";
            string font7Name = "굴림";
            string font0Name = "굴림";
            // Font names default to 굴림 and sizes to 8. They change only when both the base weekset
            // in weektableini.ini and the user weekset split on 'ロ' into at least 13 parts;
            // otherwise fontSettings stays empty and tableOption stays "0".
            if (useLayout)
            {
                string[] baseWeekSet = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "weekset").Split('ロ');
                string[] userWeekSet;
                // yangsicmy selects weektable.ini in the working folder; otherwise the copy under
                // dbpath is read. The same choice applies to fontset, fontsize and the second
                // weekset read further down.
                if (yangsicmy)
                {
                    userWeekSet = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');
                }
                else
                {
                    userWeekSet = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
                }
                if (baseWeekSet.Length >= 13 && userWeekSet.Length >= 13)
                {
                    string[] userFontSet;
                    if (yangsicmy)
                    {
                        userFontSet = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    else
                    {
                        userFontSet = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    // A fontset with fewer than four parts becomes four copies of weekset item 7.
                    // A fontsize list with fewer than eleven parts becomes fixed defaults. Both
                    // keep the indexes used below in range.
                    if (userFontSet.Length < 4)
                    {
                        userFontSet = new string[4] { userWeekSet[7], userWeekSet[7], userWeekSet[7], userWeekSet[7] };
                    }
                    string[] userFontSize;
                    if (yangsicmy)
                    {
                        userFontSize = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    else
                    {
                        userFontSize = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    if (userFontSize.Length < 11)
                    {
                        userFontSize = new string[11] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }
                    // Each font slot adds a name entry and a size entry, and the size text gets
                    // "00" appended, so size "8" is sent as "800". Slot 0 uses weekset item 7 and
                    // size item 4; the other slots use the items shown.
                    fontSettings.Add("レ폰트0レヲ" + userWeekSet[7]);
                    fontSettings.Add("レ크기0レヲ" + userFontSize[4] + "00");
                    // The name is assigned before the size is parsed, so a size that fails to
                    // parse keeps the default 8 alongside the new name. Slots 6 and 7 follow the
                    // same pattern.
                    try
                    {
                        font0Name = userWeekSet[7];
                        font0Size = float.Parse(userFontSize[4]);
                    }
                    catch
                    {
                    }
                    fontSettings.Add("レ폰트1レヲ" + userWeekSet[6]);
                    fontSettings.Add("レ크기1レヲ" + userFontSize[3] + "00");
                    fontSettings.Add("レ폰트2レヲ" + userWeekSet[4]);
                    fontSettings.Add("レ크기2レヲ" + userFontSize[1] + "00");
                    fontSettings.Add("レ폰트3レヲ" + userWeekSet[5]);
                    fontSettings.Add("レ크기3レヲ" + userFontSize[2] + "00");
                    fontSettings.Add("レ폰트4レヲ" + userWeekSet[8]);
                    fontSettings.Add("レ크기4レヲ" + userFontSize[6] + "00");
                    fontSettings.Add("レ폰트5レヲ" + userWeekSet[3]);
                    fontSettings.Add("レ크기5レヲ" + userFontSize[0] + "00");
                    fontSettings.Add("レ폰트6レヲ" + userFontSet[0]);
                    fontSettings.Add("レ크기6レヲ" + userFontSize[7] + "00");
                    try
                    {
                        font6Name = userFontSet[0];
                        font6Size = float.Parse(userFontSize[7]);
                    }
                    catch
                    {
                    }
                    fontSettings.Add("レ폰트7レヲ" + userFontSet[2]);
                    fontSettings.Add("レ크기7レヲ" + userFontSize[9] + "00");
                    try
                    {
                        font7Name = userFontSet[2];
                        font7Size = float.Parse(userFontSize[9]);
                    }
                    catch
                    {
                    }
                    // Three entries keyed by fixed numbers pass on weekset items 9, 10 and 11
                    // unchanged.
                    fontSettings.Add("14079702ヲ" + userWeekSet[9]);
                    fontSettings.Add("15198183ヲ" + userWeekSet[10]);
                    fontSettings.Add("15987699ヲ" + userWeekSet[11]);
                    // tableOption takes weekset item 2 unless that item is "0".
                    if (userWeekSet[2] != "0")
                    {
                        tableOption = userWeekSet[2];
                    }
                }
            }
            // Each shown day with a date gets getdd2 of the date, a line break and its bracketed
            // day mark. A day without a date gets an empty label, which leaves the first field of
            // its rows empty.
            System.Collections.Generic.List<string> dayLabels = new System.Collections.Generic.List<string>();
            string[] dayMarks = new string[6] { "(월)", "(화)", "(수)", "(목)", "(금)", "(토)" };
            for (int day = 0; day < dayNames.Length; day++)
            {
                if (dayDates[day] != "")
                {
                    dayLabels.Add(getdd2(dayDates[day]) + "\r\n" + dayMarks[day]);
                }
                else
                {
                    dayLabels.Add("");
                }
            }
            string sectionFlags = "";
            int sectionCount = 0;
            bool useBackground = false;
            string[] weekSet;
            // weekSet comes from the same file and key as userWeekSet, without a length check.
            // Item 0 is guarded by the length test, and the try block covers a missing item 1.
            if (yangsicmy)
            {
                weekSet = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');
            }
            else
            {
                weekSet = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
            }

            if (useLayout)
            {
                // The title header entry is added only when item 0 differs from the default title
                // text.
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
            // sectionFlags gets one character per optional section, in fixed order: guljae,
            // events, notices, home letter, suhnae, sisu table. Each branch appends exactly one
            // '0' or '1', so positions 1 to 5 can be indexed when heights are summed. sectionCount
            // counts only the non-guljae sections that add content.
            string guljaeInfo = "0";
            if (showGuljae)
            {
                sectionFlags += "1";
                // load_guljae_info receives headerItems, and its result reaches the renderer as
                // guljaeInfo. When the section is off, guljaeInfo is "0".
                guljaeInfo = load_guljae_info(headerItems);
            }
            else
            {
                sectionFlags += "0";
                guljaeInfo = "0";
            }
            // ahak2 is preferred, and a returned value of "error" falls back to ahak.
            string schoolName = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2");
            if (schoolName == "error")
            {
                schoolName = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak");
            }
            if (aban == "")
            {
                aban = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aban");
            }
            string classTitle = "";
            // The class title is built from optional parts, each switched by its own jugan key, in
            // the order school, grade, class and teacher name.
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6") == "1")
            {
                classTitle = schoolName + "초등학교 ";
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6a") == "1")
            {
                classTitle = classTitle + syear + "학년 ";
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6b") == "1")
            {
                classTitle = classTitle + aban + "반 ";
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check_name") == "1")
            {
                classTitle = classTitle + "담임 " + inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aname");
            }
            // After trimming, an empty title becomes a single space, so the header entry always
            // carries a value.
            classTitle = classTitle.Trim();
            if (classTitle == "")
            {
                classTitle = " ";
            }
            headerItems.Add("レ학교학년반ヲ" + classTitle);
            headerItems.Add("レ기간ヲ" + gigan);
            System.Collections.Generic.List<string> morningItems = new System.Collections.Generic.List<string>();
            System.Collections.Generic.List<string> noticeItems = new System.Collections.Generic.List<string>();
            // Rows are ordered by yuil, so index d of morningItems and noticeItems is day d.
            // A shown day without a row gets empty notice and morning text below.
            OleDbCommand noticeCommand = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= " + weekNumber + " and hakgi = ? order by yuil", Conny);
            noticeCommand.Parameters.AddWithValue("@hakgi", hakgi);
            reader = noticeCommand.ExecuteReader();
            while (reader.Read())
            {
                morningItems.Add(reader[1].ToString());
                noticeItems.Add(reader[2].ToString());
            }
            reader.Close();
            if (showEvents)
            {
                // get_week_hangsa receives firstTermStart, the st2 value read for term 1. Empty
                // text records '0' and adds no section item.
                string weekEvents = get_week_hangsa(syear, hakgi, firstTermStart, weekt, Connsmmd);
                if (weekEvents != "")
                {
                    sectionFlags += "1";
                    sectionCount++;
                    sectionItems.Add("レhヲ" + weekEvents);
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
            if (showNotices)
            {
                sectionFlags += "1";
                sectionCount++;
                for (int day = 0; day < dayNames.Length; day++)
                {
                    // Each notice item is tagged "レb" plus the day index, so the third day's item
                    // starts with "レb2ヲ".
                    sectionItems.Add("レb" + day + "ヲ" + (day < noticeItems.Count ? noticeItems[day] : ""));
                }
            }
            else
            {
                sectionFlags += "0";
            }
            string gajung = "";
            if (showHomeLetter)
            {
                sectionFlags += "1";
                sectionCount++;
                // gajung is kept in a local because the same text is measured again for the
                // section height near the end.
                gajung = get_gajungtongsin(hakgi, weekt, Conny);
                sectionItems.Add("レgヲ" + gajung);
            }
            else
            {
                sectionFlags += "0";
            }
            int linecnt_suhnae = 0;
            if (showSuhnae)
            {
                string suhnaeText = "";
                System.Collections.Generic.List<string> suhnaeja = new System.Collections.Generic.List<string>();
                suhnaeja = siilsuForm.suh_nae(weekt, dbpath);
                // linecnt_suhnae first holds the item count from suh_nae. get_suhnae2 then
                // overwrites it through its out parameter at a width of 800, and that value feeds
                // the suhnae height.
                linecnt_suhnae = suhnaeja.Count;
                int xsize = 800;
                suhnaeText = get_suhnae2(suhnaeja, xsize, out linecnt_suhnae);
                if (suhnaeText != "")
                {
                    sectionFlags += "1";
                    sectionCount++;
                    sectionItems.Add("レpヲ" + suhnaeText);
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
            string sisu_table_text = "";
            if (showSisuTable)
            {
                sectionFlags += "1";
                sectionCount++;
                // set_sisu_table_hml receives sectionItems, and its returned text is later
                // appended to styleKey.
                sisu_table_text = set_sisu_table_hml(sectionItems, syear, useLayout, hakgi, siilsuForm, weekt, dbpath, Conny);
            }
            else
            {
                sectionFlags += "0";
            }
            // Rows are built day by day in display order. Each day adds its rows and then one
            // dayRowCounts entry giving how many rows it took.
            for (int day = 0; day < dayNames.Length; day++)
            {
                try
                {
                    int rowCount = 0;
                    string dayType = dayTypes[day];
                    // Day types 1, 4, 5 and 11 are the same types the period query accepts, and
                    // each gives one row per period plus an optional morning row first. For
                    // example, six periods with the morning row give a count of 7.
                    if (dayType == "1" || dayType == "4" || dayType == "5" || dayType == "11")
                    {
                        int periodCount = periodSubjects[day].Count;
                        if (showMorning)
                        {
                            periodCount++;
                        }
                        rowCount = periodCount;
                        if (showMorning)
                        {
                            // The morning row puts its heading and the day's morning text in
                            // fields 2 and 3 (counting from 0). It takes colour code 22 in fields
                            // 2 to 5 and mark 5 in fields 2 and 3.
                            rows.Add(dayLabels[day] + "もも< 아침 활동 >も" + (day < morningItems.Count ? morningItems[day] : "") + "もも");
                            cellColors.Add("もも22も22も22も22");
                            cellMarks.Add("もも5も5もも");
                            cellLines.Add("ももももも");
                        }
                        for (int period = 0; period < periodSubjects[day].Count; period++)
                        {
                            string row = dayLabels[day];
                            string subj = ch2(periodSubjects[day][period]);
                            // For grades 1 and 2, the four combined subjects take their display
                            // name from ch_tong2 with the period's pages instead of ch2. The
                            // chosen name then goes through conv_hakja_subjname with syear.
                            if ((syear == "1" || syear == "2") && (periodSubjects[day][period] == "바" || periodSubjects[day][period] == "슬" || periodSubjects[day][period] == "즐" || periodSubjects[day][period] == "통"))
                            {
                                subj = ch_tong2(periodPages[day][period], periodSubjects[day][period]);
                            }
                            row = row + "も" + conv_hakja_subjname(subj, syear, 3, true);
                            if (showUnit)
                            {
                                string[] unitParts = new string[2] { "", "" };
                                // The unit and content columns are filled only when the content
                                // splits on 'ノ' into at least two parts: part 0 is the unit, and
                                // weekc plus part 1 is the content. Text with no 'ノ', such as the
                                // not-found marker, leaves both columns empty.
                                string[] contentParts = periodContents[day][period].Split('ノ');
                                if (contentParts.Length >= 2)
                                {
                                    unitParts[0] = contentParts[0].Trim();
                                    // An empty part 1 falls back to part 0 without its leading ◈.
                                    // So "◈X" followed by an empty part shows "◈X" as the unit and
                                    // weekc plus X as the content.
                                    if (contentParts[1] != "")
                                    {
                                        unitParts[1] = weekc + contentParts[1].Trim();
                                    }
                                    else
                                    {
                                        unitParts[1] = weekc + contentParts[0].Trim().TrimStart(new char[]
                                        {
                      '◈'
                                        });
                                    }
                                }
                                row = row + "も" + unitParts[0];
                                row = row + "も" + unitParts[1];
                            }
                            else
                            {
                                row = row + "も" + periodContents[day][period];
                            }
                            row = row + "も" + periodHours[day][period];
                            row = row + "も" + periodPages[day][period];
                            rows.Add(row);
                            cellMarks.Add("ももももも");
                            cellLines.Add("ももももも");
                            // The key is built the same way as during lookup: with the morning row
                            // on, period p is keyed as p + 1.
                            string cellKey = day.ToString() + (showMorning ? period + 1 : period).ToString();
                            if (eventCells.Contains(cellKey))
                            {
                                cellColors.Add("もも17も17もも");
                            }
                            else if (specialistCells.Contains(cellKey))
                            {
                                cellColors.Add("もも18も18もも");
                            }
                            else if (integratedCells.Contains(cellKey))
                            {
                                cellColors.Add("もも19も19もも");
                            }
                            else
                            {
                                cellColors.Add("ももももも");
                            }
                        }
                    }
                    else if (dayType == "0" || dayType == "3" || dayType == "7" || dayType == "31" || dayType == "50")
                    {
                        // Closed-day types 0, 3, 7, 31 and 50 give one row with the name in field
                        // 3. Type 7 uses a fixed name, the rest read the name for the date through
                        // get_hhname on Connsmmd, and every name goes through rrnn2.
                        rowCount = 1;
                        string holidayName = "휴업일";
                        if (dayType == "7")
                        {
                            holidayName = "토요휴업일";
                        }
                        else
                        {
                            holidayName = get_hhname(dayDates[day], Connsmmd);
                        }
                        string holidayText = rrnn2(holidayName);
                        rows.Add(dayLabels[day] + "ももも" + holidayText + "もも");
                        cellColors.Add("も23も24も24も24も25");
                        cellMarks.Add("ももももも");
                        cellLines.Add("ももも24もも");
                    }
                    else if (dayType == "6")
                    {
                        // Type 6 also gives one row, with the get_hhname name for the date and
                        // colour codes 33 to 35 in place of 23 to 25.
                        rowCount = 1;
                        string eventName = "행사일";
                        eventName = get_hhname(dayDates[day], Connsmmd);
                        string eventText = rrnn2(eventName);
                        rows.Add(dayLabels[day] + "ももも" + eventText + "もも");
                        cellColors.Add("も33も34も34も34も35");
                        cellMarks.Add("ももももも");
                        cellLines.Add("ももも24もも");
                    }
                    else if (dayType == "9" || dayType == "19")
                    {
                        rowCount = 1;
                        string vacationName = "여름방학";
                        // Type 19 uses its own fixed label. Type 9 keeps the default label unless
                        // the day's anow is above summer_bang_last_anow; with 119 stored, anow 150
                        // takes the other label. A dayNos value that fails to parse gives the
                        // generic label.
                        try
                        {
                            if (dayType == "19")
                            {
                                vacationName = "학년말방학";
                            }
                            else if (int.Parse(dayNos[day]) > summer_bang_last_anow)
                            {
                                vacationName = "겨울방학";
                            }
                        }
                        catch
                        {
                            vacationName = "방학";
                        }
                        string vacationText = rrnn2(vacationName);
                        rows.Add(dayLabels[day] + "ももも" + vacationText + "もも");
                        cellColors.Add("も30も31も31も31も32");
                        cellMarks.Add("ももももも");
                        cellLines.Add("ももも24もも");
                    }
                    // Any other type, including the empty type of a day without a year_table row,
                    // adds no rows and a count of 0.
                    dayRowCounts.Add(rowCount);
                }
                catch
                {
                    // An exception within a day shows a message and skips that day's count entry,
                    // while rows it already added stay. dayRowCounts can then be shorter than
                    // dayNames.
                    MessageBox.Show("진도표 데이터 에러 발생");
                }
            }
            Cursor.Current = Cursors.Default;
            // The page data is wrapped into single-element sets with start index 0 and layout code
            // "6".
            rowSets.Add(rows);
            headerSets.Add(headerItems);
            sectionSets.Add(sectionItems);
            startIndexes.Add(0);
            sectionCounts.Add(sectionCount);
            System.Collections.Generic.List<string> layoutCodes = new System.Collections.Generic.List<string>();
            layoutCodes.Add("6");
            cellColorSets.Add(cellColors);
            cellMarkSets.Add(cellMarks);
            cellLineSets.Add(cellLines);
            // The file name is the title with all spaces removed, passed through fix_hwpfilename.
            // The same string goes to the renderer and is returned.
            string fileName = fileTitle.Replace(" ", "");
            fileName = fix_hwpfilename(fileName);
            string sfunc_name = "weektable2";
            System.Drawing.Font sfont1 = new System.Drawing.Font(font6Name, font7Size);
            System.Drawing.Font font = new System.Drawing.Font(font7Name, font6Size);
            // The cast applies before the multiplication, so a size of 8.5 gives 800, not 850.
            int ysize1 = (int)font7Size * 100;
            int ysize2 = (int)font6Size * 100;
            // extraHeight sums the heights of the shown sections by flag position. Events add
            // 1466, notices and the home letter are measured with the fonts above, suhnae uses
            // linecnt_suhnae, and the sisu table adds 3200. Guljae at position 0 adds nothing
            // here.
            int extraHeight = 0;
            if (sectionFlags[1] == '1')
            {
                extraHeight += 1466;
            }
            if (sectionFlags[2] == '1')
            {
                // Notice lines are counted over all junbimul notice texts at width 109 with
                // sfont1. The count becomes a height with base 2082 and ysize1 for both line
                // sizes.
                int noticeLines = get_boxlines_array(noticeItems, 109f, sfont1);
                int noticeHeight = get_line_anurri_height(noticeLines, 2082, ysize1, ysize1);
                extraHeight += noticeHeight;
            }
            if (sectionFlags[3] == '1')
            {
                int letterLines = get_boxlines(gajung, 619f, font);
                // Home letter lines are counted from gajung at width 619 with font. For example,
                // with size 10, ysize2 is 1000 and the line sizes passed are 350 and 1160.
                int letterHeight = get_line_anurri_height(letterLines, 2176, ysize2 - 650, ysize2 + 160);
                extraHeight += letterHeight;
            }
            if (sectionFlags[4] == '1')
            {
                int suhnaeHeight = get_line_anurri_height(linecnt_suhnae, 1466, ysize1 + 60, ysize1 + 160);
                extraHeight += suhnaeHeight;
            }
            if (sectionFlags[5] == '1')
            {
                extraHeight += 3200;
            }
            sfont1.Dispose();
            font.Dispose();
            // The height limit comes from get_table_max_height with 8753 and the section total. It
            // then grows by 4000 with the morning row or by 3000 without it.
            int maxysize = get_table_max_height(8753, extraHeight, false);
            if (showMorning)
            {
                maxysize += 4000;
            }
            else
            {
                maxysize += 3000;
            }
            sfont1.Dispose();
            // Grades are paired for the style key: 2 maps to 1, 4 to 3 and 6 to 5, and others stay
            // as they are. For example, syear "4" with empty sisu text gives "s3".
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
            string styleKey = "s" + gradeGroup + sisu_table_text;
            // The renderer receives the page sets, file name, header and section data, colour,
            // line and mark codes, font settings, width 1084 and maxysize. It also gets
            // sectionFlags, dayRowCounts, useBackground, styleKey, guljaeInfo, tableOption and the
            // slot 0 font.
            hml_maker_weektable2(sfunc_name, rowSets, null, null, null, headerSets, sectionSets, fileName, startIndexes, true, false, true, "010", 0, "11111111", 3, sectionCounts, "", cellColorSets, cellLineSets, fontSettings, true, null, 1084, maxysize, null, false, 1, "", "", "", "", "", "", null, layoutCodes, sectionFlags, dayRowCounts, useBackground, styleKey, guljaeInfo, cellMarkSets, font0Size, tableOption, font0Name);
            return fileName;
        }
	}
}
