/*
 * Builds one weekly lesson-plan document for a grade, class and week, and returns the cleaned file
 * title. It first reads the date and day type for each weekday from year_table, then the period
 * rows for each date. For each period it fills display text, a score pair, a code and a marker
 * from the 행 table or from a table named after the subject. The rows are sorted by a configured
 * subject order and turned into table cells. Optional lower sections and font settings come from
 * ini files, and their estimated height goes to hml_maker_weektable3tjg with everything else.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns "" without touching any connection when dbpath + "sm_md.mdb" is missing, and
        /// otherwise returns the title passed to the maker. Conny serves year_table, time_table and
        /// junbimul; Connsj serves 행 and the per-subject tables; Connsmmd serves huhangsa and the
        /// second-semester lookup. Empty syear and aban fall back to ini values. weekt must parse
        /// as an integer.
        /// </summary>
        public string h_weektable3tjg(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height,
            string dbpath, bool yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            // The four outer lists each receive exactly one inner list near the end, wrapping
            // str_list2, str_list6, str_list7 and str_list9 for the maker call. str_list2 holds
            // table row text, str_list6 header replacements, str_list7 lower-section entries,
            // str_list8 font and layout entries and str_list9 per-row cell styles.
            List<List<string>> hangmok_list = new List<List<string>>();
            List<List<string>> insert_list2 = new List<List<string>>();
            List<List<string>> insert_list3 = new List<List<string>>();
            List<List<string>> view_list = new List<List<string>>();
            List<int> int_list5 = new List<int>();
            List<int> int_list6a = new List<int>();
            List<string> str_list2 = new List<string>();
            List<string> str_list6 = new List<string>();
            List<string> str_list7 = new List<string>();
            List<string> str_list8 = new List<string>();
            List<string> str_list9 = new List<string>();

            // dbpath is used as a plain string prefix, so it must already end with a path
            // separator for this check and the later ini paths to resolve.
            if (!File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }

            // Reset to the default cursor just before the maker call at the end of the normal
            // path.
            Cursor.Current = Cursors.WaitCursor;

            // This single instance serves several later helper calls: banghak2st1,
            // hangsa_jujaeyonghap_setting, sort_list_own2, suh_nae and set_sisu_table_hml.
            dravalio.schoolmaster.g_siilsu_get.Form1 g_s_f = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            // int.Parse throws on a non-numeric week. The numeric form is only used inside the
            // junbimul query text, while the string form is bound as a parameter elsewhere.
            int weekt_num = int.Parse(weekt);
            if (hakgi == "2")
            {
                // st2num1 is an instance field where -1 means not yet loaded. It is fetched only
                // for semester 2, and only once per form instance.
                if (st2num1 == -1)
                {
                    st2num1 = g_s_f.banghak2st1(Connsmmd);
                }
            }

            if (syear == "")
            {
                // Reads from the usd.ini under dbpath, not from the usd.ini in the application
                // folder used for the school name later.
                syear = inicls.IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "ayear");
            }

            // When this is "1", rows from the listed subject tables get a parenthesised prefix
            // added to their text.
            string saeksikn = inicls.IniControl.getIni(@".\smm.ini", "jugan", "bsj");
            // These labels are matched against year_table.aday. A label's position is the day
            // index used for cha1, cha2 and every cha*_array, each of which has six slots.
            string[] yoil_jindo = { "월", "화", "수", "목", "금" };

            string toyoil_set = inicls.IniControl.getIni(@".\weektable.ini", "weektable", "toyoil");
            // With six days the incoming gigan is kept unchanged. Otherwise fix_gigan rewrites it
            // from the week number before it goes into the file title and the header.
            if (toyoil_set == "6")
            {
                yoil_jindo = new string[] { "월", "화", "수", "목", "금", "토" };
            }
            else
            {
                gigan = fix_gigan(gigan, weekt, Conny);
            }

            // Spaces are stripped and fix_hwpfilename is applied at the end, before this becomes
            // the return value.
            string hwp_file_title = "주간학습안내_" + syear + "학년_" + aban + "반_" + fix_gigan_sanvename(gigan);

            // cha1 holds one date and cha2 one ailsu value per day label, in label order. Both are
            // "" for a day with no year_table row, so both always have yoil_jindo.Length entries.
            List<string> cha1 = new List<string>();
            List<string> cha2 = new List<string>();

            // Each *_array is indexed [day][period]. cha3 holds anow, the sgno key into the
            // subject tables. cha4 holds asubj and cha7 holds ailsu. cha8, cha5, cha6 and cha9
            // hold the resolved text, the "a/b" pair, the code and the marker. Every period pushes
            // exactly one entry into each of these, either found or fallback, so all seven stay
            // aligned.
            List<string> cha3 = new List<string>();
            List<string> cha3a = new List<string>();
            List<string> cha3b = new List<string>();
            List<string> cha3c = new List<string>();
            List<string> cha3d = new List<string>();
            List<string> cha3e = new List<string>();
            List<string>[] cha3_array = new List<string>[] { cha3, cha3a, cha3b, cha3c, cha3d, cha3e };

            List<string> cha4 = new List<string>();
            List<string> cha4a = new List<string>();
            List<string> cha4b = new List<string>();
            List<string> cha4c = new List<string>();
            List<string> cha4d = new List<string>();
            List<string> cha4e = new List<string>();
            List<string>[] cha4_array = new List<string>[] { cha4, cha4a, cha4b, cha4c, cha4d, cha4e };

            List<string> cha5 = new List<string>();
            List<string> cha5a = new List<string>();
            List<string> cha5b = new List<string>();
            List<string> cha5c = new List<string>();
            List<string> cha5d = new List<string>();
            List<string> cha5e = new List<string>();
            List<string>[] cha5_array = new List<string>[] { cha5, cha5a, cha5b, cha5c, cha5d, cha5e };

            List<string> cha6 = new List<string>();
            List<string> cha6a = new List<string>();
            List<string> cha6b = new List<string>();
            List<string> cha6c = new List<string>();
            List<string> cha6d = new List<string>();
            List<string> cha6e = new List<string>();
            List<string>[] cha6_array = new List<string>[] { cha6, cha6a, cha6b, cha6c, cha6d, cha6e };

            List<string> cha7 = new List<string>();
            List<string> cha7a = new List<string>();
            List<string> cha7b = new List<string>();
            List<string> cha7c = new List<string>();
            List<string> cha7d = new List<string>();
            List<string> cha7e = new List<string>();
            List<string>[] cha7_array = new List<string>[] { cha7, cha7a, cha7b, cha7c, cha7d, cha7e };

            List<string> cha8 = new List<string>();
            List<string> cha8a = new List<string>();
            List<string> cha8b = new List<string>();
            List<string> cha8c = new List<string>();
            List<string> cha8d = new List<string>();
            List<string> cha8e = new List<string>();
            List<string>[] cha8_array = new List<string>[] { cha8, cha8a, cha8b, cha8c, cha8d, cha8e };

            List<string> cha9 = new List<string>();
            List<string> cha9a = new List<string>();
            List<string> cha9b = new List<string>();
            List<string> cha9c = new List<string>();
            List<string> cha9d = new List<string>();
            List<string> cha9e = new List<string>();
            List<string>[] cha9_array = new List<string>[] { cha9, cha9a, cha9b, cha9c, cha9d, cha9e };

            // Defaults for the per-section switches. Each switch is overwritten only when its ini
            // key reads "1", and any exception from a read leaves the default in place.
            bool add_dan_number = true;
            bool use_junbimul = false;
            bool use_sinmun = false;
            bool use_gurim = false;
            bool use_gajungtongsin = false;
            bool use_guljae = true;
            bool weektalble_sisu_F = false;
            bool is_get_hangsa_tohap_form_e_school = false;
            // Collects each distinct ch3 short form of the subjects met. The 12 is only an initial
            // capacity, not a limit.
            List<string> junbim_item_list = new List<string>(12);
            // Filled from the comma-separated jundam_color_nn list with empty items dropped. A row
            // whose asubj is in this list gets style code "18".
            List<string> yuntongsin_List = new List<string>();
            try
            {
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check4") == "1")
                {
                    weektalble_sisu_F = true;
                }
            }
            catch
            {
            }
            try
            {
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check1") == "1")
                {
                    use_guljae = true;
                }
            }
            catch
            {
            }
            try
            {
                // When on, the e-school setting is applied once before any period is read, and
                // rows carrying a cha9 marker get style code "19".
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "jujaetong") == "1")
                {
                    is_get_hangsa_tohap_form_e_school = true;
                }
            }
            catch
            {
            }

            OleDbDataReader myreader;

            try
            {
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "jundam_color") == "1")
                {
                    // Example: a value of "X,,Y," splits into "X", "", "Y", "", and only "X" and
                    // "Y" are kept.
                    string[] junban_ngod_array = inicls.IniControl.getIni(@".\smm.ini", "jugan", "jundam_color_nn").Split(',');
                    foreach (string str_group in junban_ngod_array)
                    {
                        if (str_group != "")
                        {
                            yuntongsin_List.Add(str_group);
                        }
                    }
                }
            }
            catch
            {
            }
            bool check_sgb_jangsi = false;
            try
            {
                // When on, each output row costs one extra is_hangsa_by_sgno lookup on Connsj, and
                // a match gives style code "17".
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "hangsa_color") == "1")
                {
                    check_sgb_jangsi = true;
                }
            }
            catch
            {
            }
            try
            {
                // Enables the picture section built from suh_nae and get_suhnae2.
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "suhview") == "1")
                {
                    use_gurim = true;
                }
            }
            catch
            {
            }
            try
            {
                // Enables the home-notice section filled by get_gajungtongsin.
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check3") == "1")
                {
                    use_gajungtongsin = true;
                }
            }
            catch
            {
            }
            try
            {
                // Enables the per-weekday supplies section built from the junbimul rows.
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check8") == "1")
                {
                    use_junbimul = true;
                }
            }
            catch
            {
            }
            try
            {
                // When on, non-empty sp_t text is appended to the lesson text in 【】 brackets.
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check9") == "1")
                {
                    use_sinmun = true;
                }
            }
            catch
            {
            }
            bool use_huhangsa_F = true;
            try
            {
                // Any value other than "1" turns the event section off, including a missing key.
                // The default of true survives only if the read throws.
                if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "viewhangsa") != "1")
                {
                    use_huhangsa_F = false;
                }
            }
            catch
            {
            }

            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check5") == "1")
            {
                add_dan_number = true;
            }
            string ch_hangsa_name_view = "0";
            try
            {
                // "1" puts the stjun column before the sdan text and "2" puts it after. The
                // "error" value that getIni returns for a missing key is mapped to "0", which adds
                // nothing.
                ch_hangsa_name_view = inicls.IniControl.getIni(@".\sett.ini", "set", "bigop");
                if (ch_hangsa_name_view == "error")
                {
                    ch_hangsa_name_view = "0";
                }
            }
            catch
            {
            }
            // Ends as "" (off), "1" (on) or "2" (on with printhml.ini sungchicode = "1"). The mode
            // is passed to get_sungchi_view together with the row's allnae or sp3 value.
            string sungchi_view = "";
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "viewsungchi") == "1")
            {
                sungchi_view = "1";

                string sungchigongga = inicls.IniControl.getIni(@".\printhml.ini", "set", "sungchicode");
                if (sungchigongga == "1")
                {
                    sungchi_view = "2";
                }
            }

            if (is_get_hangsa_tohap_form_e_school)
            {
                g_s_f.hangsa_jujaeyonghap_setting(Connsj);
            }

            // st2numx, the u1 = '2' row, is the ano boundary used for year_table. st2num2, the u1
            // = '1' row, is the huno boundary used for huhangsa. Each query needs a matching row,
            // because reading a column after Read returns false throws.
            OleDbCommand myo1 = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
            myreader = myo1.ExecuteReader();
            myreader.Read();
            string st2numx = myreader[0].ToString();
            myreader.Close();
            OleDbCommand myo3 = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
            myreader = myo3.ExecuteReader();
            myreader.Read();
            string st2num2 = myreader[0].ToString();
            myreader.Close();

            // The semester is split on ano at the boundary read from time_table. Semester 2 takes
            // ano >= boundary, and every other value takes ano < boundary. An empty boundary
            // applies no semester filter.
            string mys = " and ano < " + st2numx;
            if (hakgi == "2")
            {
                mys = " and ano >= " + st2numx;
            }
            if (st2numx == "")
            {
                mys = "";
            }

            // Only the first row by ano is kept for each day. Example: with five labels and no row
            // for the third, cha1 becomes [d1, d2, "", d4, d5] and cha2 gets a "" in the same
            // slot.
            foreach (string yoil_s in yoil_jindo)
            {
                // mys is spliced into the SQL text. weekt and the day label are bound through
                // OleDb "?" placeholders, which match by the order of AddWithValue calls, not by
                // name.
                OleDbCommand myo2 = new OleDbCommand("Select adate, ailsu From year_table Where aweekt = ? and aday = ?" + mys + " order by ano", Conny);
                myo2.Parameters.AddWithValue("?", weekt);
                myo2.Parameters.AddWithValue("?", yoil_s);
                myreader = myo2.ExecuteReader();
                if (myreader.HasRows)
                {
                    myreader.Read();
                    cha1.Add(myreader[0].ToString());
                    string ailsu_str = myreader[1].ToString();
                    cha2.Add(ailsu_str);
                }
                else
                {
                    cha1.Add("");
                    cha2.Add("");
                }
                myreader.Close();
            }

            // Rows with ailsu 1, 5 or 4 are taken for each date in ano order. Rows with an empty
            // asubj are skipped, so a day's period lists can be shorter than its rows.
            for (int I = 0; I < cha1.Count; I++)
            {
                OleDbCommand myo = new OleDbCommand("Select anow, asubj, ailsu From year_table Where adate = ? and ailsu in ('1', '5', '4')" + mys + " order by ano", Conny);
                myo.Parameters.AddWithValue("?", cha1[I]);
                myreader = myo.ExecuteReader();
                while (myreader.Read())
                {
                    string ich_health = myreader[1].ToString();
                    string ich_id = myreader[2].ToString();
                    if (ich_health != "")
                    {
                        cha3_array[I].Add(myreader[0].ToString());
                        cha4_array[I].Add(ich_health);
                        cha7_array[I].Add(ich_id);
                        // Each short form is added once, so junbim_item_list keeps first-seen
                        // order without duplicates.
                        if (junbim_item_list.IndexOf(ch3(ich_health)) == -1)
                        {
                            junbim_item_list.Add(ch3(ich_health));
                        }
                    }
                }
                myreader.Close();
            }

            bool use_yunchasi_fix = false;
            if (inicls.IniControl.getIni(@".\printhml.ini", "set", "yunchasifix") == "1")
            {
                use_yunchasi_fix = true;
            }

            List<string>[] yunchasi_array = null;
            if (use_yunchasi_fix)
            {
                // Builds a comma-joined list of the distinct non-empty fixsj_subj names for
                // get_yunchasiset. Example: subjects mapping to X, Y, X give "X,Y," and TrimEnd
                // makes it "X,Y". yunchasi_array stays null when the option is off;
                // get_yunchasi_conv is only called when it is on.
                string hangmok_composed = "";
                List<string> hangmok_list2 = new List<string>();
                for (int I = 0; I < cha4_array.Length; I++)
                {
                    foreach (string hangmok_1 in cha4_array[I])
                    {
                        string hangmok_1_3 = fixsj_subj(hangmok_1);
                        if (hangmok_1_3 != "")
                        {
                            if (!hangmok_list2.Contains(hangmok_1_3))
                            {
                                hangmok_list2.Add(hangmok_1_3);
                                hangmok_composed += (hangmok_1_3 + ",");
                            }
                        }
                    }
                }
                dravalio.schoolmaster.simple_hy.Form1 simple_hy_f = new dravalio.schoolmaster.simple_hy.Form1(1);
                yunchasi_array = simple_hy_f.get_yunchasiset(hangmok_composed.TrimEnd(','), Connsj);
            }

            // Resolves each period into display text, pair, code and marker. ailsu "4" rows read
            // the 행 table by sgno; other rows read the table named by fixsj_subj(asubj).
            for (int I = 0; I < yoil_jindo.Length; I++)
            {
                for (int II = 0; II < cha4_array[I].Count; II++) //자율활동이면
                {
                    bool hangmok_test_F = false;
                    if (cha7_array[I][II] == "4")
                    {
                        // Column positions used below: 0 sub, 1 nae, 2 subj, 3 sp_t, 4 sil, 5
                        // sdan, 6 allnae, 7 sgs, 8 sgt, 9 scs, 10 sct.
                        OleDbCommand myo = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan, allnae, sgs, sgt, scs, sct From 행 Where sgno = ?", Connsj);
                        myo.Parameters.AddWithValue("?", cha3_array[I][II]);
                        myreader = myo.ExecuteReader();
                        while (myreader.Read())
                        {
                            string hangmok_1 = myreader[1].ToString();

                            if (use_yunchasi_fix)
                            {
                                if (hangmok_1 != "")
                                {
                                    // The conversion key is sdan, or sub when sdan is empty.
                                    // Conversion only runs on non-empty nae.
                                    string jusemban = myreader[5].ToString();
                                    if (jusemban == "")
                                    {
                                        jusemban = myreader[0].ToString();
                                    }
                                    hangmok_1 = get_yunchasi_conv(fixsj_subj(myreader[2].ToString()), jusemban, hangmok_1, yunchasi_array);
                                }
                            }

                            if (hangmok_1 == "") //창체가 없으면
                            {
                                // With dan numbers on, the bare sub is used, because the sdan or
                                // "◈"+sub prefix added below already marks it. Without dan numbers
                                // the "◈" goes directly on the text.
                                if (add_dan_number)
                                {
                                    hangmok_1 = myreader[0].ToString(); //sub에서 찾기
                                }
                                else
                                {
                                    hangmok_1 = "◈" + myreader[0].ToString();
                                }
                            }

                            string hangmok_2 = myreader[2].ToString();
                            if (saeksikn == "1") //1이면, 과목에 바슬즐을 표시
                            {
                                if (hangmok_2 == "바" || hangmok_2 == "슬" || hangmok_2 == "즐")
                                {
                                    // Example: subj "바" and nae "N" give "(바)N".
                                    hangmok_1 = "(" + hangmok_2 + ")" + hangmok_1;
                                }
                            }

                            if (add_dan_number) //true면, 반이랑 번호를 붙이기
                            {
                                // Example: sdan "S" and text "T" give "S " + weekc2 + "T". The row
                                // builder later splits this text on 'ノ' and needs a second piece,
                                // so the separator placed here decides that split.
                                string hangmok_3 = myreader[5].ToString();
                                if (hangmok_3 == "")
                                {
                                    hangmok_3 = "◈" + myreader[0].ToString();
                                }
                                hangmok_1 = hangmok_3 + " " + weekc2 + hangmok_1;
                            }

                            if (sungchi_view != "")
                            {
                                // The sungchi suffix comes after the dan prefix, so it always ends
                                // the text.
                                hangmok_1 = hangmok_1 + get_sungchi_view(myreader[6].ToString(), sungchi_view);
                            }

                            if (use_sinmun)
                            {
                                string hangmok_4 = myreader[3].ToString();
                                if (hangmok_4 != "")
                                {
                                    hangmok_1 = hangmok_1 + "【" + hangmok_4 + "】";
                                }
                            }

                            // When sil is "2", the marker is the day index followed by the period
                            // index (day 1, period 3 gives "13"); otherwise it is "". The catch
                            // still adds one entry, so cha9 stays aligned.
                            try
                            {
                                if (myreader[4].ToString() == "2")
                                {
                                    cha9_array[I].Add(I.ToString() + II.ToString());
                                }
                                else
                                {
                                    cha9_array[I].Add("");
                                }
                            }
                            catch
                            {
                                cha9_array[I].Add("");
                            }

                            cha8_array[I].Add(hangmok_1);

                            // Example: scs "2" and sct "5" give "2/5"; two empty columns give "/",
                            // the same as the not-found fallback.
                            cha5_array[I].Add(myreader[9].ToString() + "/" + myreader[10].ToString());

                            string sgs_str = myreader[7].ToString().Trim();

                            // For a subject that is_changche accepts, the code is gg_cyy2 with
                            // "(sgt)" appended, or gg_cyy when sgt is empty. Other subjects use
                            // ch5_2(sgs, sgt), and an empty result for the three marked subjects
                            // falls back to fix_basuljul_2string.
                            string hangmok_id = "";
                            if (is_changche(hangmok_2))
                            {
                                if (myreader[8].ToString().Trim() != "")
                                {
                                    hangmok_id = gg_cyy2(hangmok_2, syear) + "(" + myreader[8].ToString().Trim() + ")";
                                }
                                else
                                {
                                    hangmok_id = gg_cyy(hangmok_2, syear);
                                }
                            }
                            else
                            {
                                hangmok_id = ch5_2(sgs_str, myreader[8].ToString().Trim());
                                if (hangmok_id == "")
                                {
                                    if (hangmok_2 == "바" || hangmok_2 == "슬" || hangmok_2 == "즐") //창체가 아닌데, 행에 과목코드가 없는 경우는 바슬즐 시수
                                    {
                                        hangmok_id = fix_basuljul_2string(hangmok_2);
                                    }
                                }
                            }

                            cha6_array[I].Add(hangmok_id);
                            hangmok_test_F = true;
                            // Only the first row for the sgno is used. Any further rows are
                            // ignored.
                            break;
                        }
                        myreader.Close();
                    }
                    else
                    {
                        // The table name is concatenated into the SQL. An empty name skips the
                        // query and the period falls through to the not-found entries.
                        string subj_table = fixsj_subj(cha4_array[I][II]).Trim(); //바슬즐, 창파일명
                        if (subj_table != "")
                        {
                            // Column positions used below: 0 sdan, 1 ssub, 2 scs, 3 sct, 4 sgs, 5
                            // sgt, 6 sjun, 7 stjun, 8 sp_i, 9 sp_t, 10 ayoung, 11 sp3.
                            OleDbCommand myo = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_i, sp_t, ayoung, sp3 From " + subj_table + " Where sgno = ?", Connsj);
                            myo.Parameters.AddWithValue("?", cha3_array[I][II]);
                            myreader = myo.ExecuteReader();
                            while (myreader.Read())
                            {
                                string hangmok_text = myreader[1].ToString();

                                if (use_yunchasi_fix)
                                {
                                    if (hangmok_text != "")
                                    {
                                        hangmok_text = get_yunchasi_conv(subj_table, myreader[0].ToString(), hangmok_text, yunchasi_array);
                                    }
                                }

                                if (saeksikn == "1") //1이면, 과목에 바슬즐을 표시
                                {
                                    // The prefix here is the row's ayoung value, not the table
                                    // name.
                                    if (subj_table == "통" || subj_table == "바" || subj_table == "슬" || subj_table == "즐")
                                    {
                                        hangmok_text = "(" + myreader[10].ToString() + ")" + hangmok_text;
                                    }
                                }

                                if (add_dan_number) //true면, 반이랑 번호를 붙이기
                                {
                                    string dan_str = myreader[0].ToString();
                                    if (ch_hangsa_name_view == "1")
                                    {
                                        // Example: sdan "2" and stjun "T" give "T2" in mode "1"
                                        // and "2T" in mode "2".
                                        dan_str = myreader[7].ToString() + dan_str;
                                    }
                                    else if (ch_hangsa_name_view == "2")
                                    {
                                        dan_str = dan_str + myreader[7].ToString();
                                    }
                                    hangmok_text = dan_str + " " + weekc2 + hangmok_text;
                                }

                                if (use_sinmun)
                                {
                                    string sp_t_str = myreader[9].ToString();
                                    if (sp_t_str != "")
                                    {
                                        hangmok_text = hangmok_text + "【" + sp_t_str + "】";
                                    }
                                }


                                if (sungchi_view != "")
                                {
                                    hangmok_text = hangmok_text + get_sungchi_view(myreader[11].ToString(), sungchi_view);
                                }

                                cha8_array[I].Add(hangmok_text);

                                string sgs_str2 = myreader[4].ToString().Trim(); //sgs
                                // A table name starting with "창" is coded through ch_an2, which
                                // also takes syear; any other table goes through ch5_2.
                                if (subj_table[0].ToString() == "창")
                                {
                                    cha6_array[I].Add(ch_an2(sgs_str2, myreader[5].ToString().Trim(), syear)); //sgt
                                }
                                else
                                {
                                    cha6_array[I].Add(ch5_2(sgs_str2, myreader[5].ToString().Trim())); //sgt
                                }
                                cha5_array[I].Add(myreader[2].ToString() + "/" + myreader[3].ToString());
                                try
                                {
                                    // A non-empty sp_i gives the same day-and-period marker as sil
                                    // "2" does in the 행 branch.
                                    if (myreader[8].ToString() != "")
                                    {
                                        cha9_array[I].Add(I.ToString() + II.ToString());
                                    }
                                    else
                                    {
                                        cha9_array[I].Add("");
                                    }
                                }
                                catch
                                {
                                    cha9_array[I].Add("");
                                }

                                hangmok_test_F = true;
                                break;
                            }
                            myreader.Close();
                        }
                    }
                    // Fallback entries keep cha8, cha5, cha6 and cha9 the same length as cha4, so
                    // index II stays valid for every list in the sorting step.
                    if (!hangmok_test_F)
                    {
                        cha8_array[I].Add("못찾음");
                        cha5_array[I].Add("/");
                        cha6_array[I].Add("");
                        cha9_array[I].Add("");
                    }


                }
            }


            //휴행사 ------------------------------------------------------------------------------

            string huhangsa1 = "";
            if (use_huhangsa_F)
            {
                // st2num2 is spliced in as the huno boundary; semester 2 uses >= instead of <.
                // Only the six listed huha values are read, in huno order.
                string hangsa_query = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno < " +
                    st2num2 + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                if (hakgi == "2")
                {
                    hangsa_query = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where huno >= " +
                        st2num2 + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                }
                OleDbCommand myo = new OleDbCommand(hangsa_query, Connsmmd);
                myo.Parameters.AddWithValue("?", weekt);
                myreader = myo.ExecuteReader();
                while (myreader.Read())
                {
                    // This is a substring test. Example: huyear "1,3,5" matches syear "3".
                    if (myreader[3].ToString().Contains(syear))
                    {
                        if (myreader[4].ToString() == "4")
                        {
                            // huha "4" entries include the converted huchasi value followed by
                            // "교시". huha "6" entries use the same "◈" mark without it, and every
                            // other huha value uses "◉".
                            huhangsa1 = huhangsa1 + "◈" + myreader[0].ToString() + "(" + myreader[2].ToString() + ") " + myreader[1].ToString() + "(" + fix_chasi_p1(myreader[5].ToString()) + "교시), ";
                        }
                        else if (myreader[4].ToString() == "6")
                        {
                            huhangsa1 = huhangsa1 + "◈" + myreader[0].ToString() + "(" + myreader[2].ToString() + ") " + myreader[1].ToString() + ", ";
                        }
                        else
                        {
                            huhangsa1 = huhangsa1 + "◉" + myreader[0].ToString() + "(" + myreader[2].ToString() + ") " + myreader[1].ToString() + ", ";
                        }
                    }
                }
                myreader.Close();
                if (huhangsa1 != "")
                {
                    // Example: "◈a(b) c, ◉d(e) f, " becomes "…f," after Trim and then "…f" after
                    // TrimEnd.
                    huhangsa1 = huhangsa1.Trim().TrimEnd(',');
                }
            }

            //행사정렬 ------------------------------------------------------------------------------
            List<string> hangmok_composed_list2 = new List<string>(12);
            List<int> jundanggyesu_int = new List<int>(12);
            // The comma list for the grade sets the sort order: a subject's position becomes its
            // sort prefix. Grades 1 and 2 expand one known sequence to include tonghap_bookname
            // and 통합, and A and B always come last.
            string hangmok_composed_printonly = inicls.IniControl.getIni(@".\orid.ini", "subjlong", syear);
            if (syear == "1" || syear == "2")
            {
                hangmok_composed_printonly = hangmok_composed_printonly.Replace("바생,슬생,즐생", tonghap_bookname + ",바생,슬생,즐생,통합");
            }
            hangmok_composed_printonly += ",A,B";
            string[] hangmok_array = hangmok_composed_printonly.Split(',');
            List<string> subj_order_list = new List<string>(hangmok_array);

            // Receives the collected short subject names together with the configured order array.
            g_s_f.sort_list_own2(junbim_item_list, hangmok_array);

            foreach (string yoil_s in yoil_jindo)
            {
                // IndexOf on yoil_jindo gives back the loop position, because the labels are
                // distinct. Only days whose ailsu is 1, 4, 5 or 11 contribute rows.
                if (cha2[yoil_jindo.ToList().IndexOf(yoil_s)] == "1" || cha2[yoil_jindo.ToList().IndexOf(yoil_s)] == "4" ||
                    cha2[yoil_jindo.ToList().IndexOf(yoil_s)] == "5" || cha2[yoil_jindo.ToList().IndexOf(yoil_s)] == "11")
                {
                    for (int II = 0; II < cha4_array[yoil_jindo.ToList().IndexOf(yoil_s)].Count; II++)
                    {
                        string subj_short = ch3(cha4_array[yoil_jindo.ToList().IndexOf(yoil_s)][II]);
                        string tohap_subj = fix_tohap_subj(subj_short, cha6_array[yoil_jindo.ToList().IndexOf(yoil_s)][II]);
                        // Rows whose merged subject name is not in the configured order are
                        // dropped from the table.
                        int subj_index = subj_order_list.IndexOf(tohap_subj);
                        if (subj_index >= 0)
                        {
                            string sgno4 = conv_4sgno(cha3_array[yoil_jindo.ToList().IndexOf(yoil_s)][II]);
                            // Key layout, split on 'レ': [0] order index via conv_2num, [1] merged
                            // subject, [2] sgno4, [3] text, [4] pair, [5] code, [6] marker, [7]
                            // asubj. Because the whole key is compared as a string, field [0]
                            // groups subjects and sgno4 orders rows within a subject.
                            string composed = conv_2num(subj_index.ToString()) + "レ" + tohap_subj + "レ" + sgno4 +
                                "レ" + cha8_array[Array.IndexOf(yoil_jindo, yoil_s)][II] + "レ" + cha5_array[Array.IndexOf(yoil_jindo, yoil_s)][II] + "レ" +
                                cha6_array[Array.IndexOf(yoil_jindo, yoil_s)][II] + "レ" + cha9_array[Array.IndexOf(yoil_jindo, yoil_s)][II] + "レ" +
                                cha4_array[Array.IndexOf(yoil_jindo, yoil_s)][II];
                            hangmok_composed_list2.Add(composed);
                        }
                    }
                }
            }
            // After sorting, equal subject names sit next to each other, because they share the
            // same order prefix.
            hangmok_composed_list2.Sort();

            // 작성용꼬치 and jundanggyesu_int are parallel: distinct subject names in sorted order and
            // their row counts. Example: sorted subjects X, X, Y give names [X, Y] and counts [2,
            // 1].
            List<string> 작성용꼬치 = new List<string>();
            for (int I = 0; I < hangmok_composed_list2.Count; I++)
            {
                string subj_name = hangmok_composed_list2[I].Split('レ')[1];
                int subj_pos = 작성용꼬치.IndexOf(subj_name);
                if (subj_pos == -1)
                {
                    작성용꼬치.Add(subj_name);
                    jundanggyesu_int.Add(1);
                }
                else
                {
                    jundanggyesu_int[subj_pos] = jundanggyesu_int[subj_pos] + 1;
                }
            }

            //레이아웃 지정 ------------------------------------------------------------------------------
            bool use_layout = true;
            // Point sizes and font names used for the height estimate and the maker call. They
            // stay 8 and 굴림 unless the ini layout below parses.
            float cha8eH = 8;
            float cha8eu = 8;
            float cha8eu2 = 8;
            string cha8fb = "0";

            string cha8au2 = "굴림";//사용할 스타일 명칭들
            string cha8bu2 = "굴림";//사용할 스타일 명칭들
            string cha8cu2 = "굴림";//사용할 스타일 명칭들

            if (use_layout)
            {
                // Both layout strings must have at least 13 'ロ' fields. Otherwise str_list8 stays
                // empty and every default above is kept. yangsicmy selects the application-folder
                // weektable.ini instead of the one under dbpath.
                string[] cha8_6 = inicls.IniControl.getIni(@".\weektableini.ini", "weektable", "weekset").Split('ロ');
                string[] cha8_7 = null;
                if (yangsicmy)
                {
                    cha8_7 = inicls.IniControl.getIni(@".\weektable.ini", "weektable", "weekset").Split('ロ');
                }
                else
                {
                    cha8_7 = inicls.IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
                }
                if (cha8_6.Length >= 13 && cha8_7.Length >= 13)
                {
                    string[] cha8_9 = null;
                    if (yangsicmy)
                    {
                        cha8_9 = inicls.IniControl.getIni(@".\weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    else
                    {
                        cha8_9 = inicls.IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    if (cha8_9.Length < 4)
                    {
                        // A short font list is replaced with four copies of weekset field 7.
                        cha8_9 = new string[] { cha8_7[7], cha8_7[7], cha8_7[7], cha8_7[7] };
                    }

                    string[] cha8_z2 = null;
                    if (yangsicmy)
                    {
                        cha8_z2 = inicls.IniControl.getIni(@".\weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    else
                    {
                        cha8_z2 = inicls.IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "fontsize").Split('ロ');
                    }

                    if (cha8_z2.Length < 11)
                    {
                        // A short size list is replaced with these eleven default sizes.
                        cha8_z2 = new string[] { "24", "10", "10", "9", "8", "7", "10", "8", "8", "8", "8" };
                    }

                    // Entries take the form key + "ヲ" + value. Sizes get "00" appended, so a size
                    // of "8" is written as "800".
                    str_list8.Add("レ폰트0レヲ" + cha8_7[7]);
                    str_list8.Add("レ크기0レヲ" + cha8_z2[4] + "00");

                    // A size that fails to parse keeps the default. Later fields are still added
                    // because each parse has its own try.
                    try
                    {
                        cha8cu2 = cha8_7[7];
                        cha8eu2 = float.Parse(cha8_z2[4]);
                    }
                    catch
                    {
                    }

                    str_list8.Add("レ폰트1レヲ" + cha8_7[6]);
                    str_list8.Add("レ크기1レヲ" + cha8_z2[3] + "00");


                    str_list8.Add("レ폰트2レヲ" + cha8_7[4]);
                    str_list8.Add("レ크기2レヲ" + cha8_z2[1] + "00");


                    str_list8.Add("レ폰트3レヲ" + cha8_7[5]);
                    str_list8.Add("レ크기3レヲ" + cha8_z2[2] + "00");


                    str_list8.Add("レ폰트4レヲ" + cha8_7[8]);
                    str_list8.Add("レ크기4レヲ" + cha8_z2[6] + "00");


                    str_list8.Add("レ폰트5レヲ" + cha8_7[3]);
                    str_list8.Add("レ크기5レヲ" + cha8_z2[0] + "00");


                    str_list8.Add("レ폰트6レヲ" + cha8_9[0]);
                    str_list8.Add("レ크기6レヲ" + cha8_z2[7] + "00");
                    try
                    {
                        cha8bu2 = cha8_9[0];
                        cha8eu = float.Parse(cha8_z2[7]);
                    }
                    catch
                    {
                    }

                    str_list8.Add("レ폰트7レヲ" + cha8_9[2]);
                    str_list8.Add("レ크기7レヲ" + cha8_z2[9] + "00");
                    try
                    {
                        cha8au2 = cha8_9[2];
                        cha8eH = float.Parse(cha8_z2[9]);
                    }
                    catch
                    {
                    }

                    // Weekset fields 9 to 11 fill three fixed numeric keys as given.
                    str_list8.Add("14079702ヲ" + cha8_7[9]);
                    str_list8.Add("15198183ヲ" + cha8_7[10]);
                    str_list8.Add("15987699ヲ" + cha8_7[11]);

                    if (cha8_7[2] != "0")
                    {
                        cha8fb = cha8_7[2]; //글자 간격.
                    }
                }
            }

            // One character per optional section, in this order: guljae, event, supplies, home
            // notice, picture, hour table. Example: "110101" means guljae, event, home notice and
            // hour table are on. Positions 1 to 5 drive the height estimate.
            string str_cha10 = "";
            string[] weekset = null;
            if (yangsicmy)
            {
                weekset = inicls.IniControl.getIni(@".\weektable.ini", "weektable", "weekset").Split('ロ');
            }
            else
            {
                weekset = inicls.IniControl.getIni(@".\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
            }
           
            // The title is replaced only when field 0 differs from the default text.
            if (weekset.Length >= 1 && weekset[0] != "주간학습안내")
            {
                str_list6.Add("주간학습안내ヲ" + weekset[0]);
            }
            bool weekset_check = false;
            try
            {
                // A missing field 1 throws inside the try and leaves weekset_check false.
                if (!use_guljae && weekset[1] == "1")
                {
                    weekset_check = true;
                }
            }
            catch
            {
            }


            string guljae_info = "0";
            if (use_guljae)
            {
                str_cha10 = str_cha10 + "1";
                // load_guljae_info2 is given str_list6; its returned info goes to the maker.
                guljae_info = load_guljae_info2(str_list6);
            }
            else
            {
                str_cha10 = str_cha10 + "0";
                guljae_info = "0";
            }

            // str_list6 is passed in both list positions, along with the semester boundary
            // st2numx.
            set_wtime_table_hml(str_list6, str_list6, weekt, hakgi, st2numx, Conny);
            // "error" means the key is missing, in which case the older ahak key is read from the
            // same file.
            string cha9P = inicls.IniControl.getIni(@".\usd.ini", "login", "ahak2");
            if (cha9P == "error") //전자학교일 경우
            {
                cha9P = inicls.IniControl.getIni(@".\usd.ini", "login", "ahak");
            }
            if (aban == "")
            {
                aban = inicls.IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "aban");
            }

            string cha9E = "";

            // Each switch appends one part. Example: all four on give "S초등학교 3학년 2반 담임 N" after
            // Trim. An empty result becomes a single space, so the placeholder is still replaced.
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check6") == "1")
            {
                cha9E = cha9P + "초등학교 ";
            }
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check6a") == "1")
            {
                cha9E = cha9E + syear + "학년 ";
            }
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check6b") == "1")
            {
                cha9E = cha9E + aban + "반 ";
            }
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check_name") == "1")
            {
                cha9E = cha9E + "담임 " + inicls.IniControl.getIni(@".\" + dbpath + "usd.ini", "login", "aname");
            }

            cha9E = cha9E.Trim();
            if (cha9E == "")
            {
                cha9E = " ";
            }

            str_list6.Add("レ학교학년반ヲ" + cha9E);
            str_list6.Add("レ기간ヲ" + gigan);

            List<string> str_list12 = new List<string>();
            List<string> str_list13 = new List<string>();
            List<string> str_list14 = new List<string>();

            // weekt_num is spliced in as a number, while hakgi is bound as a parameter, with null
            // sent as "". Rows come in yuil order, and only the bang column (str_list14) feeds the
            // supplies section and its height.
            OleDbCommand myj2 = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= " + weekt_num.ToString() + " and hakgi = ? order by yuil", Conny);
            myj2.Parameters.AddWithValue("?", hakgi ?? "");
            myreader = myj2.ExecuteReader();
            while (myreader.Read())
            {
                str_list13.Add(myreader[0].ToString());
                str_list12.Add(myreader[1].ToString());
                str_list14.Add(myreader[2].ToString());
            }
            myreader.Close();

            List<string> str_list13a = new List<string>();
            List<int> int_list6c = new List<int>();

            // Walks hangmok_composed_list2 in sorted order. The counts add up to that list's
            // length, so this index never runs past it.
            int incok3 = 0;

            for (int I = 0; I < jundanggyesu_int.Count; I++)
            {
                for (int II = 0; II < jundanggyesu_int[I]; II++)
                {
                    string row_text = "";
                    string row_style = "";
                    // The first cell is the converted subject label. str_list13a and int_list6c
                    // count how many rows each label gets, and int_list6c goes to the maker.
                    row_text = row_text + conv_hakja_subjname(작성용꼬치[I], syear, 3, true) + "も";
                    row_style = row_style + "も";
                    int row_pos = str_list13a.IndexOf(row_text);
                    if (row_pos == -1)
                    {
                        str_list13a.Add(row_text);
                        int_list6c.Add(1);
                    }
                    else
                    {
                        int_list6c[row_pos] = int_list6c[row_pos] + 1;
                    }

                    string composed_item = hangmok_composed_list2[incok3];

                    string[] parts = composed_item.Split('レ');

                    if (add_dan_number) //반, 번호가 자동으로 붙음
                    {
                        string[] name_parts = new string[] { "", "" };
                        // With dan numbers on, the text must contain 'ノ'. Otherwise name_split has
                        // one element and reading [1] throws. An empty second piece reuses the
                        // first piece without its leading ◈.
                        string[] name_split = parts[3].Split('ノ');
                        name_parts[0] = name_split[0].Trim(); //과목명
                        if (name_split[1] != "")
                        {
                            name_parts[1] = weekc + name_split[1].Trim();
                        }
                        else
                        {
                            name_parts[1] = weekc + name_split[0].Trim().TrimStart('◈'); //과목명
                        }
                        row_text = row_text + name_parts[0] + "も";
                        row_text = row_text + name_parts[1] + "も";
                    }
                    else //반, 번호가 자동으로 붙지 않음(텍스트로 자동으로)
                    {
                        row_text = row_text + parts[3] + "も"; //모두 텍스트로 출력
                    }

                    // The last cell is "は" plus the subject group index. Example: the third
                    // subject group gives "は2".
                    row_text = row_text + parts[4] + "も";
                    row_text = row_text + parts[5] + "も";
                    row_text = row_text + "は" + I.ToString() + "も";

                    incok3 = incok3 + 1;

                    // Style codes are assigned in sequence, so "17" overrides "18", and "18"
                    // overrides "19".
                    string cha8u = "";

                    if (is_get_hangsa_tohap_form_e_school && parts[6] != "")
                    {
                        cha8u = "19";
                    }

                    if (yuntongsin_List.Count > 0 && yuntongsin_List.Contains(parts[7]))
                    {
                        cha8u = "18";
                    }
                    if (check_sgb_jangsi)
                    {
                        if (is_hangsa_by_sgno(parts[2], Connsj))
                        {
                            cha8u = "17";
                        }
                    }

                    if (add_dan_number)
                    {
                        // The style string has one cell per text cell. With dan numbers on, both
                        // name cells carry the style code.
                        row_style = row_style + cha8u + "も" + cha8u + "ももも";
                    }
                    else
                    {
                        row_style = row_style + cha8u + "ももも";
                    }

                    str_list9.Add(row_style);
                    // Removes the trailing "も" separator from the row text.
                    str_list2.Add(row_text.Substring(0, row_text.Length - 1));
                }
            }

            string huhangsa_count = huhangsa1;
            int gc_min = 0;
            int gajungtongsin_count = 0;
            // Each enabled section that produces output adds its str_cha10 flag, raises
            // gajungtongsin_count and adds its "レ…ヲ" entry to str_list7.
            if (use_huhangsa_F)
            {
                if (huhangsa_count == "")
                {
                    str_cha10 = str_cha10 + "0";
                }
                else
                {
                    str_cha10 = str_cha10 + "1";
                    gajungtongsin_count++;
                    str_list7.Add("レhヲ" + huhangsa_count);
                }
            }
            else
            {
                str_cha10 = str_cha10 + "0";
            }

            if (use_junbimul)
            {
                str_cha10 = str_cha10 + "1";
                gajungtongsin_count++;

                for (int I = 0; I < yoil_jindo.Length; I++)
                {
                    // One supply entry is read per weekday by index; a weekday without a row
                    // gets an empty entry.
                    str_list7.Add("レb" + I.ToString() + "ヲ" + (I < str_list14.Count ? str_list14[I] : ""));
                }
            }
            else
            {
                str_cha10 = str_cha10 + "0";
            }
            string gajungtongsin_str = "";
            if (use_gajungtongsin)
            {
                str_cha10 = str_cha10 + "1";
                gajungtongsin_count++;
                gajungtongsin_str = get_gajungtongsin(hakgi, weekt, Conny);
                str_list7.Add("レgヲ" + gajungtongsin_str);
            }
            else
            {
                str_cha10 = str_cha10 + "0";
            }

            // gc_min first holds the suh_nae item count and is then overwritten by get_suhnae2
            // through its out parameter. An empty result marks the section off even though the
            // switch is on.
            if (use_gurim)
            {
                string gurim_str = "";
                List<string> str_list2_2 = new List<string>();
                str_list2_2 = g_s_f.suh_nae(weekt, dbpath);
                gc_min = str_list2_2.Count;
                int na_height = 800;

                gurim_str = get_suhnae2(str_list2_2, na_height, out gc_min);

                if (gurim_str != "")
                {
                    str_cha10 = str_cha10 + "1";
                    gajungtongsin_count++;
                    str_list7.Add("レpヲ" + gurim_str);
                }
                else
                {
                    str_cha10 = str_cha10 + "0";
                }
            }
            else
            {
                str_cha10 = str_cha10 + "0";
            }
            string weektable_sisu_1 = "";
            if (weektalble_sisu_F)
            {
                str_cha10 = str_cha10 + "1";
                gajungtongsin_count++;
                // Adds the hour-table entries to str_list7 and returns a suffix for str_set_id.
                weektable_sisu_1 = set_sisu_table_hml(str_list7, syear, use_layout, hakgi, g_s_f, weekt, dbpath, Conny);
            }
            else
            {
                str_cha10 = str_cha10 + "0";
            }

            Cursor.Current = Cursors.Default;

            hangmok_list.Add(str_list2);

            insert_list2.Add(str_list6);

            insert_list3.Add(str_list7);
            // The section count goes to the maker through int_list6a.
            int_list5.Add(0);
            int_list5.Add(5);
            int_list6a.Add(gajungtongsin_count);

            List<string> str_list10 = new List<string>();
            str_list10.Add("12");
            view_list.Add(str_list9);

            string hwpTitle91 = hwp_file_title.Replace(" ", "");
            hwpTitle91 = fix_hwpfilename(hwpTitle91);

            string hwp_function_name = "weektable3tjg";
            // (int) binds before the multiplication, so a size of 8.5 gives 800, not 850.
            Font hwp_font = new Font(cha8bu2, cha8eH);
            Font hwp_font2 = new Font(cha8au2, cha8eu);
            int weekdd = (int)cha8eH * 100;
            int weekdd2 = (int)cha8eu * 100;
            // Height estimate for the lower sections. The event section adds a fixed 1466.
            // Supplies and home notices add a measured line count, at widths 109 and 619, scaled
            // by get_line_anurri_height. The picture section scales gc_min, and the hour table
            // adds a fixed 3200. Example: event and hour table only give 1466 + 3200 = 4666.
            int cha8_height = 0;
            if (str_cha10[1].ToString() == "1")
            {
                cha8_height = cha8_height + 1466;
            }
            if (str_cha10[2].ToString() == "1")
            {
                int str_list12_count = get_boxlines_array(str_list14, 109, hwp_font);
                int cha8_height6a = get_line_anurri_height(str_list12_count, 2082, weekdd, weekdd);
                cha8_height = cha8_height + cha8_height6a; //일일학습준비물 
            }
            if (str_cha10[3].ToString() == "1")
            {
                int cha8_height3 = get_boxlines(gajungtongsin_str, 619, hwp_font2);
                int cha8_height6b = get_line_anurri_height(cha8_height3, 2176, weekdd2 - 650, weekdd2 + 160);
                cha8_height = cha8_height + cha8_height6b; //가정통신
            }
            if (str_cha10[4].ToString() == "1")
            {
                int cha8_height5a = get_line_anurri_height(gc_min, 1466, weekdd + 60, weekdd + 160);
                cha8_height = cha8_height + cha8_height5a; //수학자료
            }
            if (str_cha10[5].ToString() == "1")
            {
                cha8_height = cha8_height + 3200;
            }

            // The estimate goes through get_table_max_height with 8753, and 2000 is then added
            // before it is passed as a size to the maker.
            int cha8_height6 = get_table_max_height(8753, cha8_height, false);

            cha8_height6 = cha8_height6 + 2000;

            hwp_font.Dispose();

            // Even grades share the preceding odd grade's id. Example: syear "4" with an empty
            // hour-table suffix gives "s3".
            string produced_graph_sen = syear;
            if (syear == "2")
            {
                produced_graph_sen = "1";
            }
            else if (syear == "4")
            {
                produced_graph_sen = "3";
            }
            else if (syear == "6")
            {
                produced_graph_sen = "5";
            }
            string str_set_id = "s" + produced_graph_sen + weektable_sisu_1;

            hml_maker_weektable3tjg(hwp_function_name, hangmok_list, null, null, null, insert_list2, insert_list3, hwpTitle91, int_list5, true, false,
                true, "010", 15, "11111111", 9, int_list6a,
                "", view_list, null, str_list8, true, null, 1084, cha8_height6,
                null, false, 1, "", "", "", "", "", "", null, str_list10, str_cha10,
                int_list6c, weekset_check, str_set_id, cha8eu2, cha8fb, cha8cu2, guljae_info);
            // The returned value is the sanitized title, not a file path.
            return hwpTitle91;
        }

    }
}
