/*
 * Builds one weekly learning guide for a grade and class and returns the name of the file handed
 * to the document maker. It first reads the week's dates from year_table, then each lesson slot
 * from year_table, and then the lesson text, page range and marks from the lesson tables in
 * Connsj. These are merged into sortable records that are grouped by subject into rows. INI flags
 * switch on up to five side tables (events from huhangsa, junbimul items, get_gajungtongsin text,
 * suh_nae text and set_sisu_table_hml), and each flag adds one character to check1_str. Fonts and
 * sizes come from weektable INI files; they become replacement pairs and also feed a height
 * estimate. The method uses the class fields st2num1, weekc, weekc2 and tonghap_bookname.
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
        /// weekt must be an integer string, because it is parsed with int.Parse here and put into
        /// the junbimul SQL. hakgi "2" selects the second term and any other value selects the
        /// first. The return value is the cleaned file name, or "" when sm_md.mdb is not found
        /// under dbpath.
        /// </summary>
        public string h_weektable3t(string syear, string aban, string hakgi, string weekt, string gigan, 
                              bool adjust_height, string dbpath, bool yangsicmy, 
            System.Data.OleDb.OleDbConnection Connsj, System.Data.OleDb.OleDbConnection Conny
            , System.Data.OleDb.OleDbConnection Connsmmd)
        {
            // Each of these *data lists ends up holding exactly one inner list, because the maker
            // takes one entry per table and this method builds a single table.
            List<List<string>> naeyoungdata = new List<List<string>>();
            List<List<string>> naeyoung2data = new List<List<string>>();
            List<List<string>> hmddata = new List<List<string>>();
            List<List<string>> naeyoungdata_Many = new List<List<string>>();
            List<int> table_rowcount = new List<int>();
            List<int> table_rowskip = new List<int>();
            // change_font_value collects "keyヲvalue" pairs, where the part before ヲ is the text to
            // find and the part after it is the replacement. printset_font and hmd_list use the
            // same format.
            List<string> change_font_value = new List<string>();
            List<string> naeyoung_list = new List<string>();
            List<string> printset_font = new List<string>();
            List<string> hmd_list = new List<string>();
            List<string> naeyoung_many = new List<string>();
            // dbpath is joined directly in front of file names, so it has to end with a path
            // separator or be empty to mean the working folder.
            if (File.Exists(dbpath + "sm_md.mdb") == false)
            {
                // This return happens before the cursor is changed and before any connection is
                // used, so nothing needs to be restored.
                return "";
            }
            Cursor.Current = Cursors.WaitCursor;


            // This helper instance serves several later steps: banghak2st1,
            // hangsa_jujaeyonghap_setting, sort_list_own2 and suh_nae, and it is also passed to
            // set_sisu_table_hml.
            dravalio.schoolmaster.g_siilsu_get.Form1 nn = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            // A non-numeric weekt throws at this point, before any database query runs.
            int weekt_int = int.Parse(weekt);

            if (hakgi == "2")
            {
                // st2num1 is a class field in which -1 means "not loaded yet". It is fetched from
                // Connsmmd the first time a second-term week is built and is reused by later calls
                // on the same form.
                if (st2num1 == -1) { st2num1 = nn.banghak2st1(Connsmmd); }
                int weekt_int2 = int.Parse(weekt) - st2num1 + 1;
                string weektfolder2 = "$weektable_" + weekt_int2.ToString();
            }

            string weektfolder = "$weektable_" + weekt;

            // When syear is empty, the grade falls back to the ayear value stored in usd.ini under
            // dbpath.
            if (syear == "") { syear = IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "ayear"); }

            // When bsj is "1", both lesson lookups below put a bracketed type prefix in front of
            // the lesson text.
            string bsj = IniControl.getIni(@".\smm.ini", "jugan", "bsj");

            // These are the day labels used for the year_table lookups. The six-slot per-day
            // arrays below have room for the six-day layout that the toyoil setting selects.
            string[] plist_o = new string[] { "월", "화", "수", "목", "금" };
            if (IniControl.getIni(@".\weektable.ini", "weektable", "toyoil") == "6") { plist_o = new string[] { "월", "화", "수", "목", "금", "토" }; }
            else
            {
                // fix_gigan reformats the period text only in the five-day layout; with six days
                // gigan is kept as passed.
                gigan = fix_gigan(gigan, weekt, Conny);
            }

            // The file name is built from syear, aban and the period text. Spaces are removed and
            // fix_hwpfilename is applied before it is used.
            string filename = "주간학습안내_" + syear + "학년_" + aban + "반_"
               + fix_gigan_sanvename(gigan);

            // yoil_array and gubun_array receive one entry per day label: the date and the ailsu
            // code of that day's first year_table row, or "" for both when the day has no row.
            List<string> yoil_array = new List<string>();
            List<string> gubun_array = new List<string>();

            // The nvalue2, nvalue3, nvalue4, nvalue4a, nvalue5, pagenumbertable_many and
            // stretch_OnlyOneImage arrays are parallel per-day lists. For day p1, index id1 in
            // each of them describes the same lesson: its sgno, subject id, ailsu code, display
            // text, the value from ch5_2 or a related helper, the "start/end" page text and the
            // stretch marker.
            List<string> nvalue2_0 = new List<string>();
            List<string> nvalue2_1 = new List<string>();
            List<string> nvalue2_2 = new List<string>();
            List<string> nvalue2_3 = new List<string>();
            List<string> nvalue2_4 = new List<string>();
            List<string> nvalue2_5 = new List<string>();
            List<string>[] nvalue2 = new List<string>[] { nvalue2_0, nvalue2_1, 
                                                                nvalue2_2, nvalue2_3, nvalue2_4, 
                                                                nvalue2_5 };

            List<string> nvalue3_0 = new List<string>();
            List<string> nvalue3_1 = new List<string>();
            List<string> nvalue3_2 = new List<string>();
            List<string> nvalue3_3 = new List<string>();
            List<string> nvalue3_4 = new List<string>();
            List<string> nvalue3_5 = new List<string>();
            List<string>[] nvalue3 = new List<string>[] { nvalue3_0, nvalue3_1, 
                                                                nvalue3_2, nvalue3_3, nvalue3_4, 
                                                                nvalue3_5 };

            List<string> nvalue4_0 = new List<string>();
            List<string> nvalue4_1 = new List<string>();
            List<string> nvalue4_2 = new List<string>();
            List<string> nvalue4_3 = new List<string>();
            List<string> nvalue4_4 = new List<string>();
            List<string> nvalue4_5 = new List<string>();
            List<string>[] nvalue4 = new List<string>[] { nvalue4_0, nvalue4_1, 
                                                                nvalue4_2, nvalue4_3, nvalue4_4, 
                                                                nvalue4_5 };

            List<string> nvalue4a_0 = new List<string>();
            List<string> nvalue4a_1 = new List<string>();
            List<string> nvalue4a_2 = new List<string>();
            List<string> nvalue4a_3 = new List<string>();
            List<string> nvalue4a_4 = new List<string>();
            List<string> nvalue4a_5 = new List<string>();
            List<string>[] nvalue4a = new List<string>[] { nvalue4a_0, nvalue4a_1, 
                                                                nvalue4a_2, nvalue4a_3, nvalue4a_4, 
                                                                nvalue4a_5 };

            List<string> nvalue5_0 = new List<string>();
            List<string> nvalue5_1 = new List<string>();
            List<string> nvalue5_2 = new List<string>();
            List<string> nvalue5_3 = new List<string>();
            List<string> nvalue5_4 = new List<string>();
            List<string> nvalue5_5 = new List<string>();
            List<string>[] nvalue5 = new List<string>[] { nvalue5_0, nvalue5_1, 
                                                                nvalue5_2, nvalue5_3, nvalue5_4, 
                                                                nvalue5_5 };

            List<string> pagenumber_0 = new List<string>();
            List<string> pagenumber_1 = new List<string>();
            List<string> pagenumber_2 = new List<string>();
            List<string> pagenumber_3 = new List<string>();
            List<string> pagenumber_4 = new List<string>();
            List<string> pagenumber_5 = new List<string>();
            List<string>[] pagenumbertable_many = new List<string>[] { pagenumber_0, pagenumber_1, 
                                                                pagenumber_2, pagenumber_3, pagenumber_4, 
                                                                pagenumber_5 };

            List<string> stretch_0 = new List<string>();
            List<string> stretch_1 = new List<string>();
            List<string> stretch_2 = new List<string>();
            List<string> stretch_3 = new List<string>();
            List<string> stretch_4 = new List<string>();
            List<string> stretch_5 = new List<string>();
            List<string>[] stretch_OnlyOneImage = new List<string>[] { stretch_0, stretch_1, 
                                                                stretch_2, stretch_3, stretch_4, 
                                                                stretch_5 };

            // bclen decides two things: whether the unit code and weekc2 are put in front of each
            // lesson text, and whether that text is later split on ノ into two cells.
            bool bclen = true;

            // bigopstr "1" puts the stjun value before the sdan code, "2" puts it after, and any
            // other value leaves sdan alone.
            string bigopstr = "0";

            // Each of these flags switches a side table or a marker on. All of them start off and
            // are turned on only by a value of exactly "1" in smm.ini.
            bool gigangan = false;
            bool chkduk = false;
            bool pagerowbar = false;
            bool shangsinae = false;
            bool seemode = false;
            bool jujaeyonghap = false;
            bool jugantable_suh = false;

            string viewsungchi = "";
            bool tasi = true;
            // jundementlist gathers the distinct ch3 forms of the subject ids found in the week,
            // in first-seen order.
            List<string> jundementlist = new List<string>(12);

            List<string> jundementcolorlist = new List<string>();
            // Each flag is read inside its own try block, so an exception while reading one key
            // only leaves that flag at its default.
            try
            {
                if (IniControl.getIni(@".\smm.ini", "jugan", "check4") == "1")
                {
                    shangsinae = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(@".\smm.ini", "jugan", "jujaetong") == "1")
                {
                    jujaeyonghap = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(@".\smm.ini", "jugan", "jundam_color") == "1")
                {
                    // Empty items are dropped, so "A,,B," gives the two colour keys A and B. These
                    // keys are later compared with the raw subject id of each record.
                    string[] collist = IniControl.getIni(@".\smm.ini", "jugan", "jundam_color_nn").Split(',');
                    foreach (string ncol in collist)
                    {
                        if (ncol != "") { jundementcolorlist.Add(ncol); }
                    }
                }
            }
            catch { }

            bool hangsa_color = false;
            try
            {
                if (IniControl.getIni(@".\smm.ini", "jugan", "hangsa_color") == "1")
                {
                    hangsa_color = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(@".\smm.ini", "jugan", "suhview") == "1") { jugantable_suh = true; }
            }
            catch { }

            #region 주간학습안내 c1 c2 설정
            try
            {
                if (IniControl.getIni(@".\smm.ini", "jugan", "check3") == "1")
                {
                    gigangan = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(@".\smm.ini", "jugan", "check8") == "1")
                {
                    pagerowbar = true;
                }
            }
            catch { }

            try
            {
                if (IniControl.getIni(@".\smm.ini", "jugan", "check9") == "1")
                {
                    chkduk = true;
                }
            }
            catch { }
            
            try
            {
                // The event summary is on by default, but it is turned off unless viewhangsa is
                // exactly "1".
                if (IniControl.getIni(@".\smm.ini", "jugan", "viewhangsa") != "1") { tasi = false; }
            }
            catch { }

            if (IniControl.getIni(@".\smm.ini", "jugan", "check5") == "1")
            {
                bclen = true;
            }

            try
            {
                // An "error" result from getIni is treated as "0", which leaves sdan unchanged.
                bigopstr = IniControl.getIni(@".\sett.ini", "set", "bigop");
                if (bigopstr == "error") { bigopstr = "0"; }
            }
            catch { }

            // viewsungchi becomes "1", or "2" when sungchicode is also set, and get_sungchi_view
            // receives that mode for every lesson.
            if (IniControl.getIni(@".\smm.ini", "jugan", "viewsungchi") == "1")//성취기준
            {
                viewsungchi = "1";
                if (IniControl.getIni(@".\printhml.ini", "set", "sungchicode") == "1")  { viewsungchi = "2"; }
            }
            #endregion

            if (jujaeyonghap)
            {
                // This runs before any lesson lookup, so anything it prepares on Connsj is already
                // in place for the 행 and subject-table reads.
                nn.hangsa_jujaeyonghap_setting(Connsj);
            }

            // Both time_table queries read the first row without checking Read. Rows with u1 '2'
            // and u1 '1' must therefore exist. st2s sets the term filter on ano, and st2oe sets
            // the term filter on huno.
            OleDbCommand cmds = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
            OleDbDataReader dr2 = cmds.ExecuteReader();
            dr2.Read();
            string st2s = dr2[0].ToString(); dr2.Close();

            OleDbCommand cmds12 = new OleDbCommand("Select st2 From time_table Where u1 = '1'", Conny);
            OleDbDataReader dr12 = cmds12.ExecuteReader();
            dr12.Read();
            string st2oe = dr12[0].ToString(); dr12.Close();

            // The term filter is built into the SQL text from int.Parse, so only a number can
            // reach the query. Term 1 takes ano below st2 and term 2 takes ano from st2 upward.
            // An empty st2 applies no term filter.
            string lostr = "";
            if (st2s != "")
            {
                lostr = " and ano < " + int.Parse(st2s).ToString();
                if (hakgi == "2") { lostr = " and ano >= " + int.Parse(st2s).ToString(); }
            }

            // The query uses lostr for the term and takes only the first row by ano for each day,
            // so a day with several rows contributes its earliest date and code.
            foreach (string plist in plist_o)
            {
                OleDbCommand cmdl1 = new OleDbCommand("Select adate, ailsu From year_table Where"
                + " aweekt = ? and aday = ?" + lostr + " order by ano", Conny);
                cmdl1.Parameters.AddWithValue("?", weekt);
                cmdl1.Parameters.AddWithValue("?", plist);
                OleDbDataReader drl1;

                drl1 = cmdl1.ExecuteReader();

                if (drl1.HasRows)
                {
                    drl1.Read();
                    yoil_array.Add(drl1[0].ToString());
                    string ailsu = drl1[1].ToString();
                    gubun_array.Add(ailsu);
                }
                else
                {
                    yoil_array.Add("");
                    gubun_array.Add("");
                }
                drl1.Close();
            }


            // A day with no row queries with an empty date and normally adds nothing. Only rows
            // with ailsu 1, 5 or 4 and a non-empty asubj become lessons.
            for (int p1 = 0; p1 < yoil_array.Count; p1++)
            {
                OleDbCommand cmdl2 = new OleDbCommand("Select anow, asubj, ailsu From year_table Where"
                + " adate = ? and ailsu in ('1', '5', '4')" + lostr + " order by ano", Conny);
                cmdl2.Parameters.AddWithValue("?", yoil_array[p1]);
                OleDbDataReader drl2 = cmdl2.ExecuteReader();

                while (drl2.Read())
                {
                    string id1 = drl2[1].ToString();
                    string ailsu = drl2[2].ToString();

                    if (id1 != "")
                    {
                        string sgno1 = drl2[0].ToString();
                        nvalue2[p1].Add(sgno1);
                        nvalue3[p1].Add(id1);
                        nvalue4[p1].Add(ailsu);
                        string chid1 = ch3(id1);

                        if (jundementlist.IndexOf(chid1) == -1)
                        {
                            jundementlist.Add(chid1);
                        }
                    }
                }
                drl2.Close();
            }

            bool hang_by_sp = false;
            // With yunchasifix set to "1", lesson texts are passed through get_yunchasi_conv using
            // settings fetched once for all subjects of the week.
            if (IniControl.getIni(@".\printhml.ini", "set", "yunchasifix") == "1")
            {
                hang_by_sp = true;
            }

            List<string>[] yunchalist = null;
            if (hang_by_sp)
            {
                // ids becomes a comma list of the distinct non-empty fixsj_subj ids. For example,
                // subjects X, Y, X give "X,Y," and then "X,Y" after TrimEnd.
                string ids = "";
                List<string> list1 = new List<string>();
                for (int p1 = 0; p1 < nvalue3.Length; p1++)
                {
                    foreach (string id1 in nvalue3[p1])
                    {
                        string tid = fixsj_subj(id1);
                        if (tid != "" && !list1.Contains(tid))
                        {
                            list1.Add(tid);
                            ids = ids + tid + ",";
                        }
                    }
                }

                dravalio.schoolmaster.simple_hy.Form1 mnm3 = new simple_hy.Form1(1);
                yunchalist = mnm3.get_yunchasiset(ids.TrimEnd(','), Connsj);
            }
            // This second pass fills nvalue4a, nvalue5, the page list and the stretch list exactly
            // once per lesson. It keeps them index-aligned with nvalue2, nvalue3 and nvalue4,
            // which the merge below depends on.
            for (int p1 = 0; p1 < plist_o.Length; p1++)
            {
                for (int id1 = 0; id1 < nvalue3[p1].Count; id1++)
                {
                    bool chk = false;

                    // Lessons with ailsu "4" are looked up in table 행 by sgno. All other lessons
                    // are looked up in the table named by fixsj_subj of their subject id.
                    if (nvalue4[p1][id1] == "4")
                    {
                        OleDbCommand cmdmul = new OleDbCommand("Select sub, nae, subj, sp_t, sil, sdan"
                                                           + ", allnae, sgs, sgt, scs, sct From 행 Where sgno = ?", Connsj);
                        cmdmul.Parameters.AddWithValue("?", nvalue2[p1][id1]);
                        OleDbDataReader drmul = cmdmul.ExecuteReader();
                        // The break at the end of the loop body means that only the first matching
                        // row is used, even when several rows share the sgno.
                        while (drmul.Read())
                        {
                            string cha;
                            string value5 = drmul[1].ToString();
                            if (hang_by_sp)
                            {
                                if (value5 != "")
                                {
                                    string sp1 = drmul[5].ToString();
                                    if (sp1 == "") { sp1 = drmul[0].ToString(); }
                                    // The conversion key is the subject from column subj together
                                    // with sdan, or sub when sdan is empty.
                                    value5 = get_yunchasi_conv(fixsj_subj(drmul[2].ToString()), sp1, value5, yunchalist);
                                }
                            }
                            // With no nae text, the sub value becomes the lesson text.
                            if (value5 == "")
                            {
                                if (bclen) { value5 = drmul[0].ToString(); }
                                else { value5 = "◈" + drmul[0].ToString(); }
                            }
                            string sptype = drmul[2].ToString();
                            if (bsj == "1")
                            {
                                if (sptype == "바" || sptype == "슬" || sptype == "즐")
                                {
                                    value5 = "(" + sptype + ")" + value5;
                                }
                            }
                            // The unit code is sdan, or "◈" plus sub when sdan is empty. It is
                            // joined with a space and weekc2 in front of the text.
                            if (bclen)
                            {
                                string sunbun = drmul[5].ToString();
                                if (sunbun == "") { sunbun = "◈" + drmul[0].ToString(); }
                                value5 = sunbun + " " + weekc2 + value5;
                            }
                            if (viewsungchi != "")
                            {
                                value5 += get_sungchi_view(drmul[6].ToString(), viewsungchi);
                            }
                            if (chkduk)
                            {
                                string duk = drmul[3].ToString();
                                if (duk != "") { value5 = value5 + "【" + duk + "】"; }
                            }
                            try
                            {
                                // A sil value of "2" marks the lesson with its position string.
                                // For example, day 2, lesson 3 gives "23". Any other value, or a
                                // failed read, stores "".
                                if (drmul[4].ToString() == "2")
                                {
                                    stretch_OnlyOneImage[p1].Add(p1.ToString() + id1.ToString());
                                }
                                else
                                {
                                    stretch_OnlyOneImage[p1].Add("");
                                }
                            }
                            catch
                            {
                                stretch_OnlyOneImage[p1].Add("");
                            }

                            nvalue4a[p1].Add(value5);
                            // Page text is scs and sct joined with "/"; two empty columns give
                            // "/".
                            pagenumbertable_many[p1].Add(drmul[9].ToString() + "/" + drmul[10].ToString());

                            cha = drmul[7].ToString().Trim();
                            string cha2 = "";
                            // For lesson types that is_changche accepts, the mark comes from
                            // gg_cyy2 with sgt in brackets, or from gg_cyy when sgt is empty. All
                            // other types use ch5_2 of sgs and sgt, with a fixed string for the
                            // three types 바, 슬 and 즐 when that result is empty.
                            if (is_changche(sptype))
                            {
                                if (drmul[8].ToString().Trim() != "")
                                {
                                    cha2 = gg_cyy2(sptype, syear) + "(" + drmul[8].ToString().Trim() + ")";
                                }
                                else
                                {
                                    cha2 = gg_cyy(sptype, syear);
                                }
                            }
                            else
                            {
                                cha2 = ch5_2(cha, drmul[8].ToString().Trim());
                                if (cha2 == "" && (sptype == "바" || sptype == "슬" || sptype == "즐"))
                                {
                                    cha2 = fix_basuljul_2string(sptype);
                                }
                            }
                            nvalue5[p1].Add(cha2);

                            chk = true;
                            break;
                        }
                        drmul.Close();
                    }
                    else
                    {
                        // An empty id after fixsj_subj skips the lookup, and the lesson then takes
                        // the placeholder values below.
                        string this_id = fixsj_subj(nvalue3[p1][id1]).Trim();
                        if (this_id != "")
                        {
                            string z_sungchi = ", sp3";
                            // The table name comes from this_id and is put into the SQL text. The
                            // column positions are: sdan 0, ssub 1, scs 2, sct 3, sgs 4, sgt 5,
                            // sjun 6, stjun 7, sp_i 8, sp_t 9, ayoung 10, sp3 11.
                            OleDbCommand cmdmul = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun"
                                                           + ", stjun, sp_i, sp_t, ayoung"
                                                           + z_sungchi
                                                           + " From " + this_id + " Where sgno = ?", Connsj);
                            cmdmul.Parameters.AddWithValue("?", nvalue2[p1][id1]);
                            OleDbDataReader drmul = cmdmul.ExecuteReader();
                            while (drmul.Read())
                            {
                                string value1 = drmul[1].ToString();
                                if (hang_by_sp)
                                {
                                    if (value1 != "")
                                    {
                                        value1 = get_yunchasi_conv(this_id, drmul[0].ToString(), value1, yunchalist);
                                    }
                                }
                                if (bsj == "1")
                                {
                                    // With bsj on, the ayoung value is put in brackets in front of
                                    // the text, but only for these four subject ids.
                                    if (this_id == "통" || this_id == "바" || this_id == "슬" || this_id == "즐")
                                    {
                                        value1 = "(" + drmul[10].ToString() + ")" + value1;
                                    }

                                }
                                // For example, with sdan "3-1", stjun "A" and bigopstr "1", the
                                // prefix is "A3-1" followed by a space and weekc2.
                                if (bclen)
                                {
                                    string value3 = drmul[0].ToString();
                                    if (bigopstr
                                        == "1")
                                    {
                                        value3 = drmul[7].ToString() + value3;
                                    }
                                    else if (bigopstr == "2")
                                    {
                                        value3 = value3 + drmul[7].ToString();
                                    }
                                    value1 = value3 + " " + weekc2 + value1;
                                }
                                if (chkduk)
                                {
                                    string duk = drmul[9].ToString();
                                    if (duk != "") { value1 = value1 + "【" + duk + "】"; }
                                }
                                if (viewsungchi != "")
                                {
                                    value1 += get_sungchi_view(drmul[11].ToString(), viewsungchi);
                                }
                                nvalue4a[p1].Add(value1);

                                string cha = drmul[4].ToString().Trim();
                                // Subject ids starting with 창 take their mark from ch_an2, which
                                // also receives the grade. All other subject ids use ch5_2.
                                if (this_id[0].ToString() == "창")
                                {
                                    nvalue5[p1].Add(ch_an2(cha, drmul[5].ToString().Trim(), syear));
                                }
                                else
                                {
                                    nvalue5[p1].Add(ch5_2(cha, drmul[5].ToString().Trim()));
                                }

                                pagenumbertable_many[p1].Add(drmul[2].ToString() + "/" + drmul[3].ToString());

                                try
                                {
                                    // Any non-empty sp_i marks the lesson for stretching, using
                                    // the same day-and-index string as the 행 branch.
                                    if (drmul[8].ToString() != "")
                                    {
                                        stretch_OnlyOneImage[p1].Add(p1.ToString() + id1.ToString());
                                    }
                                    else
                                    {
                                        stretch_OnlyOneImage[p1].Add("");
                                    }
                                }
                                catch
                                {
                                    stretch_OnlyOneImage[p1].Add("");
                                }


                                chk = true;
                                break;
                            }
                            drmul.Close();
                        }
                    }

                    // When no row was found, nvalue4a gets the "못찾음" placeholder. nvalue5,
                    // page and stretch get empty entries, so those lists stay in line with nvalue3.
                    if (chk == false)
                    {
                        nvalue4a[p1].Add("못찾음");
                        nvalue5[p1].Add("");
                        pagenumbertable_many[p1].Add("");
                        stretch_OnlyOneImage[p1].Add("");
                    }
                }
            }

            string tempdata = "";
            if (tasi)
            {
                // Events come from huhangsa for this week and term, split at st2oe, and only with
                // huha codes 4, 6, 3, 0, 50 and 31. int.Parse requires st2oe to be numeric
                // whenever this summary is on.
                string sql1 = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where"
                    + " huno < " + int.Parse(st2oe).ToString() + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                if (hakgi == "2")
                {
                    sql1 = "Select shmd, nayoung, yuil, huyear, huha, huchasi From huhangsa Where"
                    + " huno >= " + int.Parse(st2oe).ToString() + " and huweek = ? and huha in ('4', '6', '3', '0', '50', '31') order by huno";
                }
                OleDbCommand cmdr1 = new OleDbCommand(sql1, Connsmmd);
                cmdr1.Parameters.AddWithValue("?", weekt);
                OleDbDataReader drr1;
                drr1 = cmdr1.ExecuteReader();

                while (drr1.Read())
                {
                    // huyear is matched with a substring test. For example, a huyear of "3,4" is
                    // kept for syear "4".
                    if (drr1[3].ToString().Contains(syear) == true)
                    {
                        // Code 4 entries add the period from fix_chasi_p1, code 6 entries omit it,
                        // and every other code uses the ◉ mark in place of ◈. Each entry ends with
                        // ", ".
                        if (drr1[4].ToString() == "4")
                        {
                            tempdata = tempdata + "◈" + drr1[0].ToString()
                                + "(" + drr1[2].ToString() + ") " + drr1[1].ToString() + "("
                                + fix_chasi_p1(drr1[5].ToString()) + "교시)" + ", ";
                        }
                        else if (drr1[4].ToString() == "6")
                        {
                            tempdata = tempdata + "◈" + drr1[0].ToString()
                                + "(" + drr1[2].ToString() + ") " + drr1[1].ToString() + ", ";
                        }
                        else
                        {
                            tempdata = tempdata + "◉" + drr1[0].ToString()
                            + "(" + drr1[2].ToString() + ") " + drr1[1].ToString() + ", ";
                        }
                    }
                }
                drr1.Close();

                if (tempdata != "")
                {
                    // Trim removes the final space and TrimEnd removes the comma, so "a, b, "
                    // becomes "a, b".
                    tempdata = tempdata.Trim().TrimEnd(',');
                }
            }

            #region 주간행사계획 과목
            List<string> temp_text = new List<string>(12);
            List<int> temp_int = new List<int>(12);

            // orlist fixes the subject order for this grade. For grades 1 and 2, tonghap_bookname
            // and 통합 are added around the three listed subjects, and A and B are appended last.
            string jundori = IniControl.getIni(@".\orid.ini", "subjlong", syear);
            if (syear == "1" || syear == "2") { jundori = jundori.Replace("바생,슬생,즐생", tonghap_bookname + ",바생,슬생,즐생,통합"); }

            jundori = jundori + ",A,B";
            string[] tt12 = jundori.Split(',');

            List<string> orlist = new List<string>(tt12);
            nn.sort_list_own2(jundementlist, tt12);



            for (int p1 = 0; p1 < plist_o.Length; p1++)
            {
                // Only days whose first row has code 1, 4, 5 or 11 contribute lessons to the
                // table.
                string dd = gubun_array[p1];
                if (dd == "1" || dd == "4" || dd == "5" || dd == "11")
                {
                    for (int id1 = 0; id1 < nvalue3[p1].Count; id1++)
                    {
                        string id4 = ch3(nvalue3[p1][id1]);
                        // The subject that orlist is searched for is ch3 of the id, adjusted by
                        // fix_tohap_subj using the lesson's mark. Lessons whose subject is not in
                        // orlist are dropped.
                        string id4a = fix_tohap_subj(id4, nvalue5[p1][id1]);
                        int ordx = orlist.IndexOf(id4a);
                        if (ordx >= 0)
                        {
                            string sil2 = conv_4sgno(nvalue2[p1][id1]);

                            // Each record joins eight fields with レ: the order key from conv_2num
                            // of the orlist index, the subject, conv_4sgno of sgno, the display
                            // text, the pages, the mark, the stretch marker and the raw subject
                            // id. Sorting compares whole strings, so records group by their key
                            // first.
                            string ii = conv_2num(ordx.ToString()) + "レ" + id4a + "レ" + sil2 + "レ"                         
                                    + nvalue4a[p1][id1] + "レ" 
                                    + pagenumbertable_many[p1][id1]
                                       + "レ" + nvalue5[p1][id1] + 
                                       "レ" + stretch_OnlyOneImage[p1][id1] + "レ" +
                                       nvalue3[p1][id1];

                             
                            temp_text.Add(ii);
                        }
                    }
                }
            }

            // An ordinal string sort keeps records of one subject next to each other, so the
            // counting below sees each subject as one contiguous run.
            temp_text.Sort();

            List<string> columns = new List<string>();
            // columns lists the subjects in sorted order, and temp_int holds the number of records
            // for each. For example, sorted subjects P, P, Q give columns [P, Q] and temp_int [2,
            // 1].
            for (int p1 = 0; p1 < temp_text.Count; p1++)
            {
                string[] tt17 = temp_text[p1].Split('レ');
                int ordx = columns.IndexOf(tt17[1]);
                if (ordx == -1)
                {
                    columns.Add(tt17[1]);
                    temp_int.Add(1);
                }
                else
                {
                    temp_int[ordx] = temp_int[ordx] + 1;
                }
            }

            bool autofont = true;
            float f_a1 = 8;
            float f_b2 = 8;
            float f_c3 = 8;

            string a_b2 = "0";

            string f_a1s = "굴림";
            string f_b2s = "굴림";
            string f_c3s = "굴림";
            if (autofont == true)
            {
                // The weekset list is split on ロ. Font settings are applied only when both the
                // program copy and the selected copy have at least 13 items, because indexes up to
                // 11 are read.
                string[] dbw1 = IniControl.getIni(@".\weektableini.ini", "weektable", "weekset").Split('ロ');
                string[] dbw2 = null;
                // yangsicmy chooses weektable.ini in the working folder; otherwise the copy under
                // dbpath is used. The same choice is made for fontset, fontsize and the title.
                if (yangsicmy == true)
                {
                    dbw2 = IniControl.getIni(@".\weektable.ini", "weektable", "weekset").Split('ロ');
                }
                else
                {
                    dbw2 = IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
                }

                if (dbw1.Length >= 13 && dbw2.Length >= 13)
                {
                    string[] font_1 = IniControl.getIni(@".\weektableini.ini", "weektable", "fontset").Split('ロ');
                    string[] font_2 = null;
                    if (yangsicmy == true)
                    {
                        font_2 = IniControl.getIni(@".\weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    else
                    {
                        font_2 = IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontset").Split('ロ');
                    }
                    if (font_1.Length < 4)
                    {
                        // A fontset with fewer than four items is replaced by four copies of
                        // weekset item 7.
                        font_1 = new string[] { dbw1[7], dbw1[7], dbw1[7], dbw1[7] };
                    }
                    if (font_2.Length < 4)
                    {
                        font_2 = new string[] { dbw2[7], dbw2[7], dbw2[7], dbw2[7] };
                    }

                    string[] size_1 = IniControl.getIni(@".\weektableini.ini", "weektable", "fontsize").Split('ロ');
                    string[] size_2 = null;
                    if (yangsicmy == true)
                    {
                        size_2 = IniControl.getIni(@".\weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    else
                    {
                        size_2 = IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "fontsize").Split('ロ');
                    }
                    if (size_1.Length < 11)
                    {
                        // A fontsize with fewer than eleven items falls back to this fixed list of
                        // sizes.
                        size_1 = new string[] { "24", "10", "10", "9", "8",
                                                                        "7", "10", "8", "8", "8", "8"
                                          };
                    }
                    if (size_2.Length < 11)
                    {
                        size_2 = new string[] { "24", "10", "10", "9", "8",
                                                                        "7", "10", "8", "8", "8", "8"
                                          };
                    }

                    // Each numbered slot gets a font name and a size, with "00" appended to the
                    // size. For example, a size of "9" is written as "900". The slots take weekset
                    // items 7, 6, 4, 5, 8, 3 and fontset items 0 and 2.
                    change_font_value.Add("レ폰트0レヲ" + dbw2[7]);
                    change_font_value.Add("レ크기0レヲ" + size_2[4] + "00");
                    try
                    {
                        f_c3s = dbw2[7];
                        // The font name is assigned before the size is parsed. If parsing fails,
                        // the name is kept and the size stays at 8.
                        f_c3 = float.Parse(size_2[4]);
                    }
                    catch { }

                    change_font_value.Add("レ폰트1レヲ" + dbw2[6]);
                    change_font_value.Add("レ크기1レヲ" + size_2[3] + "00");

                    change_font_value.Add("レ폰트2レヲ" + dbw2[4]);
                    change_font_value.Add("レ크기2レヲ" + size_2[1] + "00");

                    change_font_value.Add("レ폰트3レヲ" + dbw2[5]);
                    change_font_value.Add("レ크기3レヲ" + size_2[2] + "00");

                    change_font_value.Add("レ폰트4レヲ" + dbw2[8]);
                    change_font_value.Add("レ크기4レヲ" + size_2[6] + "00");

                    change_font_value.Add("レ폰트5レヲ" + dbw2[3]);
                    change_font_value.Add("レ크기5レヲ" + size_2[0] + "00");

                    change_font_value.Add("レ폰트6レヲ" + font_2[0]);
                    change_font_value.Add("レ크기6レヲ" + size_2[7] + "00");
                    try
                    {
                        f_a1s = font_2[0];
                        f_a1 = float.Parse(size_2[7]);
                    }
                    catch { }

                    change_font_value.Add("レ폰트7レヲ" + font_2[2]);
                    change_font_value.Add("レ크기7レヲ" + size_2[9] + "00");
                    try
                    {
                        f_b2s = font_2[2];
                        f_b2 = float.Parse(size_2[9]);
                    }
                    catch { }

                    // These three keys receive weekset items 9, 10 and 11 as they stand.
                    change_font_value.Add("14079702ヲ" + dbw2[9]);
                    change_font_value.Add("15198183ヲ" + dbw2[10]);
                    change_font_value.Add("15987699ヲ" + dbw2[11]);

                    // a_b2 stays "0" unless weekset item 2 holds another value.
                    if (dbw2[2] != "0") { a_b2 = dbw2[2]; }
                }
            }

            string check1_str = "";
            int tableBoardOption = 0;//line 테이블 갯수 체크하는 값 몇개의 테이블에 줄선이 있는지에 대한 값
            string[] tt111;

            if (yangsicmy == true)
            {
                tt111 = IniControl.getIni(@".\weektable.ini", "weektable", "weekset").Split('ロ');
            }
            else
            {
                tt111 = IniControl.getIni(".\\" + dbpath + "weektable.ini", "weektable", "weekset").Split('ロ');
            }

            if (tt111.Length >= 1)
            {
                // A replacement pair for the title is added only when the configured first item
                // differs from the built-in literal.
                if (tt111[0] != "주간학습안내")
                {
                    printset_font.Add("주간학습안내ヲ" + tt111[0]);
                }
            }

            bool inkpaper = false;
            try
            {
                // A missing second item throws inside the try, which leaves inkpaper false.
                if (seemode == false && tt111[1] == "1")
                { inkpaper = true; }
            }
            catch { }

            // check1_str gets exactly one character from each of these six blocks, in this order:
            // seemode, events, junbimul items, get_gajungtongsin text, suh text and set_sisu
            // table. For example, "011001" means that the events, the items and the set_sisu table
            // are on. The height estimate reads it by position.
            if (seemode)
            {
                check1_str = check1_str + "1";
            }
            else
            {
                check1_str = check1_str + "0";
            }

            // printset_font is passed for two of the parameters, together with the week, the term
            // and st2s.
            set_wtime_table_hml(printset_font, printset_font, weekt, hakgi, st2s, Conny);
            string sj = IniControl.getIni(@".\usd.ini", "login", "jiyuk");
            string hak = IniControl.getIni(@".\usd.ini", "login", "ahak2");
            // The school name comes from ahak2, or from ahak when ahak2 reads "error".
            if (hak == "error") { hak = IniControl.getIni(@".\usd.ini", "login", "ahak"); }
            if (aban == "") { aban = IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aban"); }

            string textbox3 ="";
            // The pieces are added in a fixed order: school, grade, class, then teacher name. Trim
            // removes the trailing space, and an empty result is stored as a single space.
            if (IniControl.getIni(@".\smm.ini", "jugan", "check6") == "1") { textbox3 = hak + "초등학교 "; }
            if (IniControl.getIni(@".\smm.ini", "jugan", "check6a") == "1") { textbox3 = textbox3 + syear + "학년 "; }
            if (IniControl.getIni(@".\smm.ini", "jugan", "check6b") == "1") { textbox3 = textbox3 + aban + "반 "; }
            if (IniControl.getIni(@".\smm.ini", "jugan", "check_name") == "1")
            {
                textbox3 = textbox3 + "담임 " + IniControl.getIni(".\\" + dbpath + "usd.ini", "login", "aname");
            }
            textbox3 = textbox3.Trim();
            if (textbox3 == "") { textbox3 = " "; }

            printset_font.Add("レ학교학년반ヲ" + textbox3);
            printset_font.Add("レ기간ヲ" + gigan);

            List<string> m11 = new List<string>();
            List<string> m6 = new List<string>();
            List<string> m7 = new List<string>();
            // The junbimul rows for this week and term are ordered by yuil. m6, m11 and m7 receive
            // naeyoung, hang and bang in parallel. Only m7 is used later, for the per-day item
            // cells and their height.
            OleDbCommand cmdm = new OleDbCommand("Select naeyoung, hang, bang From junbimul where aweekt= "
                + weekt_int.ToString() + " and hakgi = ? order by yuil", Conny);
            cmdm.Parameters.AddWithValue("?", hakgi);
            OleDbDataReader drm;

            drm = cmdm.ExecuteReader();

            while (drm.Read())
            {
                m6.Add(drm[0].ToString());
                m11.Add(drm[1].ToString());
                m7.Add(drm[2].ToString());
            }
            drm.Close();

            List<string> shseol_list = new List<string>();
            List<int> ii_ii = new List<int>();

            int stp111 = 0;

            // This loop walks temp_text in order, using stp111 as its cursor. It takes
            // temp_int[id1] records for subject id1, so it relies on the sorted runs matching
            // columns.
            for (int id1 = 0; id1 < temp_int.Count; id1++)
            {
                for (int id2 = 0; id2 < temp_int[id1]; id2++)
                {
                    string nvv = "";
                    string nvv2 = "";

                    // The first cell is the subject name from conv_hakja_subjname. shseol_list
                    // counts records per name into ii_ii, which the maker receives.
                    nvv = nvv + conv_hakja_subjname(columns[id1], syear, 3, true) + "も";
                    nvv2 = nvv2 + "も";

                    int ix1 = shseol_list.IndexOf(nvv);
                    if (ix1 == -1)
                    {
                        shseol_list.Add(nvv);
                        ii_ii.Add(1);
                    }
                    else
                    {
                        ii_ii[ix1] = ii_ii[ix1] + 1;
                    }

                    string[] tt17 = temp_text[stp111].Split('レ');

                    if (bclen)
                    {
                        string[] tt381 = { "", "" };
                        // tt38[1] is read without a check, so with bclen on, the display text must
                        // contain a ノ. When the part after ノ is empty, the code part with its
                        // leading ◈ removed is used after weekc.
                        string[] tt38 = tt17[3].Split('ノ');
                        tt381[0] = tt38[0].Trim();
                        if (tt38[1] != "")
                        {
                            tt381[1] = weekc + tt38[1].Trim();
                        }
                        else
                        {
                            tt381[1] = weekc + tt38[0].Trim().TrimStart('◈');
                        }

                        nvv = nvv + tt381[0] + "も";
                        nvv = nvv + tt381[1] + "も";
                    }
                    else
                    {
                        nvv = nvv + tt17[3] + "も";
                    }

                    // After the text cells come the page cell and the mark cell, each followed by
                    // the も separator.
                    nvv = nvv + tt17[4] + "も";
                    nvv = nvv + tt17[5] + "も";

                    stp111 = stp111 + 1;
                    string strtch = "";
                    // Later checks override earlier ones. A hangsa match gives "17", which beats a
                    // colour-list match "18", which beats a stretched lesson under jujaeyonghap
                    // "19". No match leaves the style empty.
                    if (jujaeyonghap && tt17[6] != "")
                    {
                        strtch = "19";
                    }

                    if (jundementcolorlist.Count > 0 && jundementcolorlist.Contains(tt17[7]))
                    {
                        strtch = "18";
                    }
                    if (hangsa_color && is_hangsa_by_sgno(tt17[2], Connsj))
                    {
                        strtch = "17";
                    }

                    if (bclen)
                    {
                        // nvv2 holds the style codes for the cells of this row. With bclen on it
                        // has one more style cell, matching the extra text cell.
                        nvv2 = nvv2 + strtch + "も" + strtch + "もも";
                    }
                    else
                    {
                        nvv2 = nvv2 + strtch + "もも";
                    }

                    naeyoung_many.Add(nvv2);

                    // Substring removes the final も, so a row of four cells ends up with three
                    // separators.
                    naeyoung_list.Add(nvv.Substring(0, nvv.Length - 1));
                }
            }


            #endregion
            // The event block is counted in tableBoardOption only when the summary has text. An
            // empty summary still adds a "0" character.
            if (tasi == true)
            {
                if (tempdata == "")
                {
                    check1_str = check1_str + "0";
                }
                else
                {
                    check1_str = check1_str + "1";
                    tableBoardOption = tableBoardOption + 1;
                    hmd_list.Add("レhヲ" + tempdata);
                }
            }
            else
            {
                check1_str = check1_str + "0";
            }


            if (pagerowbar == true)
            {
                check1_str = check1_str + "1";
                tableBoardOption = tableBoardOption + 1;
                // One "b" key is added per day label. A day with no junbimul row gets an empty
                // value.
                for (int a1 = 0; a1 < plist_o.Length; a1++)
                {
                    // A day slot with no preparation row gets an empty value.
                    hmd_list.Add("レb" + a1.ToString() + "ヲ" + (a1 < m7.Count ? m7[a1] : ""));
                }
            }
            else
            {
                check1_str = check1_str + "0";
            }

            string othertonghoto = "";

            if (gigangan == true)
            {
                check1_str = check1_str + "1";
                tableBoardOption = tableBoardOption + 1;

                // othertonghoto is kept because the height estimate measures the same text.
                othertonghoto = get_gajungtongsin(hakgi, weekt, Conny);

                hmd_list.Add("レgヲ" + othertonghoto);
            }
            else
            {
                check1_str = check1_str + "0";
            }

            int sgstr_max_count = 0;
            if (jugantable_suh)
            {
                string sunam = "";
                List<string> temp75 = new List<string>();
                // The count is set from suh_nae and then replaced by the out value of get_suhnae2,
                // which also receives the width 800.
                temp75 = nn.suh_nae(weekt, dbpath);
                sgstr_max_count = temp75.Count;
                int wmax_sgm1 = 800;

                sunam = get_suhnae2(temp75, wmax_sgm1, out sgstr_max_count);

                // Only a non-empty result turns the block on. Otherwise "0" is recorded, as if the
                // flag were off.
                if (sunam != "")
                {
                    check1_str = check1_str + "1";
                    tableBoardOption = tableBoardOption + 1;
                    hmd_list.Add("レpヲ" + sunam);
                }
                else
                {
                    check1_str = check1_str + "0";
                }
            }
            else
            {
                check1_str = check1_str + "0";
            }

            string strlast_mogryuk = "";

            if (shangsinae == true)
            {
                check1_str = check1_str + "1";
                tableBoardOption = tableBoardOption + 1;
                // set_sisu_table_hml adds its own entries to hmd_list. Its return value becomes
                // part of the image name below.
                strlast_mogryuk = set_sisu_table_hml(hmd_list, syear, autofont, hakgi, nn,
                    weekt, dbpath, Conny);
            }
            else
            {
                check1_str = check1_str + "0";
            }

            // The cursor is reset here, before the document is generated.
            Cursor.Current = Cursors.Default;
            naeyoungdata.Add(naeyoung_list);
            naeyoung2data.Add(printset_font);
            hmddata.Add(hmd_list);
            table_rowcount.Add(0);
            // table_rowskip carries the number of side tables that are turned on and have content.
            table_rowskip.Add(tableBoardOption);
            List<string> jundukeup = new List<string>();
            jundukeup.Add("9");
            naeyoungdata_Many.Add(naeyoung_many);


            string filename2 = filename.Replace(" ", "");
            filename2 = fix_hwpfilename(filename2);
            string machine = "weektable3ta";

            // The two measuring fonts cross the settings: the first uses font name f_a1s with size
            // f_b2, and the second uses f_b2s with size f_a1.
            System.Drawing.Font f_873456 = new System.Drawing.Font(f_a1s, f_b2);
            System.Drawing.Font f_987654 = new System.Drawing.Font(f_b2s, f_a1);

            // The cast is applied before the multiplication, so a size of 8.5 gives 800.
            int getpx_table1 = (int)f_b2 * 100;
            int getpx_table7 = (int)f_a1 * 100;

            // The side-table height is the sum over the enabled characters of check1_str. For
            // example, "011001" adds 1466, plus the measured junbimul height, plus 3200.
            int table_max_height1 = 0;
            if (check1_str[1].ToString() == "1")
            {
                table_max_height1 = table_max_height1 + 1466;
            }
            if (check1_str[2].ToString() == "1")
            {
                int h1a1 = getpx_table1;
                List<string> tempboxline = new List<string>();

                tempboxline = m7;
                // The junbimul texts are measured with the first font at width 109. The line count
                // then goes to get_line_anurri_height together with the per-line height.
                int getcellwidth111 = get_boxlines_array(tempboxline, 109, f_873456);
                int h1a3 = get_line_anurri_height(getcellwidth111, 2082, h1a1, h1a1);
                table_max_height1 = table_max_height1 + h1a3;
            }

            if (check1_str[3].ToString() == "1")
            {
                int h1a = getpx_table7;
                string tempboxline = "";

                tempboxline = othertonghoto;
                int getcellwidth111 = get_boxlines(tempboxline, 619, f_987654);
                int h1a2 = get_line_anurri_height(getcellwidth111, 2176, h1a - 650, h1a + 160);
                table_max_height1 = table_max_height1 + h1a2;
            }
            if (check1_str[4].ToString() == "1")
            {
                // The suh block is sized from the count returned by get_suhnae2.
                int h1a1 = get_line_anurri_height(sgstr_max_count, 1466, getpx_table1 + 60, getpx_table1 + 160);
                table_max_height1 = table_max_height1 + h1a1;
            }

            if (check1_str[5].ToString() == "1")
            {
                table_max_height1 = table_max_height1 + 3200;
            }


            // get_table_max_height receives 8753 and the side-table sum, and 2000 is added to its
            // result.
            int table_max_height = get_table_max_height(8753, table_max_height1, false);
            table_max_height = table_max_height + 2000;
            f_873456.Dispose();
            string readdbfilename = syear;

            // Grades 2, 4 and 6 use the image of grades 1, 3 and 5. For example, syear "4" with an
            // empty strlast_mogryuk gives the image name "s3".
            if (syear == "2")
            {
                readdbfilename = "1";
            }
            else if (syear == "4")
            {
                readdbfilename = "3";
            }
            else if (syear == "6")
            {
                readdbfilename = "5";
            }

            string weektable_wmogrimoge_imgname = "s" + readdbfilename + strlast_mogryuk;

            // The maker receives the single table's lists, check1_str, ii_ii, the font pairs, the
            // height and the image name. It is called with the name machine and the cleaned file
            // name filename2.
            hml_maker_weektable3ta(machine, naeyoungdata, null, null, null, naeyoung2data, hmddata, filename2, table_rowcount, true
               , false, true, "010", 0, "11111111",
                                 9, table_rowskip,
                                 ""
                                 , naeyoungdata_Many, null, change_font_value, true, null,
                                 1084, table_max_height, null, false, 1,
                                 "", "", "", "",
                                 "", "", null, jundukeup, check1_str, ii_ii,
                                 inkpaper
                                 , weektable_wmogrimoge_imgname,
                                 f_c3, a_b2, f_c3s);
            // The returned name is the one after space removal and fix_hwpfilename.
            return filename2;
        }
    }
}
