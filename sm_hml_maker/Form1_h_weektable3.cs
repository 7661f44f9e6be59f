/*
 * Builds one weekly learning-guide document for a grade and class, and returns the name of the
 * file it is written to. It returns an empty string when sm_md.mdb is absent under dbpath. It
 * reads display switches from several ini files, finds the week's school days and their lessons in
 * year_table through Conny, and fetches each lesson's detail row through Connsj, either from the 행
 * table or from a table named after the subject. Lessons become 'レ'-joined sort keys, which are
 * ordered by the subject order in orid.ini, grouped per subject and flattened into 'も'-separated
 * body rows. Optional lower sections go into list_b and are flagged in hml_set_qqq, whose digits
 * also drive the height estimate passed with everything else to hml_maker_weektable3a. It reads
 * the form fields weekc, weekc2 and tonghap_bookname, and caches st2num1 on the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using dravalio.schoolmaster.hmake_hamsu;
using System.Data.OleDb;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.inicls;
using System.IO;
using dravalio.schoolmaster.kju_zip_class;


namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// syear and aban are the grade and class as text; each is read from dbpath's usd.ini when
        /// empty. hakgi "2" selects the second semester, and any other value is treated as the
        /// first. weekt is the week number as text. gigan is the printed period, which also feeds
        /// the file name. yangsicmy picks .\weektable.ini over dbpath's weektable.ini as the layout
        /// source.
        /// </summary>
        public string h_weektable3(string syear, string aban, string hakgi, string weekt, string gigan,
            bool adjust_height, string dbpath, bool yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            // Each of these outer lists receives exactly one inner list near the end, so the
            // document maker gets a single page.
            List<List<string>> list_naeyoung_f = new List<List<string>>();
            List<List<string>> list_h_f = new List<List<string>>();
            List<List<string>> list_b_f = new List<List<string>>();
            List<List<string>> list_format_f = new List<List<string>>();
            List<int> list_adjust_height = new List<int>();
            List<int> list_ish = new List<int>();
            // Holds entries of the form key + "ヲ" + value, with font names and sizes for the
            // document template.
            List<string> hml_setting = new List<string>();
            List<string> list_naeyoung = new List<string>();
            List<string> list_h = new List<string>();
            List<string> list_b = new List<string>();
            List<string> list_format = new List<string>();
            // This check runs before the wait cursor is set, so the early return leaves the cursor
            // unchanged.
            if (!File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }
            // The cursor is set back to Default only after all sections are built, just before the
            // page lists are assembled.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            g_siilsu_get.Form1 sf1 = new g_siilsu_get.Form1(1);
            // int.Parse throws for non-numeric weekt. Because of that, weekt is integer text by
            // the time it is pasted into the junbimul SQL further down.
            int weeknum = int.Parse(weekt);
            if (hakgi == "2")
            {
                // st2num1 is a form field where -1 means not yet looked up. banghak2st1 therefore
                // runs at most once per form instance, and later calls reuse the cached value.
                if (st2num1 == -1)
                {
                    st2num1 = sf1.banghak2st1(Connsmmd);
                }
                weeknum = int.Parse(weekt);
                weeknum = weeknum - st2num1 + 1;
            }
            // An empty grade falls back to the ayear entry of dbpath's usd.ini. This happens
            // before syear is used in the file name and in the subject lookups.
            if (syear == "")
            {
                syear = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "ayear");
            }

            // When conv4 is "1", lesson texts for the integrated subjects get a bracketed prefix
            // in both detail branches below.
            string conv4 = inicls.IniControl.getIni(".\\smm.ini", "jugan", "bsj");
            string[] yoil_arr = { "월", "화", "수", "목", "금" };
            // When toyoil is "6" a Saturday column is added, and gigan is then used as given. In
            // five-day mode, gigan is first passed through fix_gigan with weekt.
            if (inicls.IniControl.getIni(".\\weektable.ini", "weektable", "toyoil") == "6")
            {
                yoil_arr = new string[] { "월", "화", "수", "목", "금", "토" };
            }
            else
            {
                gigan = fix_gigan(gigan, weekt, Conny);
            }
            // For syear "4" and aban "2" this gives "주간학습안내_4학년_2반_" followed by
            // fix_gigan_sanvename(gigan); spaces are stripped later when the file name is made.
            string savename = "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan);

            // Despite the names, list_mingno receives each weekday's adate and list_adate receives
            // that day's ailsu code. There is one entry per yoil_arr element, with "" when the day
            // has no row, so index i always matches the weekday position.
            List<string> list_mingno = new List<string>();
            List<string> list_adate = new List<string>();

            List<string> list_mingno_m = new List<string>();
            List<string> list_mingno_t = new List<string>();
            List<string> list_mingno_w = new List<string>();
            List<string> list_mingno_r = new List<string>();
            List<string> list_mingno_f = new List<string>();
            List<string> list_mingno_s = new List<string>();
            // Each per-day array has six slots, Monday to Saturday. The loops below stop at
            // yoil_arr.Length or list_mingno.Count, so the Saturday slot stays empty in five-day
            // mode.
            List<string>[] list_mingnos = { list_mingno_m, list_mingno_t, list_mingno_w, list_mingno_r, list_mingno_f, list_mingno_s };

            List<string> list_adate_m = new List<string>();
            List<string> list_adate_t = new List<string>();
            List<string> list_adate_w = new List<string>();
            List<string> list_adate_r = new List<string>();
            List<string> list_adate_f = new List<string>();
            List<string> list_adate_s = new List<string>();
            List<string>[] list_adates = { list_adate_m, list_adate_t, list_adate_w, list_adate_r, list_adate_f, list_adate_s };

            // Each lesson's ailsu code is kept beside it; "4" later routes the detail lookup to
            // the 행 table instead of a subject table.
            List<string> list_ailsu_m = new List<string>();
            List<string> list_ailsu_t = new List<string>();
            List<string> list_ailsu_w = new List<string>();
            List<string> list_ailsu_r = new List<string>();
            List<string> list_ailsu_f = new List<string>();
            List<string> list_ailsu_s = new List<string>();
            List<string>[] list_ailsus = { list_ailsu_m, list_ailsu_t, list_ailsu_w, list_ailsu_r, list_ailsu_f, list_ailsu_s };

            // The next four array groups are filled in lockstep, one entry per lesson: display
            // text, format text, an "a/b" info pair and a line marker. Index k in each therefore
            // matches list_adates[j][k] and list_mingnos[j][k].
            List<string> list_jaro_line_txt_m = new List<string>();
            List<string> list_jaro_line_txt_t = new List<string>();
            List<string> list_jaro_line_txt_w = new List<string>();
            List<string> list_jaro_line_txt_r = new List<string>();
            List<string> list_jaro_line_txt_f = new List<string>();
            List<string> list_jaro_line_txt_s = new List<string>();
            List<string>[] list_jaro_line_txt = { list_jaro_line_txt_m, list_jaro_line_txt_t, list_jaro_line_txt_w, list_jaro_line_txt_r, list_jaro_line_txt_f, list_jaro_line_txt_s };

            List<string> list_format_jaro_m = new List<string>();
            List<string> list_format_jaro_t = new List<string>();
            List<string> list_format_jaro_w = new List<string>();
            List<string> list_format_jaro_r = new List<string>();
            List<string> list_format_jaro_f = new List<string>();
            List<string> list_format_jaro_s = new List<string>();
            List<string>[] list_format_jaro = { list_format_jaro_m, list_format_jaro_t, list_format_jaro_w, list_format_jaro_r, list_format_jaro_f, list_format_jaro_s };

            List<string> list_t_info_oj_m = new List<string>();
            List<string> list_t_info_oj_t = new List<string>();
            List<string> list_t_info_oj_w = new List<string>();
            List<string> list_t_info_oj_r = new List<string>();
            List<string> list_t_info_oj_f = new List<string>();
            List<string> list_t_info_oj_s = new List<string>();
            List<string>[] list_t_info_oj = { list_t_info_oj_m, list_t_info_oj_t, list_t_info_oj_w, list_t_info_oj_r, list_t_info_oj_f, list_t_info_oj_s };

            List<string> list_jaro_line_m = new List<string>();
            List<string> list_jaro_line_t = new List<string>();
            List<string> list_jaro_line_w = new List<string>();
            List<string> list_jaro_line_r = new List<string>();
            List<string> list_jaro_line_f = new List<string>();
            List<string> list_jaro_line_s = new List<string>();
            List<string>[] list_jaro_line = { list_jaro_line_m, list_jaro_line_t, list_jaro_line_w, list_jaro_line_r, list_jaro_line_f, list_jaro_line_s };



            // These are the defaults that hold when the matching ini switch is missing, is not
            // "1", or cannot be read.
            bool will_show_week_title = true;
            // This value comes from sett.ini bigop. "1" puts a lesson's stjun text before its unit
            // heading, "2" puts it after, and other values leave the heading alone.
            string view_jindo_hangsa_op = "0";
            bool jaroshow = false;
            bool view_junbimul = false;
            bool view_tongsin = false;
            bool jeolip = false;
            bool jujaetong = false;
            bool guljae = false;
            bool view_sisu = false;
            string sungchi_code = "";

            // This stays true if reading viewhangsa throws, and turns false for any value other
            // than "1". It controls the event section (huhangsa) and its digit in hml_set_qqq.
            bool jin_jung_after_reverse = true;

            // This collects distinct ch3 subject names in first-seen order; the 12 is only the
            // initial capacity.
            List<string> list_jaro_txt = new List<string>(12);
            bool is_colorset_bind = false;
            // These subject names trigger format code "18" on their body rows. Each is compared
            // with the raw year_table subject name kept in field 7 of the sort key.
            List<string> jundam_color_bind = new List<string>();

            // Each switch is read in its own try block, so one failing read only leaves its own
            // default in place.
            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check4") == "1")
                {
                    view_sisu = true;
                }
            }
            catch
            {

            }

            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check1") == "1")
                {
                    guljae = true;
                }
            }
            catch
            {

            }

            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "jujaetong") == "1")
                {
                    jujaetong = true;
                }
            }
            catch
            {

            }

            try
            {
                if (
                    inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color") == "1")
                {

                    // An ini value such as "국어,,수학," becomes ["국어", "수학"], because empty pieces
                    // from doubled or trailing commas are dropped.
                    string[] code_spl = inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(',');
                    foreach (string c_s in code_spl)
                    {
                        if (c_s != "")
                        {
                            jundam_color_bind.Add(c_s);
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
                    is_colorset_bind = true;
                }
            }
            catch
            {

            }

            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "suhview") == "1")
                {
                    jeolip = true;
                }
            }
            catch
            {

            }

            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check3") == "1")
                {
                    view_tongsin = true;
                }
            }
            catch
            {

            }

            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check8") == "1")
                {
                    view_junbimul = true;
                }
            }
            catch
            {

            }

            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check9") == "1")
                {
                    jaroshow = true;
                }
            }
            catch
            {

            }

            try
            {
                if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewhangsa") != "1")
                {
                    jin_jung_after_reverse = false;
                }
            }
            catch
            {

            }

            // This switch can only set the flag to true, so the title mode keeps its initial value
            // when check5 is absent.
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check5") == "1")
            {
                will_show_week_title = true;
            }

            try
            {
                // A value of "error" is treated as a missing setting and mapped to "0".
                view_jindo_hangsa_op = inicls.IniControl.getIni(".\\sett.ini", "set", "bigop");
                if (view_jindo_hangsa_op == "error")
                {
                    view_jindo_hangsa_op = "0";
                }
            }
            catch
            {

            }

            // sungchi_code is "" when the feature is off, "1" when viewsungchi is on, and "2" when
            // printhml.ini sungchicode is also "1". It is passed to get_sungchi_view for every
            // lesson.
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
            {
                sungchi_code = "1";

                if (inicls.IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
                {
                    sungchi_code = "2";
                }
            }


            // This runs before any lesson text is built, so the setting call on sf1 happens once
            // per document when jujaetong is on.
            if (jujaetong)
            {
                sf1.hangsa_jujaeyonghap_setting(Connsj);
            }

            // Both reads index column 0 right after Read(), so time_table is expected to hold rows
            // with u1 '2' and u1 '1'. Each reader is closed before the next command runs on Conny.
            OleDbCommand com8 = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
            OleDbDataReader data8 = com8.ExecuteReader();
            data8.Read();
            string st2l = data8[0].ToString();
            data8.Close();

            OleDbCommand com9 = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
            data8 = com9.ExecuteReader();
            data8.Read();
            // st1l is later pasted into the huhangsa query as a huno bound, the way st2l is used
            // for year_table.
            string st1l = data8[0].ToString();
            data8.Close();

            // st2l is the first ano of the second semester. It is pasted into the SQL as text
            // rather than passed as a parameter, so it has to be a bare number. When it is
            // empty, no semester filter is applied.
            string ismakeol_pann = " and ano < " + st2l;
            if (hakgi == "2")
            {
                ismakeol_pann = " and ano >= " + st2l;
            }
            if (st2l == "")
            {
                ismakeol_pann = "";
            }

            // For each printed weekday, only the first year_table row of the week (lowest ano) is
            // used. It supplies the day's date key and its day-type code.
            foreach (string yoil in yoil_arr)
            {
                OleDbCommand com3 = new OleDbCommand("Select adate, ailsu From year_table Where aweekt = ? and aday = ?" + ismakeol_pann + " order by ano", Conny);
                com3.Parameters.AddWithValue("@aweekt", weekt);
                com3.Parameters.AddWithValue("@aday", yoil);
                OleDbDataReader data3 = com3.ExecuteReader();
                if (data3.HasRows)
                {
                    data3.Read();
                    list_mingno.Add(data3[0].ToString());
                    string a2 = data3[1].ToString();
                    list_adate.Add(a2);
                }
                else
                {
                    list_mingno.Add("");
                    list_adate.Add("");
                }

                data3.Close();
            }



            // This loads each day's lessons, which are rows sharing the day's adate with ailsu 1,
            // 5 or 4, in ano order. Rows with an empty subject are skipped. A day with no row
            // searches for adate '' instead.
            for (int i = 0; i < list_mingno.Count; i++)
            {

                OleDbCommand com2 = new OleDbCommand("Select anow, asubj, ailsu From year_table Where adate = ? and ailsu in ('1', '5', '4')" + ismakeol_pann + " order by ano", Conny);
                com2.Parameters.AddWithValue("@adate", list_mingno[i]);
                OleDbDataReader data2 = com2.ExecuteReader();

                while (data2.Read())
                {
                    string asubj = data2[1].ToString();//과목
                    string ailsu = data2[2].ToString();//일수
                    if (asubj != "")
                    {
                        list_mingnos[i].Add(data2[0].ToString());
                        list_adates[i].Add(asubj);
                        list_ailsus[i].Add(ailsu);


                        // ch3 is computed twice here. IndexOf keeps the list free of duplicates.
                        if (list_jaro_txt.IndexOf(ch3(asubj)) == -1)
                        {
                            list_jaro_txt.Add(ch3(asubj));
                        }
                    }
                }

                data2.Close();
            }






            // When yunchasifix is "1", lesson texts are passed through get_yunchasi_conv using
            // settings fetched once for all subjects of the week.
            bool viewable_day_setting = false;
            if (inicls.IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                viewable_day_setting = true;
            }
            List<string>[] temp_u_list = null;
            if (viewable_day_setting)
            {
                string yuchasi_subjinfo = "";
                List<string> subint_temp = new List<string>();
                // This builds a comma list of distinct fixsj_subj names, for example "국어,수학" after
                // TrimEnd. temp_u_list stays null when the option is off, and it is only read
                // inside branches guarded by the same flag.
                for (int j = 0; j < list_adates.Length; j++)
                {
                    foreach (string item in list_adates[j])
                    {
                        string item_fix = fixsj_subj(item);
                        if (item_fix != "" && !subint_temp.Contains(item_fix))
                        {
                            subint_temp.Add(item_fix);
                            yuchasi_subjinfo += item_fix + ",";
                        }
                    }
                }
                temp_u_list = new dravalio.schoolmaster.simple_hy.Form1(1).
                    get_yunchasiset(yuchasi_subjinfo.TrimEnd(','), Connsj);
            }


            // This is the main detail pass. For every lesson k of day j, one text, format, info
            // and marker entry is appended, taken from the first matching detail row or from
            // placeholders.
            for (int j = 0; j < yoil_arr.Length; j++)
            {
                for (int k = 0; k < list_adates[j].Count; k++)
                {
                    bool is_find = false;
                    // Lessons whose ailsu is "4" are looked up in the 행 table by sgno, which is
                    // the anow value stored for that lesson.
                    if (list_ailsus[j][k] == "4")
                    {
                        OleDbCommand com4 = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From 행 Where sgno = ?", Connsj);
                        com4.Parameters.AddWithValue("@sgno", list_mingnos[j][k]);
                        OleDbDataReader data4 = com4.ExecuteReader();
                        // Only the first matching row is used: break leaves the loop after it, and
                        // is_find records that a row existed.
                        while (data4.Read())
                        {

                            string content = data4[1].ToString();

                            if (viewable_day_setting)
                            {
                                if (content != "")
                                {
                                    // The unit number used for conversion is sdan, or sub when
                                    // sdan is empty.
                                    string wnum = data4[5].ToString();
                                    if (wnum == "")
                                    {
                                        wnum = data4[0].ToString();
                                    }
                                    content = get_yunchasi_conv(fixsj_subj(data4[2].ToString()), wnum, content, temp_u_list);
                                }
                            }


                            // A row with empty nae still shows something. With titles on it shows
                            // sub, otherwise sub with a "◈" mark.
                            if (content == "")
                            {
                                if (will_show_week_title)
                                {
                                    content = data4[0].ToString();
                                }
                                else
                                {
                                    content = "◈" + data4[0].ToString();
                                }
                            }

                            string asubj = data4[2].ToString();
                            if (conv4 == "1")
                            {
                                if (asubj == "바" || asubj == "슬" || asubj == "즐")
                                {
                                    content = "(" + asubj + ")" + content;
                                }
                            }

                            // With titles on, the text becomes heading + " " + weekc2 + text,
                            // where the heading is sdan or "◈"+sub. For sdan "1단원" and text "T"
                            // this gives "1단원 " + weekc2 + "T".
                            if (will_show_week_title)
                            {
                                string cc = data4[5].ToString();
                                if (cc == "")
                                {
                                    cc = "◈" + data4[0].ToString();
                                }
                                content = cc + " " + weekc2 + content;
                            }

                            // In this branch the sungchi suffix is appended before the 【sp_t】
                            // suffix. The subject-table branch appends them in the reverse order.
                            if (sungchi_code != "")
                            {
                                content = content + get_sungchi_view(data4[6].ToString(), sungchi_code);
                            }

                            if (jaroshow)
                            {
                                string temp_s = data4[3].ToString();
                                if (temp_s != "")
                                {
                                    content = content + "【" + temp_s + "】";
                                }
                            }






                            // When sil is "2" the marker is the day and lesson index joined as
                            // text, for example j 1 and k 3 giving "13". Later only whether it is
                            // empty matters, for format code "19". The try block still appends one
                            // entry if the read fails.
                            try
                            {
                                if (data4[4].ToString() == "2")
                                {
                                    list_jaro_line[j].Add(j.ToString() + k.ToString());
                                }
                                else
                                {
                                    list_jaro_line[j].Add("");
                                }
                            }
                            catch
                            {
                                list_jaro_line[j].Add("");
                            }

                            list_jaro_line_txt[j].Add(content);


                            // The info pair is built as scs + "/" + sct. It becomes field 4 of the
                            // sort key and a cell of the body row.
                            list_t_info_oj[j].Add(data4[9].ToString() + "/" + data4[10].ToString());


                            string cc2 = data4[7].ToString().Trim();
                            string temp_format = "";

                            // For is_changche subjects the format comes from gg_cyy2 with sgt in
                            // brackets, or from gg_cyy when sgt is empty. Other subjects use
                            // ch5_2(sgs, sgt), and for 바/슬/즐 fall back to fix_basuljul_2string
                            // when that result is empty.
                            if (is_changche(asubj))
                            {
                                if (data4[8].ToString().Trim() != "")
                                {
                                    temp_format = gg_cyy2(asubj, syear) + "(" + data4[8].ToString().Trim() + ")";
                                }
                                else
                                {
                                    temp_format = gg_cyy(asubj, syear);
                                }
                            }
                            else
                            {
                                temp_format = ch5_2(cc2, data4[8].ToString().Trim());
                                if (temp_format == "")
                                {
                                    if (asubj == "바" || asubj == "슬" || asubj == "즐")
                                    {
                                        temp_format = fix_basuljul_2string(asubj);
                                    }
                                }
                            }

                            list_format_jaro[j].Add(temp_format);




                            is_find = true;
                            break;
                        }

                        data4.Close();
                    }
                    else
                    {
                        // The table name is the fixsj_subj result pasted into the SQL text. An
                        // empty name skips the query, so the lesson gets the placeholder entries
                        // below.
                        string temp_c = fixsj_subj(list_adates[j][k]).Trim();

                        if (temp_c != "")
                        {
                            // The column positions used below are: 0 sdan, 1 ssub, 2 scs, 3 sct, 4
                            // sgs, 5 sgt, 6 sjun, 7 stjun, 8 sp_i, 9 sp_t, 10 ayoung, 11 sp3.
                            OleDbCommand com4 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From " + temp_c + " Where sgno = ?", Connsj);
                            com4.Parameters.AddWithValue("@sgno", list_mingnos[j][k]);
                            OleDbDataReader data4 = com4.ExecuteReader();

                            while (data4.Read())
                            {

                                string content = data4[1].ToString();

                                // Conversion here uses the subject table name and sdan. It only
                                // runs for non-empty ssub.
                                if (viewable_day_setting)
                                {
                                    if (content != "")
                                    {
                                        content = get_yunchasi_conv(temp_c, data4[0].ToString(), content, temp_u_list);
                                    }
                                }

                                // For 통, 바, 슬 and 즐 tables the prefix is the row's ayoung value in
                                // brackets, not the table name.
                                if (conv4 == "1")
                                {
                                    if (temp_c == "통" || temp_c == "바" || temp_c == "슬" || temp_c == "즐")
                                    {
                                        content = "(" + data4[10].ToString() + ")" + content;
                                    }
                                }

                                // The heading is sdan, optionally combined with stjun according to
                                // view_jindo_hangsa_op. For example, option "2" with sdan "3" and
                                // stjun "x" gives "3x" before " " + weekc2.
                                if (will_show_week_title)
                                {
                                    string cc = data4[0].ToString();
                                    if (view_jindo_hangsa_op == "1")
                                    {
                                        cc = data4[7].ToString() + cc;
                                    }
                                    else if (view_jindo_hangsa_op == "2")
                                    {
                                        cc = cc + data4[7].ToString();
                                    }
                                    content = cc + " " + weekc2 + content;
                                }


                                if (jaroshow)
                                {
                                    string temp_s = data4[9].ToString();
                                    if (temp_s != "")
                                    {
                                        content = content + "【" + temp_s + "】";
                                    }
                                }

                                if (sungchi_code != "")
                                {
                                    content = content + get_sungchi_view(data4[11].ToString(), sungchi_code);
                                }



                                list_jaro_line_txt[j].Add(content);

                                // sgs and sgt become the format text. Tables whose name starts
                                // with 창 go through ch_an2 with the grade, and all others through
                                // ch5_2.
                                string temp_format = data4[4].ToString().Trim();
                                string cc2 = data4[5].ToString().Trim();
                                if (temp_c[0].ToString() == "창")
                                {
                                    list_format_jaro[j].Add(ch_an2(temp_format, cc2, syear));
                                }
                                else
                                {
                                    list_format_jaro[j].Add(ch5_2(temp_format, cc2));
                                }


                                list_t_info_oj[j].Add(data4[2].ToString() + "/" + data4[3].ToString());


                                // A non-empty sp_i produces the same day-and-lesson marker as sil
                                // "2" does in the 행 branch.
                                try
                                {
                                    if (data4[8].ToString() != "")
                                    {
                                        list_jaro_line[j].Add(j.ToString() + k.ToString());
                                    }
                                    else
                                    {
                                        list_jaro_line[j].Add("");
                                    }
                                }
                                catch
                                {
                                    list_jaro_line[j].Add("");
                                }

                                is_find = true;
                                break;

                            }
                            data4.Close();
                        }
                    }

                    // A lesson with no detail row gets the 못찾음 placeholder in
                    // list_jaro_line_txt. Its other per-day lists get an empty entry at that position.
                    if (!is_find)
                    {
                        list_jaro_line_txt[j].Add("못찾음");
                        list_format_jaro[j].Add("");
                        list_t_info_oj[j].Add("");
                        list_jaro_line[j].Add("");
                    }

                }



            }

            // This collects the week's event lines for the events section. It stays "" when the
            // section is off or nothing matches.
            string textbook_notry = "";

            if (jin_jung_after_reverse)
            {
                // The semester split compares huno with st1l, pasted as text, and hakgi "2" flips
                // the comparison. Only huha types 4, 6, 3, 0, 50 and 31 are read, in huno order.
                string jin_home_temp = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno < " + st1l + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                if (hakgi == "2")
                {
                    jin_home_temp = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno >= " + st1l + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                }
                OleDbCommand com4 = new OleDbCommand(jin_home_temp, Connsmmd);
                com4.Parameters.AddWithValue("@huweek", weekt);

                OleDbDataReader data3 = com4.ExecuteReader();

                while (data3.Read())
                {

                    // The grade check is a substring test on huyear. Grade "1" therefore matches
                    // any huyear text that contains the character 1.
                    if (data3[3].ToString().Contains(syear))
                    {
                        // Type 4 prints "◈shmd(yuil) nayoung(" + fix_chasi_p1(huchasi) + "교시), ".
                        // Type 6 omits the period part, and every other type uses "◉" in place of
                        // "◈".
                        if (data3[4].ToString() == "4")
                        {
                            textbook_notry = textbook_notry + "◈" + data3[0].ToString() + "(" + data3[2].ToString() + ") "
                                + data3[1].ToString() + "(" + fix_chasi_p1(data3[5].ToString()) + "교시), ";
                        }
                        else if (data3[4].ToString() == "6")
                        {
                            textbook_notry = textbook_notry + "◈" + data3[0].ToString() + "(" + data3[2].ToString() + ") "
                                + data3[1].ToString() + ", ";
                        }
                        else
                        {
                            textbook_notry = textbook_notry + "◉" + data3[0].ToString() + "(" + data3[2].ToString() + ") "
                                + data3[1].ToString() + ", ";
                        }
                    }
                }
                data3.Close();
                if (textbook_notry != "")
                {
                    // Each entry ends in ", ". Trim removes the final space, and TrimEnd then
                    // removes the last comma, so "…, ◉X(월) Y, " ends in "Y".
                    textbook_notry = textbook_notry.Trim().TrimEnd(',');
                }
            }

            List<string> tohap_tt = new List<string>(12);
            List<int> tohap_num = new List<int>(12);

            // The grade's subject order comes from orid.ini subjlong. Grades 1 and 2 have
            // "바생,슬생,즐생" widened to tonghap_bookname + ",바생,슬생,즐생,통합", and every grade gets ",A,B"
            // appended.
            string subjlong_str_line = inicls.IniControl.getIni(".\\orid.ini", "subjlong", syear);
            if (syear == "1" || syear == "2")
            {
                subjlong_str_line = subjlong_str_line.Replace("바생,슬생,즐생", tonghap_bookname + ",바생,슬생,즐생,통합");
            }
            subjlong_str_line = subjlong_str_line + ",A,B";
            string[] subjlongs_str_arr = subjlong_str_line.Split(',');

            List<string> subjlongs_list = new List<string>(subjlongs_str_arr);


            sf1.sort_list_own2(list_jaro_txt, subjlongs_str_arr);




            // Only days whose ailsu code is 1, 4, 5 or 11 contribute lessons to the body. Lessons
            // whose fix_tohap_subj key is not in the subject order are dropped here.
            for (int i = 0; i < yoil_arr.Length; i++)
            {
                if (list_adate[i] == "1" || list_adate[i] == "4" || list_adate[i] == "5" || list_adate[i] == "11")
                {
                    for (int i2 = 0; i2 < list_adates[i].Count; i2++)
                    {
                        string subjt_t = ch3(list_adates[i][i2]);
                        string jinhata = fix_tohap_subj(subjt_t, list_format_jaro[i][i2]);
                        int a5 = subjlongs_list.IndexOf(jinhata);

                        if (a5 >= 0)
                        {
                            string blocking_info17 = conv_4sgno(list_mingnos[i][i2]);

                            // Fields separated by 'レ': 0 conv_2num(order position), 1 subject key,
                            // 2 conv_4sgno(anow), 3 lesson text, 4 info pair, 5 format, 6 line
                            // marker, 7 raw year_table subject name.
                            string last_sort_str = conv_2num(a5.ToString()) + "レ" + jinhata + "レ"
                                + blocking_info17 + "レ" + list_jaro_line_txt[i][i2] + "レ" + list_t_info_oj[i][i2]
                                + "レ" + list_format_jaro[i][i2] + "レ" + list_jaro_line[i][i2] + "レ" + list_adates[i][i2];

                            tohap_tt.Add(last_sort_str);
                        }
                    }
                }
            }
            // The string sort groups keys by the leading conv_2num text and, within a subject, by
            // the conv_4sgno text. This fixes the order of the body rows.
            tohap_tt.Sort();

            // A subject key always has the same position, so after the sort its rows are
            // contiguous. IndexOf therefore yields groups in sorted order; for example, keys 국어,
            // 국어, 수학 give temp_ttt [국어, 수학] and tohap_num [2, 1].
            List<string> temp_ttt = new List<string>();
            for (int i = 0; i < tohap_tt.Count; i++)
            {
                string[] spltemp_t = tohap_tt[i].Split('レ');

                int in2342 = temp_ttt.IndexOf(spltemp_t[1]);
                if (in2342 == -1)
                {
                    temp_ttt.Add(spltemp_t[1]);
                    tohap_num.Add(1);
                }
                else
                {
                    tohap_num[in2342]++;
                }
            }

            bool old_class_5f_smaller = true;

            // These sizes stay 8 unless the matching fontsize entry parses below.
            float grade4_f = 8;
            float grade34_f = 8;
            float grade6_f = 8;

            string hml_setting_f_skin_p = "0";

            string hwp_setting_f_naeyoung_0 = "굴림";
            string hwp_setting_f_yuil_1 = "굴림";
            string hwp_setting_f_temp_2 = "굴림";

            // Font names and sizes come from 'ロ'-separated weekset, fontset and fontsize entries.
            // The weektableini.ini copies are used for the length checks and fallbacks, and the
            // values written into hml_setting come from the copies chosen by yangsicmy.
            if (old_class_5f_smaller)
            {
                string[] spl_31_locking_info = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "weekset").Split('ロ');
                string[] orgin31_info_spl;
                if (yangsicmy)
                {
                    orgin31_info_spl = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');
                }
                else
                {
                    orgin31_info_spl = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
                }

                // Both weekset lists need at least 13 fields, because indexes up to 11 are read
                // below. Otherwise no font entries are added and the defaults stay.
                if (spl_31_locking_info.Length >= 13 & orgin31_info_spl.Length >= 13)
                {
                    string[] spl_31_locking_info_font = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "fontset").Split('ロ');
                    string[] spl_31_locking_info_font_o;
                    if (yangsicmy)
                    {
                        spl_31_locking_info_font_o = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    else
                    {
                        spl_31_locking_info_font_o = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontset").Split('ロ');
                    }

                    // A fontset with fewer than four fields is replaced by four copies of weekset
                    // field 7.
                    if (spl_31_locking_info_font.Length < 4)
                    {
                        spl_31_locking_info_font = new string[] { spl_31_locking_info[7], spl_31_locking_info[7], spl_31_locking_info[7], spl_31_locking_info[7] };
                    }
                    if (spl_31_locking_info_font_o.Length < 4)
                    {
                        spl_31_locking_info_font_o = new string[] { orgin31_info_spl[7], orgin31_info_spl[7], orgin31_info_spl[7], orgin31_info_spl[7] };
                    }

                    string[] spl_32_locking_info = inicls.IniControl.getIni(".\\weektableini.ini", "weektable", "fontsize").Split('ロ');
                    string[] spl_32_locking_info_o;
                    if (yangsicmy)
                    {
                        spl_32_locking_info_o = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    else
                    {
                        spl_32_locking_info_o = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontsize").Split('ロ');
                    }

                    // A fontsize list with fewer than 11 fields falls back to the built-in eleven
                    // sizes.
                    if (spl_32_locking_info.Length < 11)
                    {
                        spl_32_locking_info = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }
                    if (spl_32_locking_info_o.Length < 11)
                    {
                        spl_32_locking_info_o = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }


                    // Each size gets "00" appended, so "8" becomes "800". Slot 0 uses weekset[7]
                    // with fontsize[4], and the next slots pair the fields listed below.
                    hml_setting.Add("レ폰트0レヲ" + orgin31_info_spl[7]);
                    hml_setting.Add("レ크기0レヲ" + spl_32_locking_info_o[4] + "00");

                    // The font name is assigned before the parse. A size that fails to parse
                    // therefore leaves the name set and the size at 8.
                    try
                    {
                        hwp_setting_f_temp_2 = orgin31_info_spl[7];
                        grade6_f = float.Parse(spl_32_locking_info_o[4]);
                    }
                    catch
                    {

                    }

                    hml_setting.Add("レ폰트1レヲ" + orgin31_info_spl[6]);
                    hml_setting.Add("レ크기1レヲ" + spl_32_locking_info_o[3] + "00");
                    hml_setting.Add("レ폰트2レヲ" + orgin31_info_spl[4]);
                    hml_setting.Add("レ크기2レヲ" + spl_32_locking_info_o[1] + "00");
                    hml_setting.Add("レ폰트3レヲ" + orgin31_info_spl[5]);
                    hml_setting.Add("レ크기3レヲ" + spl_32_locking_info_o[2] + "00");
                    hml_setting.Add("レ폰트4レヲ" + orgin31_info_spl[8]);
                    hml_setting.Add("レ크기4レヲ" + spl_32_locking_info_o[6] + "00");
                    hml_setting.Add("レ폰트5レヲ" + orgin31_info_spl[3]);
                    hml_setting.Add("レ크기5レヲ" + spl_32_locking_info_o[0] + "00");
                    hml_setting.Add("レ폰트6レヲ" + spl_31_locking_info_font_o[0]);
                    hml_setting.Add("レ크기6レヲ" + spl_32_locking_info_o[7] + "00");

                    // Slot 6's font and size are also kept as the body font,
                    // hwp_setting_f_naeyoung_0, and as grade34_f.
                    try
                    {
                        hwp_setting_f_naeyoung_0 = spl_31_locking_info_font_o[0];
                        grade34_f = float.Parse(spl_32_locking_info_o[7]);
                    }
                    catch
                    {

                    }

                    hml_setting.Add("レ폰트7レヲ" + spl_31_locking_info_font_o[2]);
                    hml_setting.Add("レ크기7レヲ" + spl_32_locking_info_o[9] + "00");

                    try
                    {

                        // Slot 7's font is kept in hwp_setting_f_yuil_1 and its size in grade4_f.
                        // Both are used below for line measurement.
                        hwp_setting_f_yuil_1 = spl_31_locking_info_font_o[2];
                        grade4_f = float.Parse(spl_32_locking_info_o[9]);
                    }
                    catch
                    {

                    }

                    // Weekset fields 9 to 11 go in under fixed numeric keys instead of "レ"-style
                    // names.
                    hml_setting.Add("14079702ヲ" + orgin31_info_spl[9]);
                    hml_setting.Add("15198183ヲ" + orgin31_info_spl[10]);
                    hml_setting.Add("15987699ヲ" + orgin31_info_spl[11]);

                    // A weekset field 2 other than "0" selects the skin passed to the maker;
                    // otherwise it stays "0".
                    if (orgin31_info_spl[2] != "0")
                    {
                        hml_setting_f_skin_p = orgin31_info_spl[2];
                    }
                }

            }

            // hml_set_qqq gets exactly one digit per optional section, in a fixed order: 0 guljae,
            // 1 events, 2 supplies, 3 home letter, 4 the suh_nae section, 5 sisu. The height code
            // indexes positions 1 to 5. ish counts the sections from position 1 on that are
            // switched on.
            string hml_set_qqq = "";
            int ish = 0;

            string[] will_print_kinds;
            if (yangsicmy)
            {
                will_print_kinds = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');
            }
            else
            {
                will_print_kinds = inicls.IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
            }

            // A weekset field 0 other than the default title is sent to the template as a
            // replacement for that title.
            if (will_print_kinds.Length >= 1 && will_print_kinds[0] != "주간학습안내")
            {
                list_h.Add("주간학습안내ヲ" + will_print_kinds[0]);
            }

            bool is_mirror = false;
            // The try block covers weekset values with fewer than two fields, in which case
            // mirroring stays off.
            try
            {
                if (will_print_kinds[1] == "1")
                {
                    is_mirror = true;
                }
            }
            catch
            {

            }




            string secaction_showing = "0";

            // The guljae section adds its digit and fills list_h through load_guljae_info. It does
            // not count in ish, and it is not part of the height sum.
            if (guljae)
            {
                hml_set_qqq = hml_set_qqq + "1";
                secaction_showing = load_guljae_info(list_h);
            }
            else
            {
                hml_set_qqq = hml_set_qqq + "0";
            }


            // list_h is passed as both of the first two arguments, so the timetable entries land
            // in the header list.
            set_wtime_table_hml(list_h, list_h, weekt, hakgi, st2l, Conny);

            string hakkyoname = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak2");

            if (hakkyoname == "error")
            {
                hakkyoname = inicls.IniControl.getIni(".\\usd.ini", "login", "ahak");
            }
            if (aban == "")
            {
                aban = inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aban");
            }

            // This assembles the header from optional parts. With check6 and check6b on, school
            // name S and class "3" give "S초등학교 3반" after Trim.
            string hakgyoname = "";
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6") == "1")
            {
                hakgyoname = hakkyoname + "초등학교 ";
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6a") == "1")
            {
                hakgyoname = hakgyoname + syear + "학년 ";
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check6b") == "1")
            {
                hakgyoname = hakgyoname + aban + "반 ";
            }
            if (inicls.IniControl.getIni(".\\smm.ini", "jugan", "check_name") == "1")
            {
                hakgyoname = hakgyoname + "담임 " + inicls.IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aname");
            }
            hakgyoname = hakgyoname.Trim();
            // A single space keeps the header entry from being empty when every part is switched
            // off.
            if (hakgyoname == "") hakgyoname = " ";

            list_h.Add("レ학교학년반ヲ" + hakgyoname);
            list_h.Add("レ기간ヲ" + gigan);

            List<string> churnclickp = new List<string>();
            List<string> junbimul_naeyoung = new List<string>();
            List<string> danwi5six = new List<string>();

            // weekt is pasted into the SQL text and hakgi is a parameter. The three columns fill
            // parallel lists ordered by yuil, and only the bang column feeds the printed supplies
            // cells and their height.
            OleDbCommand cq = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= " + weekt + " and hakgi = ? order by yuil", Conny);
            cq.Parameters.AddWithValue("@hakgi", hakgi);
            OleDbDataReader data7 = cq.ExecuteReader();
            while (data7.Read())
            {
                junbimul_naeyoung.Add(data7[0].ToString());
                churnclickp.Add(data7[1].ToString());
                danwi5six.Add(data7[2].ToString());
            }
            data7.Close();

            // per_temp_alarm counts body rows per displayed subject name. The resulting
            // num_temp_alarm counts are passed to the maker.
            List<string> per_temp_alarm = new List<string>();
            List<int> num_temp_alarm = new List<int>();
            int minhangsanum = 0;



            // This walks the groups in order. minhangsanum steps through tohap_tt one key per row,
            // which works because the group counts add up to tohap_tt.Count and the groups are
            // contiguous.
            for (int k = 0; k < tohap_num.Count; k++)
            {
                for (int n = 0; n < tohap_num[k]; n++)
                {
                    string temp_str1 = "";
                    string per_echol_temp = "";

                    // The first cell of every row is the subject name from conv_hakja_subjname. It
                    // is repeated on each row of the group.
                    temp_str1 = temp_str1 + conv_hakja_subjname(temp_ttt[k], syear, 3, true) + "も";
                    per_echol_temp = per_echol_temp + "も";
                    int temp_str_s4 = per_temp_alarm.IndexOf(temp_str1);

                    if (temp_str_s4 == -1)
                    {
                        per_temp_alarm.Add(temp_str1);
                        num_temp_alarm.Add(1);
                    }
                    else
                    {
                        num_temp_alarm[temp_str_s4]++;
                    }

                    string[] spl_temp55 = tohap_tt[minhangsanum].Split('レ');

                    if (will_show_week_title)
                    {
                        // With titles on, the lesson text is split at 'ノ' into the heading and the
                        // rest, so the text needs at least one 'ノ' for wd_spl[1] to exist. An
                        // empty rest reuses the heading without its "◈", prefixed by weekc.
                        string[] wd_spl = spl_temp55[3].Split('ノ');
                        wd_spl[0] = wd_spl[0].Trim();
                        if (wd_spl[1] != "")
                        {
                            wd_spl[1] = weekc + wd_spl[1].Trim();
                        }
                        else
                        {
                            wd_spl[1] = weekc + wd_spl[0].Trim().TrimStart('◈');
                        }

                        temp_str1 = temp_str1 + wd_spl[0] + "も";

                        temp_str1 = temp_str1 + wd_spl[1] + "も";
                    }
                    else
                    {
                        temp_str1 = temp_str1 + spl_temp55[3] + "も";
                    }


                    temp_str1 = temp_str1 + spl_temp55[4] + "も";
                    temp_str1 = temp_str1 + spl_temp55[5] + "も";

                    minhangsanum++;

                    // Later checks override earlier ones. A matched event gives "17", otherwise a
                    // listed subject gives "18", otherwise a line marker with jujaetong gives
                    // "19", and otherwise the code stays empty.
                    string jnbk = "";

                    if (jujaetong && spl_temp55[6] != "")
                    {
                        jnbk = "19";
                    }

                    if (jundam_color_bind.Count > 0 && jundam_color_bind.Contains(spl_temp55[7]))
                    {
                        jnbk = "18";
                    }


                    if (is_colorset_bind && is_hangsa_by_sgno(spl_temp55[2], Connsj))
                    {
                        jnbk = "17";
                    }


                    // The format row has the same number of 'も'-separated cells as the content
                    // row: five with titles on ("", code, code, "", "") and four without.
                    if (will_show_week_title)
                    {
                        per_echol_temp = per_echol_temp + jnbk + "も" + jnbk + "もも";
                    }
                    else
                    {
                        per_echol_temp = per_echol_temp + jnbk + "もも";
                    }
                    list_format.Add(per_echol_temp);

                    // The trailing 'も' is removed so the last cell is the format text and not an
                    // empty extra cell.
                    list_naeyoung.Add(temp_str1.Substring(0, temp_str1.Length - 1));

                }

            }



            // This is digit 1. The events text is added to list_b only when it is non-empty, and
            // an empty result writes "0" just as a disabled section does.
            if (jin_jung_after_reverse)
            {
                if (textbook_notry == "")
                {
                    hml_set_qqq = hml_set_qqq + "0";
                }
                else
                {
                    hml_set_qqq = hml_set_qqq + "1";
                    ish++;

                    list_b.Add("レhヲ" + textbook_notry);
                }
            }
            else
            {
                hml_set_qqq = hml_set_qqq + "0";
            }

            // Digit 2, the supplies section, always counts in ish when the switch is on, even if
            // no junbimul rows exist.
            if (view_junbimul)
            {
                hml_set_qqq = hml_set_qqq + "1";
                ish++;
                for (int sh24 = 0; sh24 < yoil_arr.Length; sh24++)
                {
                    // This reads one supply row per printed day. If fewer junbimul rows exist than
                    // days, the missing days get an empty entry.
                    list_b.Add("レb" + sh24 + "ヲ" + (sh24 < danwi5six.Count ? danwi5six[sh24] : ""));
                }
            }
            else
            {
                hml_set_qqq = hml_set_qqq + "0";
            }


            string gt20130524 = "";
            // Digit 3 adds the home-letter text from get_gajungtongsin. The same text is measured
            // later for height.
            if (view_tongsin)
            {
                hml_set_qqq = hml_set_qqq + "1";
                ish++;
                gt20130524 = get_gajungtongsin(hakgi, weekt, Conny);
                list_b.Add("レgヲ" + gt20130524);
            }
            else
            {
                hml_set_qqq = hml_set_qqq + "0";
            }

            int suhnaeSS = 0;//계산할 수치
            // Digit 4: suh_nae supplies the list, and get_suhnae2 wraps it with width 800. Its out
            // value replaces the list count in suhnaeSS, and that value is later used as the line
            // count for height. An empty result writes "0".
            if (jeolip)
            {
                string obj21 = "";
                List<string> suhnae_list = new List<string>();

                suhnae_list = sf1.suh_nae(weekt, dbpath);
                suhnaeSS = suhnae_list.Count;

                int rr = 800;
                obj21 = get_suhnae2(suhnae_list, rr, out suhnaeSS);

                if (obj21 != "")
                {
                    hml_set_qqq = hml_set_qqq + "1";
                    ish++;

                    list_b.Add("レpヲ" + obj21);
                }
                else
                {
                    hml_set_qqq = hml_set_qqq + "0";
                }

            }
            else
            {
                hml_set_qqq = hml_set_qqq + "0";
            }



            string tongshin8 = "";
            // Digit 5: set_sisu_table_hml writes its own entries into list_b. Its return value is
            // appended to the template file name below.
            if (view_sisu)
            {
                hml_set_qqq = hml_set_qqq + "1";
                ish++;
                tongshin8 = set_sisu_table_hml(list_b, syear, old_class_5f_smaller, hakgi, sf1, weekt, dbpath, Conny);
            }
            else
            {
                hml_set_qqq = hml_set_qqq + "0";
            }



            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;


            list_naeyoung_f.Add(list_naeyoung);
            list_h_f.Add(list_h);
            list_b_f.Add(list_b);
            list_adjust_height.Add(0);
            list_ish.Add(ish);
            List<string> list_option = new List<string>();
            // The single option "5" is passed to hml_maker_weektable3a as list_option.
            list_option.Add("5");
            list_format_f.Add(list_format);

            // Spaces are removed before fix_hwpfilename adjusts the name. The result is both
            // passed to the maker and returned.
            string filename = savename.Replace(" ", "");

            filename = fix_hwpfilename(filename);


            string hwp_setting_f_pagename_13 = "weektable3a";
            Font fontttt = new Font(hwp_setting_f_naeyoung_0, grade4_f);
            Font fonttt2 = new Font(hwp_setting_f_yuil_1, grade34_f);

            // The cast applies to the size before the multiplication, so 8.5 becomes 8 and then
            // 800.
            int gflnangl = (int)grade4_f * 100;
            int gflnangld = (int)grade34_f * 100;

            int hml_setting_f_totalheight = 0;
            // Each enabled section adds an estimated height. Events add 1466 and sisu adds 3200.
            // Supplies, the home letter and the suh_nae section convert a measured line count
            // through get_line_anurri_height with their own base and spacing values.
            if (hml_set_qqq[1].ToString() == "1")
            {
                hml_setting_f_totalheight = hml_setting_f_totalheight + 1466;
            }
            if (hml_set_qqq[2].ToString() == "1")
            {
                float jeooljiljul = 109f;
                // Supplies cells are measured at width 109 with fontttt, which pairs the body font
                // name with the grade4_f size.
                int box_Lineheight = get_boxlines_array(danwi5six, jeooljiljul, fontttt);
                int resultT = get_line_anurri_height(box_Lineheight, 2082, gflnangl, gflnangl);
                hml_setting_f_totalheight = hml_setting_f_totalheight + resultT;
            }
            if (hml_set_qqq[3].ToString() == "1")
            {
                int box_Lineheight = get_boxlines(gt20130524, 619f, fonttt2);
                int resultT = get_line_anurri_height(box_Lineheight, 2176, gflnangld - 650, gflnangld + 160);
                hml_setting_f_totalheight = hml_setting_f_totalheight + resultT;
            }
            if (hml_set_qqq[4].ToString() == "1")
            {
                int resultT = get_line_anurri_height(suhnaeSS, 1466, gflnangl + 60, gflnangl + 160);
                hml_setting_f_totalheight = hml_setting_f_totalheight + resultT;
            }
            if (hml_set_qqq[5].ToString() == "1")
            {
                hml_setting_f_totalheight = hml_setting_f_totalheight + 3200;
            }

            // get_table_max_height takes 8753 and the summed section heights. The extra 2000 is
            // added before the value is passed to the maker as the table height.
            int tabheight = get_table_max_height(8753, hml_setting_f_totalheight, false);
            tabheight = tabheight + 2000;

            fontttt.Dispose();
            // Grades share templates in pairs: 1 and 2 use "1", 3 and 4 use "3", 5 and 6 use "5".
            // For grade "4" with an empty sisu suffix the template name is "s3".
            string filen11name = syear;
            if (syear == "2")
            {
                filen11name = "1";
            }
            else if (syear == "4")
            {
                filen11name = "3";
            }
            else if (syear == "6")
            {
                filen11name = "5";
            }
            filen11name = "s" + filen11name + tongshin8;
            // All collected page lists, font settings, section digits, row counts and the height
            // go to the maker in one call, which writes the document under filename.
            hml_maker_weektable3a(hwp_setting_f_pagename_13, list_naeyoung_f, null, null, null, list_h_f, list_b_f, filename,
                list_adjust_height, true, false, true, "010",
                0, "11111111", 3, list_ish,
                "", list_format_f, null, hml_setting, true, null,
                1084, tabheight, null, false, 1, "", "", "",
                "", "", "", null, list_option, hml_set_qqq, num_temp_alarm,
                is_mirror, filen11name, secaction_showing,
                grade6_f, hml_setting_f_skin_p, hwp_setting_f_temp_2);


            // The caller receives the adjusted file name. The only path that returns "" is the
            // early exit when the database file is missing.
            return filename;
        }
    }
}
