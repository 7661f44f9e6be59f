/*
 * Builds a weekly study guide for one grade and class and returns the name of the output file. It
 * reads the week's dates and lessons from year_table, then looks up each lesson's row in a table
 * named after its subject. It fills parallel per-day lists, sorts the lessons by the subject order
 * in orid.ini, and packs them into strings with separator characters. It also adds the optional
 * bottom sections and an estimated table height, then passes everything to
 * hml_maker_weektable3tag. Settings come from several ini files, and the three connections are
 * queried one reader at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data.OleDb;

namespace dravalio.schoolmaster.sm_hml_maker
{
public partial class Form1 : Form
{
    /// <summary>
    /// When syear or aban is empty, the value comes from usd.ini under dbpath. hakgi "2" selects
    /// the second-term range of every query. yangsicmy reads weektable.ini from the working
    /// directory instead of dbpath. Connsj serves the lesson tables, Conny serves year_table,
    /// time_table and junbimul, and Connsmmd serves huhangsa. Returns "" when sm_md.mdb is missing,
    /// and otherwise the file name built from syear, aban and gigan.
    /// </summary>
    public string h_weektable3tg( string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd )
    {
        // Each of these six outer lists gets exactly one element before the maker call, because
        // the maker takes lists of lists.
        List<List<string>> results = new List<List<string>>();
        List<List<string>> statics = new List<List<string>>();
        List<List<string>> mergecells = new List<List<string>>();
        List<List<string>> mergexy = new List<List<string>>();
        List<int> infosizes = new List<int>();
        List<int> hwplines = new List<int>();

        // info4s2 collects font entries, suh_items one string per lesson cell, info4s3 header
        // entries, info4s4 bottom-section entries, and hymds one style string per lesson cell,
        // aligned with suh_items.
        List<string> info4s2 = new List<string>();
        List<string> suh_items = new List<string>();
        List<string> info4s3 = new List<string>();
        List<string> info4s4 = new List<string>();
        List<string> hymds = new List<string>();

        // The early exit happens before the cursor changes, so an empty return means nothing was
        // built.
        if (!File.Exists(dbpath + "sm_md.mdb")) return "";
        Cursor.Current = Cursors.WaitCursor;

        g_siilsu_get.Form1 s = new g_siilsu_get.Form1(1);

        // The parsed value is discarded. A weekt that is not an integer throws here, before any
        // database work.
        int.Parse(weekt);
        if (hakgi == "2")
        {
            // st2num1 is a field, and -1 means it has not been filled yet, so the lookup runs at
            // most once while it stays set and only for term 2.
            if (st2num1 == -1)
            {
                st2num1 = s.banghak2st1(Connsmmd);
            }
        }

        if (syear == "")
        {
            syear = inicls.IniControl.getIni(dbpath + "usd.ini", "login", "ayear");
        }
        // bsj "1" turns on the "(x)" subject prefixes added to lesson text below.
        string bsj = inicls.IniControl.getIni(".\\smm.ini", "jugan", "bsj");

        // Holds the weekday letters matched against year_table's aday. Index i names the same day
        // in every per-day list below.
        string[] days_eng = { "월", "화", "수", "목", "금" };

        // With a six-day week Saturday is added and gigan is kept as passed. Only the five-day
        // case rewrites gigan through fix_gigan.
        if (inicls.IniControl.getIni(".\\weektable.ini", "weektable", "toyoil") == "6")
        {
            days_eng = new string[] { "월", "화", "수", "목", "금", "토" };
        }
        else
        {
            gigan = fix_gigan(gigan, weekt, Conny);
        }

        string filename = "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan);

        List<string> yoils_dan2 = new List<string>();
        List<string> old_yoils = new List<string>();

        List<string> day1 = new List<string>();
        List<string> day2 = new List<string>();
        List<string> day3 = new List<string>();
        List<string> day4 = new List<string>();
        List<string> day5 = new List<string>();
        List<string> day6 = new List<string>();
        // For day k and lesson j, list_dan[k][j] (anow), list_subj[k][j] (asubj) and
        // list_ilsu[k][j] (ailsu) describe one lesson. days, day_statics, gotamark and gotamarks
        // later get one entry per lesson in the same order, so j indexes all seven lists alike. A
        // sixth slot exists even in a five-day week.
        List<string>[] list_dan = { day1, day2, day3, day4, day5, day6 };

        List<string> day1vn = new List<string>();
        List<string> day2vn = new List<string>();
        List<string> day3vn = new List<string>();
        List<string> day4vn = new List<string>();
        List<string> day5vn = new List<string>();
        List<string> day6vn = new List<string>();
        List<string>[] list_subj = { day1vn, day2vn, day3vn, day4vn, day5vn, day6vn };

        List<string> day1ha = new List<string>();
        List<string> day2ha = new List<string>();
        List<string> day3ha = new List<string>();
        List<string> day4ha = new List<string>();
        List<string> day5ha = new List<string>();
        List<string> day6ha = new List<string>();
        List<string>[] list_ilsu = { day1ha, day2ha, day3ha, day4ha, day5ha, day6ha };

        List<string> daya = new List<string>();
        List<string> daya2 = new List<string>();
        List<string> daya3 = new List<string>();
        List<string> daya4 = new List<string>();
        List<string> daya5 = new List<string>();
        List<string> daya6 = new List<string>();
        List<string>[] days = { daya, daya2, daya3, daya4, daya5, daya6 };

        List<string> day1bank = new List<string>();
        List<string> day2bank = new List<string>();
        List<string> day3bank = new List<string>();
        List<string> day4bank = new List<string>();
        List<string> day5bank = new List<string>();
        List<string> day6bank = new List<string>();
        List<string>[] day_statics = { day1bank, day2bank, day3bank, day4bank, day5bank, day6bank };

        List<string> dayd = new List<string>();
        List<string> dayd2 = new List<string>();
        List<string> dayd3 = new List<string>();
        List<string> dayd4 = new List<string>();
        List<string> dayd5 = new List<string>();
        List<string> dayd6 = new List<string>();
        List<string>[] gotamark = { dayd, dayd2, dayd3, dayd4, dayd5, dayd6 };

        List<string> dayb = new List<string>();
        List<string> dayb2 = new List<string>();
        List<string> dayb3 = new List<string>();
        List<string> dayb4 = new List<string>();
        List<string> dayb5 = new List<string>();
        List<string> dayb6 = new List<string>();
        List<string>[] gotamarks = { dayb, dayb2, dayb3, dayb4, dayb5, dayb6 };

        // Option defaults. Each later try block keeps the default when reading the ini fails.
        bool merge_cells = true;
        string bigopstyle = "0";
        bool viewtags = false;
        bool viewnote = false;
        bool viewgajung = false;
        bool viewsuh = false;
        bool jujaetong = false;
        bool check1 = true;
        bool viewsisu = false;
        string view_sungchi = "";
        bool viewunyung = true;
        // Collects the distinct ch3 forms of the week's subjects, in first-seen order.
        List<string> subj_list = new List<string>(12);
        bool hangsa_sgno_each = false;
        List<string> jundam_subjects = new List<string>();

        try
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1") viewsisu = true;
        }
        catch { }
        try
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check1") == "1") check1 = true;
        }
        catch { }
        try
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jujaetong") == "1") jujaetong = true;
        }
        catch { }
        try
        {
            // Entries in jundam_color_nn are comma-separated and empty ones are dropped. They are
            // later compared with the raw subject name of each lesson.
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color") == "1")
            {
                string[] jundams = inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(new char[] { ',' });
                foreach (string jundam in jundams)
                {
                    if (jundam != "")
                    {
                        jundam_subjects.Add(jundam);
                    }
                }
            }
        }
        catch { }
        try
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "hangsa_color") == "1") hangsa_sgno_each = true;
        }
        catch { }
        try
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1") viewsuh = true;
        }
        catch { }
        try
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1") viewgajung = true;
        }
        catch { }
        try
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check8") == "1") viewnote = true;
        }
        catch { }
        try
        {
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1") viewtags = true;
        }
        catch { }
        try
        {
            // Display of events starts on and is switched off unless viewhangsa is exactly "1". If
            // the read throws, it stays on.
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa") != "1") viewunyung = false;
        }
        catch { }
        if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check5") == "1")
        {
            merge_cells = true;
        }
        try
        {
            bigopstyle = inicls.IniControl.getIni(".\\sett.ini", "set", "bigop");
            // "error" is the value this code treats as a missing key, here and for ahak2 below.
            if (bigopstyle == "error")
            {
                bigopstyle = "0";
            }
        }
        catch { }
        // view_sungchi stays "" when off, and otherwise is "1" or "2" depending on sungchicode. It
        // is passed as-is to get_sungchi_view.
        if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
        {
            view_sungchi = "1";
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
            {
                view_sungchi = "2";
            }
        }

        if (jujaetong)
        {
            s.hangsa_jujaeyonghap_setting(Connsj);
        }

        // The time_table row with u1 '2' supplies the bound for year_table ano. The row with u1
        // '1' supplies the huhangsa bound used further down.
        OleDbCommand ctime2 = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
        OleDbDataReader re_time = ctime2.ExecuteReader();
        re_time.Read();
        string st2_hakgi2 = re_time[0].ToString();
        re_time.Close();

        OleDbCommand ctime1 = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
        re_time = ctime1.ExecuteReader();
        re_time.Read();
        string st2_hakgi1 = re_time[0].ToString();
        re_time.Close();

        // Rows for semester 1 have ano below the first number of semester 2, and semester 2 rows
        // have ano at or above it. That number is appended as text because it is read from
        // time_table, not typed by the user. When it is empty, no semester filter is applied.
        string cs = " and ano < " + st2_hakgi2;
        if (hakgi == "2") cs = " and ano >= " + st2_hakgi2;
        if (st2_hakgi2 == "") cs = "";

        // For each weekday, the first row by ano in this week and term gives the date and its
        // ailsu. A day without rows gets "" in both lists, so yoils_dan2 and old_yoils stay
        // index-aligned with days_eng. For example, a week with no Wednesday rows leaves index 2
        // empty.
        foreach (string aday in days_eng)
        {
            OleDbCommand continy2 = new OleDbCommand("Select adate, ailsu From year_table Where aweekt = ? and aday = ?" + cs + " order by ano", Conny);
            continy2.Parameters.AddWithValue("?", weekt);
            continy2.Parameters.AddWithValue("?", aday);
            OleDbDataReader re_year = continy2.ExecuteReader();

            if (re_year.HasRows)
            {
                re_year.Read();
                yoils_dan2.Add(re_year[0].ToString());

                string av = re_year[1].ToString();
                old_yoils.Add(av);
            }
            else
            {
                yoils_dan2.Add("");
                old_yoils.Add("");
            }
            re_year.Close();
        }
        for (int k = 0; k < yoils_dan2.Count; k++)
        {
            // Reads each date's lessons with ailsu 1, 5 or 4 in ano order, and skips rows whose
            // asubj is empty. anow is kept as the sgno key for the subject-table lookup.
            OleDbCommand continy = new OleDbCommand("Select anow, asubj, ailsu From year_table Where adate = ? and ailsu in ('1', '5', '4')" + cs + " order by ano", Conny);
            continy.Parameters.AddWithValue("?", yoils_dan2[k]);
            OleDbDataReader re_year = continy.ExecuteReader();
            while (re_year.Read())
            {
                string tmp = re_year[1].ToString();
                string tmp2 = re_year[2].ToString();
                if (tmp != "")
                {
                    list_dan[k].Add(re_year[0].ToString());
                    list_subj[k].Add(tmp);
                    list_ilsu[k].Add(tmp2);

                    if (subj_list.IndexOf(ch3(tmp)) == -1)
                    {
                        subj_list.Add(ch3(tmp));
                    }
                }
            }
            re_year.Close();
        }

        bool chasifix = false;
        try
        {
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1") chasifix = true;
        }
        catch { }

        List<string>[] yunchasi_all = null;

        if (chasifix)
        {
            // Gathers the distinct non-empty fixsj_subj names of the week as one comma list with
            // no trailing comma. The result of get_yunchasiset is later handed to every
            // get_yunchasi_conv call.
            string subjnames = "";
            List<string> listyyy = new List<string>();
            for (int i = 0; i < list_subj.Length; i++)
            {
                foreach (string xs in list_subj[i])
                {
                    string fixed_subj = fixsj_subj(xs);
                    if (fixed_subj != "" && (listyyy.Contains(fixed_subj) == false))
                    {
                        listyyy.Add(fixed_subj);
                        subjnames += fixed_subj + ",";
                    }
                }
            }
            simple_hy.Form1 wf = new simple_hy.Form1(1);
            yunchasi_all = wf.get_yunchasiset(subjnames.TrimEnd(','), Connsj);
        }

        // Fills days, day_statics, gotamark and gotamarks for every lesson. Exactly one entry per
        // lesson is added, either from the first matching row or as a placeholder.
        for (int i = 0; i < days_eng.Length; i++)
        {
            for (int j = 0; j < list_subj[i].Count; j++)
            {
                bool yess = false;
                // Lessons with ailsu "4" are looked up by sgno in the table named 행, using that
                // table's column set. Only the first returned row is used, because of the break.
                if (list_ilsu[i][j] == "4")
                {
                    string subjt = "행";
                    OleDbCommand cdan = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From " + subjt + " Where sgno = ?", Connsj);
                    cdan.Parameters.AddWithValue("?", list_dan[i][j]);
                    OleDbDataReader reader = cdan.ExecuteReader();
                    while (reader.Read())
                    {
                        string nae = reader[1].ToString();
                        if (chasifix && nae != "")
                        {
                            // The converter gets sdan as its unit, or sub when sdan is empty.
                            string sp = reader[5].ToString();
                            if (sp == "")
                            {
                                sp = reader[0].ToString();
                            }
                            nae = get_yunchasi_conv(fixsj_subj(reader[2].ToString()), sp, nae, yunchasi_all);
                        }
                        // Empty content falls back to sub. Unmerged cells mark that fallback with
                        // a leading ◈.
                        if (nae == "")
                        {
                            if (merge_cells == true)
                            {
                                nae = reader[0].ToString();
                            }
                            else
                            {
                                nae = "◈" + reader[0].ToString();
                            }
                        }
                        string subj1 = reader[2].ToString();
                        if (bsj == "1")
                        {
                            if ((subj1 == "바") || (subj1 == "슬") || (subj1 == "즐"))
                            {
                                nae = "(" + subj1 + ")" + nae;
                            }
                        }
                        // Merged cells become "unit space weekc2 content", and an empty sdan
                        // becomes ◈ plus sub. This text is split again on 'ノ' when the cells are
                        // built.
                        if (merge_cells)
                        {
                            string spdan = reader[5].ToString();
                            if (spdan == "")
                            {
                                spdan = "◈" + reader[0].ToString();
                            }
                            nae = spdan + " " + weekc2 + nae;
                        }
                        if (view_sungchi != "")
                        {
                            nae += get_sungchi_view(reader[6].ToString(), view_sungchi);
                        }
                        if (viewtags)
                        {
                            string spt = reader[3].ToString();
                            if (spt != "")
                            {
                                nae = nae + "【" + spt + "】";
                            }
                        }
                        // A sil of "2" marks the lesson with day and lesson index as text, for
                        // example i=1 and j=12 gives "112". Only emptiness is tested later, so any
                        // non-empty value works.
                        try
                        {
                            if (reader[4].ToString() == "2")
                            {
                                gotamarks[i].Add(i.ToString() + j.ToString());
                            }
                            else
                            {
                                gotamarks[i].Add("");
                            }
                        }
                        catch
                        {
                            gotamarks[i].Add("");
                        }
                        days[i].Add(nae);
                        // Joins scs and sct with "/", which becomes its own field of the cell.
                        gotamark[i].Add(reader[9].ToString() + "/" + reader[10].ToString());
                        string subj = reader[7].ToString().Trim();
                        string val = "";
                        // Lessons that pass is_changche take their value from gg_cyy2 with sgt in
                        // parentheses, or from gg_cyy when sgt is empty. Other subjects use ch5_2
                        // on sgs and sgt, and 바, 슬 and 즐 fall back to fix_basuljul_2string when
                        // that result is empty.
                        if (is_changche(subj1))
                        {
                            if (reader[8].ToString().Trim() != "")
                            {
                                val = gg_cyy2(subj1, syear) + "(" + reader[8].ToString().Trim() + ")";
                            }
                            else
                            {
                                val = gg_cyy(subj1, syear);
                            }
                        }
                        else
                        {
                            val = ch5_2(subj, reader[8].ToString().Trim());
                            if (val == "")
                            {
                                if ((subj1 == "바") || (subj1 == "슬") || (subj1 == "즐"))
                                {
                                    val = fix_basuljul_2string(subj1);
                                }
                            }
                        }
                        day_statics[i].Add(val);
                        yess = true;
                        break;
                    }
                    reader.Close();
                }
                else
                {
                    // Every other lesson is read from the table named by the fixed subject. An
                    // empty name skips the query, so the lesson gets the placeholder.
                    string subj = fixsj_subj(list_subj[i][j]).Trim();
                    if (subj != "")
                    {
                        OleDbCommand cdan = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From " + subj + " Where sgno = ?", Connsj);
                        cdan.Parameters.AddWithValue("?", list_dan[i][j]);
                        OleDbDataReader reader = cdan.ExecuteReader();
                        while (reader.Read())
                        {
                            string nae = reader[1].ToString();
                            if (chasifix && nae != "")
                            {
                                nae = get_yunchasi_conv(subj, reader[0].ToString(), nae, yunchasi_all);
                            }
                            // With bsj "1", 통, 바, 슬 and 즐 lessons get the ayoung column in
                            // parentheses before the content.
                            if (bsj == "1")
                            {
                                if ((subj == "통") || (subj == "바") || (subj == "슬") || (subj == "즐"))
                                {
                                    nae = "(" + reader[10].ToString() + ")" + nae;
                                }
                            }
                            if (merge_cells)
                            {
                                string spdan = reader[0].ToString();
                                // bigopstyle "1" puts stjun before the unit and "2" puts it after.
                                // Any other value shows sdan alone.
                                if (bigopstyle == "1")
                                {
                                    spdan = reader[7].ToString() + spdan;
                                }
                                else if (bigopstyle == "2")
                                {
                                    spdan = spdan + reader[7].ToString();
                                }
                                nae = spdan + " " + weekc2 + nae;
                            }
                            if (viewtags)
                            {
                                string spt = reader[9].ToString();
                                if (spt != "")
                                {
                                    nae = nae + "【" + spt + "】";
                                }
                            }
                            if (view_sungchi != "")
                            {
                                nae += get_sungchi_view(reader[11].ToString(), view_sungchi);
                            }
                            days[i].Add(nae);
                            string subj2 = reader[4].ToString().Trim();
                            // The name is non-empty here, checked above. A first letter 창 selects
                            // ch_an2 with the grade, and every other subject uses ch5_2.
                            if (subj[0].ToString() == "창")
                            {
                                day_statics[i].Add(ch_an2(subj2, reader[5].ToString().Trim(), syear));
                            }
                            else
                            {
                                day_statics[i].Add(ch5_2(subj2, reader[5].ToString().Trim()));
                            }
                            gotamark[i].Add(reader[2].ToString() + "/" + reader[3].ToString());
                            try
                            {
                                // Any non-empty sp_i marks the lesson, using the same
                                // day-and-index form as the 행 branch.
                                if (reader[8].ToString() != "")
                                {
                                    gotamarks[i].Add(i.ToString() + j.ToString());
                                }
                                else
                                {
                                    gotamarks[i].Add("");
                                }
                            }
                            catch
                            {
                                gotamarks[i].Add("");
                            }
                            yess = true;
                            break;
                        }
                        reader.Close();
                    }
                }
                // No matching row leaves the text 못찾음 and empty fields, so all four lists stay as
                // long as list_subj[i], which the loops below index by j.
                if (yess == false)
                {
                    days[i].Add("못찾음");
                    day_statics[i].Add("");
                    gotamark[i].Add("");
                    gotamarks[i].Add("");
                }
            }
        }
        //++++++++++++특별활동++++++++++

        string huhangsas = "";
        // Joins this week's events of the listed huha kinds into one line, in huno order, split by
        // term.
        if (viewunyung)
        {
            // huno is a day number of sm_md, so the terms split at st2_hakgi1 (term 2's first
            // day there), not at the year_table bound st2_hakgi2.
            string som = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno < " + st2_hakgi1 + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
            if (hakgi == "2")
            {
                som = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno >= " + st2_hakgi1 + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
            }
            OleDbCommand combbbb = new OleDbCommand(som, Connsmmd);
            combbbb.Parameters.AddWithValue("?", weekt);
            OleDbDataReader read7 = combbbb.ExecuteReader();

            while (read7.Read())
            {
                // huyear is matched with Contains, so a row whose huyear is "345" is included for
                // syear "3", "4" and "5".
                if (read7[3].ToString().Contains(syear) == true)
                {
                    // huha "4" adds the period from fix_chasi_p1 followed by 교시, "6" adds only
                    // date and text with ◈, and every other kind is marked ◉. Each entry ends with
                    // ", ".
                    if (read7[4].ToString() == "4")
                    {
                        huhangsas += "◈" + read7[0].ToString() + "(" + read7[2].ToString() + ") " + read7[1].ToString() + "(" + fix_chasi_p1(read7[5].ToString()) + "교시), ";
                    }
                    else if (read7[4].ToString() == "6")
                    {
                        huhangsas += "◈" + read7[0].ToString() + "(" + read7[2].ToString() + ") " + read7[1].ToString() + ", ";
                    }
                    else
                    {
                        huhangsas += "◉" + read7[0].ToString() + "(" + read7[2].ToString() + ") " + read7[1].ToString() + ", ";
                    }
                }
            }
            read7.Close();
            if (huhangsas != "")
            {
                // Trim first removes the final space so TrimEnd can drop the last comma, for
                // example "◈A(월) B, " becomes "◈A(월) B".
                huhangsas = huhangsas.Trim().TrimEnd(new char[] { ',' });
            }
        }
        List<string> suhjs = new List<string>(12);
        List<int> suhjsCounts = new List<int>(12);
        // The grade's comma list in orid.ini sets the display order of subjects. For grades 1 and
        // 2 the exact text "바생,슬생,즐생" is widened with tonghap_bookname before it and 통합 after it.
        // A and B are always appended last.
        string orid_set = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear);

        if (syear == "1" || syear == "2")
        {
            orid_set = orid_set.Replace("바생,슬생,즐생", tonghap_bookname + ",바생,슬생,즐생,통합");
        }
        orid_set += ",A,B";

        string[] v_list = orid_set.Split(',');
        List<string> orids_list = new List<string>(v_list);
        s.sort_list_own2(subj_list, v_list);

        // Only days whose ailsu is 1, 4, 5 or 11 contribute lessons. Lessons whose fix_tohap_subj
        // result is not in the order list are left out of the table.
        for (int i = 0; i < days_eng.Length; i++)
        {
            string yoil = old_yoils[i];
            if (yoil == "1" || yoil == "4" || yoil == "5" || yoil == "11")
            {
                for (int j = 0; j < list_subj[i].Count; j++)
                {
                    string subj = ch3(list_subj[i][j]);
                    string fixsubj = fix_tohap_subj(subj, day_statics[i][j]);

                    int ors = orids_list.IndexOf(fixsubj);
                    if (ors >= 0)
                    {
                        string sgno = conv_4sgno(list_dan[i][j]);
                        // Each record joins eight fields with 'レ': order index, subject, sgno,
                        // cell text, the scs/sct pair, value, mark and raw subject. The loops
                        // below read them back by position.
                        string res = conv_2num(ors.ToString()) + "レ" + fixsubj + "レ" + sgno + "レ" + days[i][j] + "レ" + gotamark[i][j] + "レ" + day_statics[i][j] + "レ" + gotamarks[i][j] + "レ" + list_subj[i][j];
                        suhjs.Add(res);
                    }
                }
            }
        }
        // Sort compares the whole strings, so records group by their leading converted order
        // index, then by subject and sgno text. This puts each subject's lessons next to one
        // another.
        suhjs.Sort();
        // Counts lessons per subject in sorted order. suhsubjs[i] therefore owns the next
        // suhjsCounts[i] records of suhjs, which the cell loop walks with one running index.
        List<string> suhsubjs = new List<string>();
        for (int i = 0; i < suhjs.Count; i++)
        {
            string suhj = suhjs[i].Split(new char[] { 'レ' })[1];
            int index = suhsubjs.IndexOf(suhj);
            if (index == -1)
            {
                suhsubjs.Add(suhj);
                suhjsCounts.Add(1);
            }
            else
            {
                suhjsCounts[index] = suhjsCounts[index] + 1;
            }
        }
        // Fonts and sizes stay at 8 and 굴림, and cth stays "0", unless both weekset values below
        // have at least 13 'ロ' fields.
        bool userset = true;
        float suh_fontsize1 = 8;
        float guljae_fontsize1 = 8;
        float subj_fontsize1 = 8;
        string cth = "0";
        string guljae_font1 = "굴림";
        string suh_font1 = "굴림";
        string subj_font1 = "굴림";
        if (userset)
        {
            string[] vs = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "weekset").Split(new char[] { 'ロ' });
            string[] gvs;
            if (yangsicmy)
            {
                gvs = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split(new char[] { 'ロ' });
            }
            else
            {
                gvs = inicls.IniControl.getIni(dbpath + "weektable.ini", "weektable", "weekset").Split(new char[] { 'ロ' });
            }

            if (vs.Length >= 13 && gvs.Length >= 13)
            {
                string[] gvsf;
                if (yangsicmy)
                {
                    gvsf = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split(new char[] { 'ロ' });
                }
                else
                {
                    gvsf = inicls.IniControl.getIni(dbpath + "weektable.ini", "weektable", "fontset").Split(new char[] { 'ロ' });
                }

                // With fewer than four fontset fields, weekset field 7 stands in for all four
                // fonts.
                if (gvsf.Length < 4)
                {
                    gvsf = new string[] { gvs[7], gvs[7], gvs[7], gvs[7] };
                }

                string[] info2s_2;

                if (yangsicmy)
                {
                    info2s_2 = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split(new char[] { 'ロ' });
                }
                else
                {
                    info2s_2 = inicls.IniControl.getIni(dbpath + "weektable.ini", "weektable", "fontsize").Split(new char[] { 'ロ' });
                }

                // With fewer than eleven size fields, the whole size list falls back to the fixed
                // defaults.
                if (info2s_2.Length < 11)
                {
                    info2s_2 = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                }

                // Each entry is a tag, then ヲ, then a value. Sizes get "00" appended, so "8"
                // becomes "800". Slot N pairs a weekset or fontset font with one size field, in
                // the order written here.
                info4s2.Add("レ폰트0レヲ" + gvs[7]);
                info4s2.Add("レ크기0レヲ" + info2s_2[4] + "00");

                // A size that does not parse keeps the default of 8 while the font name is still
                // taken.
                try
                {
                    subj_font1 = gvs[7];
                    subj_fontsize1 = float.Parse(info2s_2[4]);
                }
                catch { }

                info4s2.Add("レ폰트1レヲ" + gvs[6]);
                info4s2.Add("レ크기1レヲ" + info2s_2[3] + "00");

                info4s2.Add("レ폰트2レヲ" + gvs[4]);
                info4s2.Add("レ크기2レヲ" + info2s_2[1] + "00");

                info4s2.Add("レ폰트3レヲ" + gvs[5]);
                info4s2.Add("レ크기3レヲ" + info2s_2[2] + "00");

                info4s2.Add("レ폰트4レヲ" + gvs[8]);
                info4s2.Add("レ크기4レヲ" + info2s_2[6] + "00");

                info4s2.Add("レ폰트5レヲ" + gvs[3]);
                info4s2.Add("レ크기5レヲ" + info2s_2[0] + "00");

                info4s2.Add("レ폰트6レヲ" + gvsf[0]);
                info4s2.Add("レ크기6レヲ" + info2s_2[7] + "00");
                try
                {
                    guljae_font1 = gvsf[0];
                    guljae_fontsize1 = float.Parse(info2s_2[7]);
                }
                catch { }

                info4s2.Add("レ폰트7レヲ" + gvsf[2]);
                info4s2.Add("レ크기7レヲ" + info2s_2[9] + "00");
                try
                {
                    suh_font1 = gvsf[2];
                    suh_fontsize1 = float.Parse(info2s_2[9]);
                }
                catch { }
                // Weekset fields 9 to 11 are passed under fixed numeric tags.
                info4s2.Add("14079702ヲ" + gvs[9]);
                info4s2.Add("15198183ヲ" + gvs[10]);
                info4s2.Add("15987699ヲ" + gvs[11]);

                if (gvs[2] != "0")
                {
                    cth = gvs[2];
                }
            }
        }
        string what_shows = "";
        int hwpLinenum = 0;
        string[] veekset;

        // This second weekset read runs whether or not the font block above ran. Its first field
        // replaces the default title only when it differs from it.
        if (yangsicmy)
        {
            veekset = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split(new char[] { 'ロ' });
        }
        else
        {
            veekset = inicls.IniControl.getIni(dbpath + "weektable.ini", "weektable", "weekset").Split(new char[] { 'ロ' });
        }

        if (veekset.Length >= 1)
        {
            if (veekset[0] != "주간학습안내")
            {
                info4s3.Add("주간학습안내ヲ" + veekset[0]);
            }
        }

        // The lock is set only when weekset field 1 is "1" and check1 is off. The try covers a
        // weekset too short to have field 1.
        bool locksgl = false;
        try
        {
            if (veekset[1] == "1" && check1 == false)
            {
                locksgl = true;
            }
        }
        catch { }

        // what_shows gets one character per section, "1" shown and "0" hidden, in this order: 0
        // guljae, 1 events, 2 notes, 3 gajung, 4 suh, 5 sisu. For example, guljae and notes alone
        // give "101000". The height steps below index it by these positions.
        string gotam1a = "0";

        if (check1)
        {
            what_shows += "1";

            gotam1a = load_guljae_info2(info4s3);
        }
        else
        {
            what_shows += "0";
            gotam1a = "0";
        }

        set_wtime_table_hml(info4s3, info4s3, weekt, hakgi, st2_hakgi2, Conny);

        // ahak2 is preferred, and ahak is used when ahak2 reads as "error".
        string hak = inicls.IniControl.getIni(dbpath + "usd.ini", "login", "ahak2");
        if (hak == "error")
        {
            hak = inicls.IniControl.getIni(dbpath + "usd.ini", "login", "ahak");
        }
        if (aban == "")
        {
            aban = inicls.IniControl.getIni(dbpath + "usd.ini", "login", "aban");
        }
        // Each selected part adds a trailing space. After trimming, an empty header becomes a
        // single space so the tag still carries a value.
        string addstring = "";
        if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6") == "1")
        {
            addstring = hak + "초등학교 ";
        }
        if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6a") == "1")
        {
            addstring = addstring + syear + "학년 ";
        }
        if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6b") == "1")
        {
            addstring = addstring + aban + "반 ";
        }
        if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check_name") == "1")
        {
            addstring = addstring + "담임 " + inicls.IniControl.getIni(dbpath + "usd.ini", "login", "aname");
        }

        addstring = addstring.Trim();
        if (addstring == "")
        {
            addstring = " ";
        }
        info4s3.Add("レ학교학년반ヲ" + addstring);
        info4s3.Add("レ기간ヲ" + gigan);

        List<string> timess = new List<string>();
        List<string> sirus = new List<string>();
        List<string> bangs = new List<string>();

        // Reads this week's junbimul rows for the term, ordered by yuil. bangs[i] is then used as
        // weekday i for the notes and for their height estimate.
        OleDbCommand cmon = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= " + weekt + " and hakgi = ? order by yuil", Conny);
        cmon.Parameters.AddWithValue("?", hakgi);
        OleDbDataReader remon = cmon.ExecuteReader();

        while (remon.Read())
        {
            sirus.Add(remon[0].ToString());
            timess.Add(remon[1].ToString());
            bangs.Add(remon[2].ToString());
        }
        remon.Close();
        List<string> viewnumds = new List<string>();
        List<int> viewnums = new List<int>();

        // kss2 walks suhjs in sorted order, one record per inner iteration.
        int kss2 = 0;
        for (int i = 0; i < suhjsCounts.Count; i++)
        {
            for (int j = 0; j < suhjsCounts[i]; j++)
            {
                string teststr = "";
                string havestr = "";
                // Cell fields are joined with 'も', and the trailing one is cut before storing.
                // viewnums counts lessons per displayed subject name, so two subjects that convert
                // to the same name with 2 and 3 lessons give one count of 5.
                teststr += conv_hakja_subjname(suhsubjs[i], syear, 3, true) + "も";
                havestr += "も";
                int teststrindex = viewnumds.IndexOf(teststr);
                if (teststrindex == -1)
                {
                    viewnumds.Add(teststr);
                    viewnums.Add(1);
                }
                else
                {
                    viewnums[teststrindex] += 1;
                }

                string[] cor = suhjs[kss2].Split(new char[] { 'レ' });

                if (merge_cells)
                {
                    string[] vp = new string[] { "", "" };
                    // The part before 'ノ' becomes the unit column and the part after becomes the
                    // content column, led by weekc. When the content part is empty, the unit
                    // without its leading ◈ is shown instead.
                    string[] outsida = cor[3].Split(new char[] { 'ノ' });
                    vp[0] = outsida[0].Trim();
                    if (outsida[1] != "")
                    {
                        vp[1] = weekc + outsida[1].Trim();
                    }
                    else
                    {
                        vp[1] = weekc + outsida[0].Trim().TrimStart(new char[] { '◈' });
                    }

                    teststr += vp[0] + "も";
                    teststr += vp[1] + "も";
                }
                else
                {
                    teststr += cor[3] + "も";
                }
                teststr += cor[4] + "も";
                teststr += cor[5] + "も";
                kss2++;
                // Style code for the cell. Later checks overwrite earlier ones: 19 for a marked
                // lesson, 18 for a listed subject, 17 for an event found by sgno. A marked lesson
                // in a listed subject therefore ends as 18.
                string gtjss = "";
                if (jujaetong)
                {
                    if (cor[6] != "")
                    {
                        gtjss = "19";
                    }
                }
                if (jundam_subjects.Count > 0)
                {
                    if (jundam_subjects.Contains(cor[7]) == true)
                    {
                        gtjss = "18";
                    }
                }
                if (hangsa_sgno_each)
                {
                    if (is_hangsa_by_sgno(cor[2], Connsj))
                    {
                        gtjss = "17";
                    }
                }

                // havestr needs the same field count as the cell. Merged cells have five fields
                // (an empty first, the code twice, then two empties), and unmerged cells have
                // four.
                if (merge_cells)
                {
                    havestr = havestr + gtjss + "も" + gtjss + "もも";
                }
                else
                {
                    havestr = havestr + gtjss + "もも";
                }

                hymds.Add(havestr);
                suh_items.Add(teststr.Substring(0, teststr.Length - 1));
            }
        }
        if (viewunyung)
        {
            if (huhangsas == "")
            {
                what_shows += "0";
            }
            else
            {
                what_shows += "1";
                hwpLinenum += 1;
                info4s4.Add("レhヲ" + huhangsas);
            }
        }
        else
        {
            what_shows += "0";
        }
        if (viewnote)
        {
            what_shows += "1";
            hwpLinenum += 1;
            for (int i = 0; i < days_eng.Length; i++)
            {
                // A day without a junbimul row gets an empty entry.
                info4s4.Add("レb" + i.ToString() + "ヲ" + (i < bangs.Count ? bangs[i] : ""));
            }
        }
        else
        {
            what_shows += "0";
        }
        string impotants = "";
        if (viewgajung)
        {
            what_shows += "1";
            hwpLinenum += 1;
            impotants = get_gajungtongsin(hakgi, weekt, Conny);
            info4s4.Add("レgヲ" + impotants);
        }
        else
        {
            what_shows += "0";
        }
        int sayuri = 0;
        // sayuri is first the raw item count, then overwritten by get_suhnae2 with the 800 limit.
        // That out value feeds the height estimate.
        if (viewsuh)
        {
            string suhrs = "";
            List<string> suhn = new List<string>();
            suhn = s.suh_nae(weekt, dbpath);
            sayuri = suhn.Count;
            int maxi_sayuri = 800;
            suhrs = get_suhnae2(suhn, maxi_sayuri, out sayuri);
            if (suhrs != "")
            {
                what_shows += "1";
                hwpLinenum += 1;
                info4s4.Add("レpヲ" + suhrs);
            }
            else
            {
                what_shows += "0";
            }
        }
        else
        {
            what_shows += "0";
        }
        string suhunyungstr = "";

        // set_sisu_table_hml appends its entries to info4s4 directly, and its return becomes part
        // of the inner file name.
        if (viewsisu)
        {
            what_shows += "1";
            hwpLinenum += 1;
            suhunyungstr = set_sisu_table_hml(info4s4, syear, userset, hakgi, s, weekt, dbpath, Conny);
        }
        else
        {
            what_shows += "0";
        }
        Cursor.Current = Cursors.Default;

        results.Add(suh_items);
        statics.Add(info4s3);
        mergecells.Add(info4s4);
        infosizes.Add(0);
        hwplines.Add(hwpLinenum);

        List<string> gotamab = new List<string>();

        gotamab.Add("9");

        mergexy.Add(hymds);

        string showfile = filename.Replace(" ", "");
        showfile = fix_hwpfilename(showfile);

        string savefilename = "weektable3tag";

        // These fonts are used only to count wrapped lines when estimating section heights.
        Font guljaeFont = new Font(guljae_font1, suh_fontsize1);
        Font suhFont = new Font(suh_font1, guljae_fontsize1);

        // Sizes are scaled by 100, the same scale as the size entries above.
        int gololo = (int)suh_fontsize1 * 100;
        int gololo2 = (int)guljae_fontsize1 * 100;
        int guljae_adj = 0;

        // Each shown section adds height. Events and sisu add fixed amounts, notes and gajung are
        // measured by wrapped lines at their box widths, and suh uses the item count from
        // get_suhnae2.
        if (what_shows[1].ToString() == "1")
        {
            guljae_adj += 1466;
        }

        if (what_shows[2].ToString() == "1")
        {
            int guljae_adj1 = get_boxlines_array(bangs, 109, guljaeFont);
            int guljae_adj1_add = get_line_anurri_height(guljae_adj1, 2082, gololo, gololo);
            guljae_adj += guljae_adj1_add;
        }

        if (what_shows[3].ToString() == "1")
        {
            int guljae_adj1 = get_boxlines(impotants, 619, suhFont);
            int guljae_adj1_add = get_line_anurri_height(guljae_adj1, 2176, gololo2 - 650, gololo2 + 160);
            guljae_adj += guljae_adj1_add;
        }

        if (what_shows[4].ToString() == "1")
        {
            int guljae_adj1_add = get_line_anurri_height(sayuri, 1466, gololo + 60, gololo + 160);
            guljae_adj += guljae_adj1_add;
        }

        if (what_shows[5].ToString() == "1")
        {
            guljae_adj += 3200;
        }

        // 8753 is the base height given to get_table_max_height together with the section total
        // and adjust_height, and 2000 is added to its result.
        int guljae_info = 8753;
        int heighti = get_table_max_height(guljae_info, guljae_adj, adjust_height);
        heighti += 2000;
        guljaeFont.Dispose();

        // Even grades take the odd grade below them: 2 becomes 1, 4 becomes 3, 6 becomes 5. So
        // syear "4" with sisu suffix "x" gives the inner name "s3x".
        string inii_year = syear;
        if (syear == "2")
        {
            inii_year = "1";
        }
        else if (syear == "4")
        {
            inii_year = "3";
        }
        else if (syear == "6")
        {
            inii_year = "5";
        }

        string hwp_inner_name = "s" + inii_year + suhunyungstr;

        // savefilename is always weektable3tag, and showfile is the cleaned name built from grade,
        // class and period. The maker receives the section flags, subject counts, lock, fonts and
        // height computed above.
        hml_maker_weektable3tag(savefilename, results, null, null, null, statics, mergecells, showfile, infosizes, true, false, true, "010", 0, "11111111", 9, hwplines, "", mergexy, null, info4s2, true, null, 1084, heighti, null, false, 1, "", "", "", "", "", "", null, gotamab, what_shows, viewnums, locksgl, hwp_inner_name, subj_fontsize1, cth, subj_font1, gotam1a);

        // Returns the cleaned name without spaces, as produced by fix_hwpfilename.
        return showfile;
    }
}
}
