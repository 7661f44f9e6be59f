/*
 * Builds a grade's year-long timetable document from per-class schedule files, optionally reduces
 * it to one subject, and hands the grid and per-class period totals to hml_maker_year_table_td.
 * hml_year_table_td_12hak runs semesters 1 and 2 on one shared sm_md.mdb connection. Each pass
 * calls hml_dong_year_table, which gets that semester's week lists, fills rows through
 * get_dban_timetable and set_dban_weeksubj, and totals them with yfix_ytime_yd and get_dsubj_sisu.
 * A row is a 'も'-separated text string with a parallel code string of equal length. The fields
 * dban_list and ddyear cache the class list, so files are fetched again only when the grade
 * changes or the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using Microsoft.Win32;
using System.Linq;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.hmake_hamsu;
using dravalio.web_hamsu;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Produces one table block per semester; every per-semester list added in the loop (a_all,
        /// chasi_header_all, sisu_hap_all, div_line_arr, nd_bottom_replace_arr_all, day_all) gets
        /// exactly one entry per pass, keeping them index-aligned for hml_maker_year_table_td.
        /// subj_only "" keeps every cell, "5" keeps cells by code, and any other value keeps cells
        /// whose text matches it.
        /// </summary>
        public void hml_year_table_td_12hak(string syear, string savefilename, string subj_only)
        {
            // An empty name falls back to the grade plus a fixed suffix, e.g. grade "3" gives
            // "3학년-연간시간표".
            if(savefilename == "")
            {
                savefilename = syear + "학년-연간시간표";
            }
            string hclass = "ytimed8";
            List<List<string>> a_all = new List<List<string>>();
            List<List<string>> chasi_header_all = new List<List<string>>();
            List<List<string>> day_all = new List<List<string>>();
            List<List<string>> date_all = new List<List<string>>();
            List<List<string>> nd_bottom_replace_arr_all = new List<List<string>>();
            List<List<string>> sisu_hap_all = new List<List<string>>();
            List<int> div_line_arr = new List<int>();
            List<int> font_size_all = new List<int>();
            // One connection is opened here and passed into both semester passes, so it must stay
            // open until the loop ends.
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            // i takes only the values 1 and 2, the two semesters, passed on as the hakgi string.
            for (int i = 1; i <3; i++)
            {
                List<string> date_arr;
                List<string> day_arr;
                List<string> sisu_hap_arr = new List<string>();
                List<string> chasi_header;
                string hap = "";
                // date_arr receives the text rows, day_arr the parallel code rows, and hap the
                // multi-line totals text; after the early return in hml_dong_year_table all three
                // outs are empty lists and hap is "".
                hap = hml_dong_year_table(syear, i.ToString(), "", subj_only, Conn_smmd, out date_arr, out day_arr, out chasi_header);
                List<string> date_all_hakgi = new List<string>();
                // Filtering needs at least one row; the first row is copied unchanged and only
                // rows from index 1 on are filtered.
                if(date_arr.Count > 0 && subj_only != "")
                {
                    date_all_hakgi.Add(date_arr[0]);
                    // With "5" the filter tests the cell code rather than the subject text: among
                    // codes 1, 4 and 5, cells coded 4 or 5 keep their text and cells coded 1 are
                    // blanked.
                    if(subj_only == "5")
                    {
                        for (int j = 1; j < date_arr.Count; j++)
                        {
                            string date_arr_temp = "";
                            // strs1 and strs2 are read with the same index m, so a code row needs
                            // at least as many segments as its text row.
                            string[] strs1 = date_arr[j].Split('も');
                            string[] strs2 = day_arr[j].Split('も');
                            for (int m = 0; m < strs1.Length; m++)
                            {
                                string s_temp = strs2[m];
                                if (s_temp == "1" || s_temp == "4" || s_temp =="5")
                                {
                                    if (strs2[m] == "5" || strs2[m] == "4")
                                    {
                                        date_arr_temp = date_arr_temp + strs1[m] + "も";
                                    }
                                    else
                                    {
                                        date_arr_temp = date_arr_temp + "も";
                                    }
                                }
                                else if(s_temp == "99")
                                {
                                    // Code 99 marks the header cells (week, period range, class
                                    // name) in rows from class files, so they survive every
                                    // filter.
                                    date_arr_temp = date_arr_temp + strs1[m] + "も";
                                }
                                else
                                {
                                    date_arr_temp = date_arr_temp + "も";
                                }
                            }
                            // Each segment appends one 'も', and Split always yields at least one
                            // segment; removing the last 'も' restores the segment count, e.g.
                            // "aもbも" splits into three parts, rebuilds as "aもbもも" and is cut back
                            // to "aもbも".
                            if(date_arr_temp !="")
                            {
                                date_all_hakgi.Add(date_arr_temp.Substring(0, date_arr_temp.Length - 1));
                            }
                        }
                    }
                    else
                    {
                        for (int j = 1; j < date_arr.Count; j++)
                        {
                            string date_arr_temp = "";
                            string[] strs1 = date_arr[j].Split('も');
                            string[] strs2 = day_arr[j].Split('も');
                            for (int m = 0; m < strs1.Length; m++)
                            {
                                string s_temp = strs2[m];
                                if (s_temp == "1" || s_temp == "4" || s_temp == "5")
                                {
                                    // A kept cell must match subj_only exactly, or, when subj_only
                                    // is "창", be any text is_changche accepts.
                                    if (strs1[m] == subj_only)
                                    {
                                        date_arr_temp = date_arr_temp + strs1[m] + "も";
                                    }
                                    else if(subj_only == "창" && is_changche(strs1[m]))
                                    {
                                        date_arr_temp = date_arr_temp + strs1[m] + "も";
                                    }
                                    else
                                    {
                                        date_arr_temp = date_arr_temp + "も";
                                    }
                                }
                                else if (s_temp == "99")
                                {
                                    date_arr_temp = date_arr_temp + strs1[m] + "も";
                                }
                                else
                                {
                                    date_arr_temp = date_arr_temp + "も";
                                }
                            }
                            if (date_arr_temp != "")
                            {
                                date_all_hakgi.Add(date_arr_temp.Substring(0, date_arr_temp.Length - 1));
                            }
                        }
                    }
                }
                else
                {
                    // Without a filter, or with no rows, the semester's rows are used as returned,
                    // sharing the same list.
                    date_all_hakgi = date_arr;
                }
                a_all.Add(date_all_hakgi);
                chasi_header_all.Add(chasi_header);
                // The totals text is stored as one marker-and-value string; it is multi-line, one
                // line per class, joined with CRLF.
                sisu_hap_arr.Add("レ합계ヲ" + hap);
                sisu_hap_all.Add(sisu_hap_arr);
                // Each semester contributes one entry of 1 here, so the list ends up as [1, 1].
                div_line_arr.Add(1);
                //고유색상 타입 정보
                List<string> day_arr1 = new List<string>();
                List<string> day_arr2 = new List<string>();
                // Each code row is translated cell by cell into two parallel strings of the same
                // segment count; codes outside the listed ones give empty cells in both, and 99
                // header cells fall there too.
                foreach (string s in day_arr)
                {
                    string[] strs = s.Split('も');
                    string arr1 = "";
                    string arr2 = "";
                    for (int j = 0; j < strs.Length; j++)
                    {
                        if (strs[j] == "1")
                        {
                            arr1 = arr1 + "も";
                            arr2 = arr2 + "も";
                        }
                        else if (strs[j] == "5")
                        {
                            arr1 = arr1 + "16も";
                            arr2 = arr2 + "も";
                        }
                        else if (strs[j] == "4")
                        {
                            arr1 = arr1 + "も";
                            arr2 = arr2 + "10も";
                        }
                        else if (strs[j] == "6")
                        {
                            arr1 = arr1 + "も";
                            arr2 = arr2 + "11も";
                        }
                        else if (strs[j] == "7" || strs[j] == "3")
                        {
                            arr1 = arr1 + "17も";
                            arr2 = arr2 + "9も";
                        }
                        else if (strs[j] == "0" || strs[j] == "50" || strs[j] == "31")
                        {
                            arr1 = arr1 + "17も";
                            arr2 = arr2 + "12も";
                        }
                        else if (strs[j] == "9" || strs[j]== "19" || strs[j] == "8")
                        {
                            arr1 = arr1 + "18も";
                            arr2 = arr2 + "も";
                        }
                        else
                        {
                            arr1 = arr1 + "も";
                            arr2 = arr2 + "も";
                        }
                    }
                    day_arr1.Add(arr1);
                    day_arr2.Add(arr2);
                }
                // The first translated string of each row goes to nd_bottom_replace_arr_all and
                // the second to day_all, both in the order of the semester's rows.
                nd_bottom_replace_arr_all.Add(day_arr1);
                day_all.Add(day_arr2);
            }
            // Both semesters have been read by now, so the shared connection can be closed before
            // document generation.
            Conn_smmd.Close();
            font_size_all.Add(0);
            font_size_all.Add(1);


            List<string> logoinfo_aaa = new List<string>();
            int add_score_on_h1w_horizen_align_char = 0;

            // Most arguments are fixed; the per-semester lists built above, the template class
            // name and the file name are the values that vary with the input.
            hml_maker_year_table_td(hclass, a_all, null, null, date_all, chasi_header_all, sisu_hap_all, savefilename,
                font_size_all, false, false, true, "010", 0, "11111111", 4, div_line_arr, "", nd_bottom_replace_arr_all, day_all, null, true, null, 0, add_score_on_h1w_horizen_align_char, null,
                false, 1, "", "", "", "", 
                "", "", null, null, null, 2000, false, logoinfo_aaa);
        }

        /// <summary>
        /// Returns the totals text for one semester and, through the outs, the timetable rows and
        /// the header replacement pairs; the outs are created empty first, so an early return still
        /// leaves them usable.
        /// </summary>
        private string hml_dong_year_table(string syear, string hakgi, string savefilename, string subj_only9, OleDbConnection Conn_smmd, out List<string> dban_subj, out List<string> dban_ilsu, out List<string> replace_tablehead1)
        {
            dban_subj = new List<string>();
            dban_ilsu = new List<string>();
            replace_tablehead1 = new List<string>();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // hakgi must parse as an integer here, otherwise int.Parse throws before any work
            // starts.
            int p_hakgi = int.Parse(hakgi);
            g_siilsu_get.Form1 fasi1 = new g_siilsu_get.Form1(1);
            int i_index = 0;
            // Semester "2" selects index 1 of the per-semester arrays; any other value, including
            // "1" and "0", selects index 0.
            if (hakgi == "2")
            {
                i_index = 1;
            }
            List<string>[] all_weekt;
            List<string>[] all_gigan;
            List<string>[] all_week;
            List<string>[] all_yoil;
            fasi1.month_week_gigan_per_hakgi(out all_weekt, out all_gigan, out all_week, out all_yoil, Conn_smmd);
            // When the two week lists of the chosen semester differ in length, the rows could not
            // be paired, so the method warns and returns "" with empty outs.
            if(all_weekt[i_index].Count != all_gigan[i_index].Count)
            {
                show_popup_message("주별 데이터 수가 일치하지 않아서 연간시간표 한글 편환 작업을 진행할 수가 없습니다.", kjuclass.Form1.image_selection.icon_warning);
                return "";
            }
            // The semester's yoil, week and gigan lists are passed in that order and land in the
            // parameters named all_weekt, all_gigan and all_week.
            get_dban_timetable(syear, all_yoil[i_index], all_week[i_index], all_gigan[i_index], hakgi, out dban_subj, out dban_ilsu);

            List<string> replace_titles = new List<string>();
            List<string> replace_bodytext = new List<string>();
            replace_titles.Add("20○○학년도");
            // The academic year comes from inis.ini; e.g. a stored year of 2024 turns "20○○학년도"
            // into "2024학년도".
            replace_bodytext.Add(IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");
            replace_titles.Add("○학기");
            // Semester "0" replaces the semester placeholder with nothing instead of "0학기".
            if (hakgi == "0")
            {
                replace_bodytext.Add("");
            }
            else
            {
                replace_bodytext.Add(hakgi + "학기");
            }
            replace_titles.Add("○학년");
            replace_bodytext.Add(syear + "학년");
            replace_titles.Add("연간시간표");
            replace_bodytext.Add(syear + "학년 연간시간표");
            // Each title and its body are joined with 'ヲ' into one replacement pair, four pairs in
            // all.
            for (int i = 0; i < replace_titles.Count; i++)
            {
                replace_tablehead1.Add(replace_titles[i] + "ヲ" + replace_bodytext[i]);
            }

            bool hakja_a = false;
            bool hakja_b = false;
            // The first two elements of the returned array decide whether the A and B extra
            // subjects are added to the totals line.
            int[] hakja_myun_gyo = fasi1.year_hakja_sisu(syear);
            if (hakja_myun_gyo[0] > 0)
            {
                hakja_a = true;
            }
            if (hakja_myun_gyo[1] > 0)
            {
                hakja_b = true;
            }
            List<string> tong_subjs = yfix_ytime_yd(syear, hakgi, dban_subj, dban_ilsu, hakja_a, hakja_b);
            string hap = "";
            foreach (string s in tong_subjs)
            {
                hap = hap + s + "\r\n";
            }
            // Only trailing line-break characters are removed, so the last class line does not end
            // with an empty line.
            hap = hap.TrimEnd('\n').TrimEnd('\r');
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return hap;
        }

        /// <summary>
        /// Ensures the class list for syear is loaded, then fills the row outs through
        /// set_dban_weeksubj; it returns 8 both when no class list is available (outs left empty)
        /// and after filling the rows.
        /// </summary>
        private int get_dban_timetable(string syear, List<string> all_weekt, List<string> all_gigan, List<string> all_week, string hakgi, out List<string> dban_subj, out List<string> dban_ilsu)
        {
            dban_subj = new List<string>();
            dban_ilsu = new List<string>();
            string ddir = "temp2";
            string fname = "year_table.mdb";
            // The downloaded list is cached in dban_list with its grade in ddyear, so a second
            // semester pass for the same grade reuses it.
            if (dban_list.Count == 0 || ddyear != syear)
            {
                ddyear = syear;
                dravalio.schoolmaster.simple_hy.Form1 dbg_copy = new dravalio.schoolmaster.simple_hy.Form1(1);
                dban_list = dbg_copy.download_dban_copy_file(syear, fname, ddir, true);
            }
            // A download that yields no class names ends here with both outs empty.
            if (dban_list.Count == 0)
            {
                return 8;
            }
            string[] yoilstr = new string[] { "월", "화", "수", "목", "금", "토" };
            List<int> max_gysi = new List<int>();
            List<string> bname_list = new List<string>(50);
            int max_gysi_mon = get_dban_maxgysi(all_weekt, ddir, yoilstr[0], dban_list);
            int max_gysi_tue = get_dban_maxgysi(all_weekt, ddir, yoilstr[1], dban_list);
            int max_gysi_wed = get_dban_maxgysi(all_weekt, ddir, yoilstr[2], dban_list);
            int max_gysi_thu = get_dban_maxgysi(all_weekt, ddir, yoilstr[3], dban_list);
            int max_gysi_fri = get_dban_maxgysi(all_weekt, ddir, yoilstr[4], dban_list);
            int max_gysi_sat = get_dban_maxgysi(all_weekt, ddir, yoilstr[5], dban_list);
            // Whatever the per-day scan returned, Saturday is set to 0 and Monday to Friday to 8
            // periods, so max_gysi ends up as five entries of 8.
            max_gysi_sat = 0;
            int max_gi_sisu = 8;
            int max_no = max_gi_sisu;
            max_gysi_fri = max_no;
            max_gysi_thu = max_no;
            max_gysi_wed = max_no;
            max_gysi_tue = max_no;
            max_gysi_mon = max_no;
            max_gysi.Add(max_gysi_mon);
            max_gysi.Add(max_gysi_tue);
            max_gysi.Add(max_gysi_wed);
            max_gysi.Add(max_gysi_thu);
            max_gysi.Add(max_gysi_fri);
            // Saturday joins the list only if it has periods, and max_gysi's count decides how
            // many weekdays set_dban_weeksubj reads.
            if (max_gysi_sat > 0)
            {
                max_gysi.Add(max_gysi_sat);
            }
            for (int i = 0; i < max_gysi.Count; i++)
            {
                for (int j = 0; j < max_gysi[i]; j++)
                {
                    int no = j + 1;
                    bname_list.Add(no.ToString());
                }
            }
            set_dban_weeksubj(all_weekt, all_gigan, all_week, ddir, hakgi, dban_list, max_gysi, out dban_subj, out dban_ilsu);
            return max_gi_sisu;
        }

        /// <summary>
        /// Starts from a floor of 8 and raises it when the last occupied period in any class file,
        /// for any listed week, goes beyond it; Saturday returns 0 at once.
        /// </summary>
        private int get_dban_maxgysi(List<string> all_week, string ddir, string yuil, List<string> dbanlist)
        {
            int max_gysi = 8;
            if(yuil == "토")
            {
                return 0;
            }
            foreach (string s in dbanlist)
            {
                // Each class name maps to its own file, e.g. class "1반" reads
                // temp2\1반_year_table.mdb; classes without a file are skipped.
                string dbname = ddir + "\\" + s + "_year_table.mdb";
                if (File.Exists(dbname))
                {
                    OleDbConnection dbconn0 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbname);
                    dbconn0.Open();
                    foreach (string k in all_week)
                    {
                        // Rows come in descending ano order, so the first row read is the last
                        // slot of that day; every branch that handles it ends the loop, except a
                        // 1/4/5/11-coded row with empty subject, which moves on to the next.
                        OleDbCommand query1 = new OleDbCommand("Select achasi, asubj, ailsu From year_table Where aweekt = ? and aday = ? order by ano desc", dbconn0);
                        query1.Parameters.AddWithValue("@aweekt", k);
                        query1.Parameters.AddWithValue("@aday", yuil);
                        OleDbDataReader rec = query1.ExecuteReader();
                        while (rec.Read())
                        {
                            string i_ailsu = rec[2].ToString();
                            if (i_ailsu == "1" || i_ailsu == "4" || i_ailsu == "5" || i_ailsu == "11")
                            {
                                if (rec[1].ToString() != "")
                                {
                                    // achasi is zero-based here, so achasi 8 gives 9 periods and
                                    // lifts the result from 8 to 9.
                                    int sisu = int.Parse(rec[0].ToString()) + 1;
                                    if (sisu > max_gysi)
                                    {
                                        max_gysi = sisu;
                                        break;
                                    }
                                    break;
                                }
                            }
                            else if (i_ailsu == "6")
                            {
                                if (yuil == "토")
                                {
                                    int sisu = 6;
                                    if (sisu > max_gysi)
                                    {
                                        max_gysi = sisu;
                                        break;
                                    }
                                    break;
                                }
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                        rec.Close();
                    }
                    dbconn0.Close();
                }
            }
            return max_gysi;
        }

        /// <summary>
        /// Builds one text row and one code row per week and class, week-major: all classes of the
        /// first week, then all classes of the second.
        /// </summary>
        private void set_dban_weeksubj(List<string> all_weekt, List<string> all_gigan, List<string> all_week, string ddir, string hakgi, List<string> dbanlist, List<int> max_gysi, out List<string> dban_subj, out List<string> dban_ilsu)
        {
            dban_subj = new List<string>();
            dban_ilsu = new List<string>();
            string[] yoilstr = new string[] { "월", "화", "수", "목", "금", "토" };
            for (int i = 0; i < all_weekt.Count; i++)
            {
                foreach (string s in dbanlist)
                {
                    // Class names are cut to four characters so the header cell matches the name
                    // get_dsubj_sisu looks up.
                    string tnametong = conv_4string(s);
                    string all1_arr = "";
                    string all2_arr = "";
                    string all3_arr= "";
                    all1_arr = all_week[i] + "も" + all_gigan[i] + "も" + tnametong + "も";
                    // The three header cells (week, period range, class name) are coded 99 so the
                    // subject filter and the counting both leave them alone.
                    all2_arr = "99も99も99も";
                    string dbname = ddir + "\\" + s + "_year_table.mdb";
                    if (File.Exists(dbname))
                    {
                        OleDbConnection dbconn0 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbname);
                        dbconn0.Open();
                        string iweekt = all_weekt[i];
                        for (int j = 0; j < max_gysi.Count; j++)
                        {
                            string temp1Arr = "";
                            string temp2Arr = "";
                            int temp_cnt = 0;
                            // j indexes both max_gysi and yoilstr, so max_gysi may hold at most
                            // six entries.
                            string yoil = yoilstr[j];
                            OleDbCommand query1 = new OleDbCommand("Select achasi, asubj, ailsu From year_table Where aweekt = ? and aday = ? order by ano", dbconn0);
                            query1.Parameters.AddWithValue("@aweekt", iweekt);
                            query1.Parameters.AddWithValue("@aday", yoil);
                            OleDbDataReader rec = query1.ExecuteReader();
                            while (rec.Read())
                            {
                                string ilsu = rec[2].ToString();
                                // Codes 9 and 19 keep their code but blank the text, so they show
                                // no subject and are never counted.
                                if (ilsu == "9" || ilsu == "19")
                                {
                                    temp1Arr = temp1Arr + "も";
                                    temp2Arr = temp2Arr + rec[2].ToString() + "も";
                                }
                                else
                                {
                                    temp1Arr = temp1Arr + rec[1].ToString() + "も";
                                    temp2Arr = temp2Arr + rec[2].ToString() + "も";
                                }
                                temp_cnt++;
                                // At most max_gysi[j] rows are taken per day; extra rows in the
                                // file are ignored.
                                if (temp_cnt >= max_gysi[j])
                                {
                                    break;
                                }
                            }
                            rec.Close();
                            // A day with no rows is padded to max_gysi[j] blank cells coded 8; a
                            // day with some rows keeps only the cells it has.
                            if(temp1Arr == "")
                            {
                                for (int k = 0; k < max_gysi[j]; k++)
                                {
                                    temp1Arr += "も";
                                    temp2Arr = temp2Arr + "8も";
                                }
                            }
                            all1_arr = all1_arr + temp1Arr;
                            all2_arr = all2_arr + temp2Arr;
                        }
                        dbconn0.Close();
                        dban_subj.Add(all1_arr+all3_arr);
                        dban_ilsu.Add(all2_arr);
                    }
                    else
                    {
                        // For a class with no file, every day is filled with max_gysi[j] blank
                        // cells coded 1.
                        for (int j = 0; j < max_gysi.Count; j++)
                        {
                            for (int k = 0; k < max_gysi[j]; k++)
                            {
                                all1_arr = all1_arr + "も";
                                all2_arr = all2_arr + "1も";
                            }
                        }
                        dban_subj.Add(all1_arr);
                        dban_ilsu.Add(all2_arr);
                    }
                }
            }
        }

        /// <summary>
        /// Truncates to the first four characters, e.g. "abcdef" becomes "abcd"; shorter strings
        /// are returned as they are.
        /// </summary>
        private string conv_4string(string a)
        {
            if(a.Length>4)
            {
                return a.Substring(0, 4);
            }
            return a;
        }

        /// <summary>
        /// Produces one line per class in dban_list listing each subject's count and a final total;
        /// an empty hakgi gives an empty list.
        /// </summary>
        private List<string> yfix_ytime_yd(string syear, string hakgi, List<string> dbarr, List<string> dban_ilsu, bool hakja_a, bool hakja_b)
        {
            List<string> returnVal = new List<string>();
            if (hakgi == "")
            {
                return returnVal;
            }
            // The subject list for the grade comes from orid.ini as a comma-separated list; "창체"
            // is expanded so its sub-parts are counted separately and 창체 itself remains last of
            // the group.
            string jchasi = IniControl.getIni(".\\orid.ini", "subjlong", syear).Replace("창체", "자율,동아리,진로,창체");
            // Grades 5 and 6 add 봉사 ahead of 진로.
            if (syear == "5" || syear == "6")
            {
                jchasi = jchasi.Replace("진로", "봉사,진로");
            }
            // A and B are inserted right after 창체 only when year_hakja_sisu reported periods for
            // them.
            if (hakja_a && hakja_b)
            {
                jchasi = jchasi.Replace("창체", "창체,A,B");
            }
            else if (hakja_a)
            {
                jchasi = jchasi.Replace("창체", "창체,A");
            }
            else if(hakja_b)
            {
                jchasi = jchasi.Replace("창체", "창체,B");
            }
            string[] ssubj = jchasi.Split(new char[] { ',' });
            for (int i = 0; i < dban_list.Count; i++)
            {
                string tname_str = conv_4string(dban_list[i]);
                string hap = "◈" + tname_str + ": ";
                List<int> hapsisu = get_dsubj_sisu(tname_str, ssubj, dbarr, dban_ilsu);
                // get_dsubj_sisu returns one count per subject plus the total last, so the final
                // index prints the total; e.g. subjects 국어, 수학 with counts 10, 8 and total 18 give
                // "◈1반: 국어(10), 수학(8), 총계(18)".
                for (int j = 0; j < hapsisu.Count; j++)
                {
                    if (j == hapsisu.Count - 1)
                    {
                        hap = hap + "총계(" + hapsisu[j].ToString() + ")";
                    }
                    else
                    {
                        hap = hap + ssubj[j] + "(" + hapsisu[j].ToString() + "), ";
                    }
                }
                returnVal.Add(hap.TrimEnd().TrimEnd(','));
            }
            return returnVal;
        }

        /// <summary>
        /// Counts, for the rows whose class header equals bname, the cells coded 1, 4 or 5 with
        /// non-empty text; the result has one slot per entry of ssubj plus the overall total
        /// appended.
        /// </summary>
        private List<int> get_dsubj_sisu(string bname, string[] ssubj, List<string> dbarr, List<string> dban_ilsu)
        {
            int j_index = 0;
            int jchasi_index = 0;
            List<string> eg = new List<string>(17);
            List<int> eg_temp = new List<int>(17);
            foreach(string s in ssubj)
            {
                // Each subject is keyed by its first character only, so a cell is matched only
                // when its whole text is that single character; every subject name must be
                // non-empty or s[0] throws.
                eg.Add(s[0].ToString());
                eg_temp.Add(0);
                // jchasi_index counts the names before the last one starting with '창', e.g. 국어,
                // 자율, 동아리, 진로, 창체 gives 4, the position of 창체; with no such name it stays 0.
                if (s[0].ToString() == "창")
                {
                    jchasi_index = j_index;
                }
                else
                {
                    j_index++;
                }
            }

            int senti = 0;
            for (int i = 0; i < dbarr.Count; i++)
            {
                try
                {
                    string[] strtemps = dbarr[i].Split('も');
                    // Segment 2 is the class-name header cell, so only that class's rows are
                    // counted.
                    if (strtemps[2] == bname)
                    {
                        string[] strtemps2 = dban_ilsu[i].Split('も');
                        for (int j = 0; j < strtemps.Length; j++)
                        {
                            if (strtemps[j] != "")
                            {
                                if (strtemps2[j] == "1" || strtemps2[j] == "4" || strtemps2[j] == "5")
                                {
                                    // senti counts every qualifying cell, even one matching no
                                    // subject, so the total can exceed the sum of the subject
                                    // counts.
                                    senti++;
									// IndexOf returns the first match, so two subjects with the
									// same first character put all counts in the earlier one.
									int ei = eg.IndexOf(strtemps[j]);
									if(ei != -1)
									{
										eg_temp[ei]++;
									}
									// A cell accepted by is_changche is counted once more in the
									// 창체 slot, so 창체 sums its sub-parts.
									if (is_changche(strtemps[j]))
                                    {
                                        eg_temp[jchasi_index]++;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {

                }
            }
            eg_temp.Add(senti);
            return eg_temp;
        }
    }
}
