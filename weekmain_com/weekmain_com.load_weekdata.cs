/*
 * Fills a 60-cell weekly timetable for the week in CurrentWeekNumber, drawn twice through
 * WeekTables and WeekTables2, and records per-cell data in parallel lists such as arrsub, arrilsu,
 * arranow and arrsubsun. The loading entry points open or receive three OleDb connections (ConStr,
 * ConStr2, ConStr3), and each of them calls the four-argument load_weekdata_123456. That method
 * reads the week's rows from year_table, pads the lists to 60 cells, then styles each cell by its
 * ailsu code using the subject tables, binn and huhangsa. Cells form six blocks of ten;
 * get_max_pgysi_idx and is_sup_toyuil read this layout afterwards to size the view. The semester
 * boundary st2 and the cutoff summer_bang_last_anow are fetched lazily and cached on the control.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using System;
using System.Drawing;
using weektable_com;
using dravalio.schoolmaster.inicls;

namespace weekmain_com
{
    //주번표
    public sealed partial class weekmain_com : UserControl
    {
        //시간표 설정 폼 초기화
        private void load_weekprintfom_ini()
        {
            // weekset and timeset are each stored as one ini string joined by the 'ロ' character
            // and split here into arrays.
            weekprint_set = IniControl.getIni(".\\weektable.ini", "weektable", "weekset").Split('ロ');
            weekprint_set_time = IniControl.getIni(".\\weektable.ini", "weektable", "timeset").Split('ロ');
            // label19 and label15 both show the first weekset element.
            label19.Text = label15.Text = weekprint_set[0];
            // int.Parse throws if toyoil is missing or not numeric; only the value 6 ticks
            // checkBox_toyuil, and any other number clears it.
            toyoilis = int.Parse(IniControl.getIni(".\\weektable.ini", "weektable", "toyoil"));
            if (toyoilis == 6)
            {
                this.checkBox_toyuil.Checked = true;
            }
            else
            {
                this.checkBox_toyuil.Checked = false;
            }
            // Called only after the checkbox state has been set from the ini value;
            // load_guljae_info follows it.
            this.set_toyoil_visual();
            this.load_guljae_info();
        }

        //버튼 이미지 설정
        private void set_image()
        {
            // Image.FromFile keeps the files open; a missing image leaves the buttons without one.
            try
            {
            // button1 and button3 share one Image instance, as do the three menu items on the next
            // line; if the first file cannot be loaded, the second assignment is skipped as well.
            button3.Image = button1.Image = Image.FromFile(".\\imag\\hwp00");
            기준안평가지ToolStripMenuItem.Image = 평가지ToolStripMenuItem.Image = 기준안ToolStripMenuItem.Image = Image.FromFile(".\\imag\\hwp0");
            }
            catch { }
        }

        //시간표 데이터 로드 (기준안,평가지 작성원본)
        private void load_weekdata()
        {
            // All three connections are opened up front because load_weekdata_123456 uses them
            // together: Conn for the subject tables and 행, Conn2 for time_table, year_table and
            // binn, and Conn3 for basesmmd, sm_md and huhangsa.
            OleDbConnection Conn2 = new OleDbConnection(ConStr2);  //자료구조테이블
            Conn2.Open();
            OleDbConnection Conn3 = new OleDbConnection(ConStr3);
            Conn3.Open();
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            // set_hakja_psisu runs only while hakja_a is still empty, so later loads skip it once
            // hakja_a holds a value.
            if (this.hakja_a == "")
            {
                this.set_hakja_psisu(ayear, Conn2);
            }
            // st2 is cached: the first load reads it from the time_table row whose u1 is '2', and
            // later loads reuse it. It is the ano value that separates the two semesters in
            // load_weekdata_123456.
            if (this.st2 == "")
            {
                OleDbCommand cmd2 = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conn2);
                OleDbDataReader rd2 = cmd2.ExecuteReader();
                rd2.Read();
                this.st2 = rd2[0].ToString();
            }
            // The grid is built first; set_sisupo and load_junbimul_gajungtongsin then run on
            // Conn2 for the same CurrentWeekNumber.
            this.load_weekdata_123456(Conn, Conn2, Conn3); //주번 테이블 변경

            //학년 정보 대입
            this.set_sisupo(this.CurrentWeekNumber.ToString(), Conn2);

            //준비물 담임통신란 추가
            this.load_junbimul_gajungtongsin(Conn2);

            // The steps after this point run once the connections are closed, so they cannot use
            // Conn, Conn2 or Conn3.
            Conn.Close();
            Conn2.Close();
            Conn3.Close();

            this.start_web_load_thread();
            this.load_thisweek_junbimul();
            clicktextbox = null;
            this.load_suhnae();
        }

        /// <summary>
        /// Variant for callers that already hold open connections. Conny takes the Conn2 role
        /// (time_table, year_table, binn) and Conn the subject-database role. Only Conn3 is opened
        /// and closed here; the caller keeps the other two, and they stay open afterwards. Unlike
        /// the parameterless version, it skips set_hakja_psisu and load_suhnae, and it starts the
        /// web thread after load_thisweek_junbimul rather than before.
        /// </summary>
        private void load_weekdata(OleDbConnection Conny, OleDbConnection Conn)
        {
            OleDbConnection Conn3 = new OleDbConnection(ConStr3);
            Conn3.Open();

            // Same lazy st2 lookup as in the parameterless version, run on the caller's Conny.
            if (this.st2 == "")
            {
                OleDbCommand cmd2 = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
                OleDbDataReader rd2 = cmd2.ExecuteReader();
                rd2.Read();
                this.st2 = rd2[0].ToString();
            }
            this.load_weekdata_123456(Conn, Conny, Conn3);
            
            

            // Conn3 is closed before set_sisupo and load_junbimul_gajungtongsin, which only
            // receive Conny.
            Conn3.Close();
            this.set_sisupo(this.CurrentWeekNumber.ToString(), Conny);
            this.load_junbimul_gajungtongsin(Conny);
            this.load_thisweek_junbimul();
            this.start_web_load_thread();
            clicktextbox = null;
        }

        /// <summary>
        /// Rebuilds only the grid, opening and closing its own three connections. It leaves out the
        /// sisupo, junbimul, web-thread and suhnae steps that load_weekdata adds around the same
        /// call.
        /// </summary>
        private void load_weekdata_123456()
        {
            OleDbConnection Conn2 = new OleDbConnection(ConStr2);  //자료구조테이블
            Conn2.Open();
            OleDbConnection Conn3 = new OleDbConnection(ConStr3);
            Conn3.Open();
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            this.load_weekdata_123456(Conn, Conn2, Conn3);
            Conn.Close();
            Conn2.Close();
            Conn3.Close();
        }

        //시간표 데이터 로드 (기준안,평가지 이외의 화면에서 주 이동하기에 위한 부분 <- 하나의 컨 트롤로 2개를 사용함)
        private void load_weekdata_123456(OleDbConnection Conn, OleDbConnection Conn2, OleDbConnection Conn3)
        {
            // These lists are rebuilt from scratch on every load. arrsub, arrsub_y, arranow,
            // arrilsu and arrmd get one entry per year_table row plus padding, and later steps
            // address them by cell index, so they must stay aligned with the 60 grid cells.
            this.arrsub.Clear();
            this.arrsub_y.Clear();
            this.arranow.Clear();
            this.arrilsu.Clear();
            this.arrmd.Clear();
            this.arrsubsun.Clear();
            this.asjun.Clear();
            this.arr_naeyoung.Clear();
            this.ThemeIndexes.Clear();
            this.arr_gojung.Clear();
            // fix_yunchasi runs on the subject connection before any cell is built; the cell loop
            // later reads yunchasi_fix and yynn.
            this.fix_yunchasi(Conn);
            // Resets text and colours of every cell in both tables so that nothing from the
            // previously shown week remains in cells the new week leaves empty; 60 matches six
            // blocks of ten cells.
            for (int i = 0; i < 60; i++)
            {
                this.WeekTables[i].Label_1_text = "";
                this.WeekTables[i].Label_1_backcolor = System.Drawing.Color.LightGray;
                this.WeekTables[i].Label_1_setcolor = System.Drawing.Color.LightGray;
                this.WeekTables[i].Label_1_ForeColor = System.Drawing.Color.Black;
                this.WeekTables[i].Label_2_Text = "";
                this.WeekTables[i].Label_2_BackColor = System.Drawing.Color.White;
                this.WeekTables[i].Label_2_ForeColor = Color.Black;
                this.WeekTables[i].Label_2_setcolor = System.Drawing.Color.Black;
                this.WeekTables[i].Label_3_text = "";
                this.WeekTables[i].Label_3_backColor = System.Drawing.Color.WhiteSmoke;
                this.WeekTables[i].Label_3_ForeColor = System.Drawing.Color.Black;
                this.WeekTables2[i].Label1_text = "";
                this.WeekTables2[i].Label1_Backcolor = System.Drawing.Color.LightGray;
                this.WeekTables2[i].Label1_setcolor = System.Drawing.Color.LightGray;
                this.WeekTables2[i].Label1_Forecolor = System.Drawing.Color.Black;
                this.WeekTables2[i].Textbox1_text = "";
                this.WeekTables2[i].Textbox1_Backcolor = System.Drawing.Color.White;
                this.WeekTables2[i].Textbox1_Forecolor = System.Drawing.Color.Black;
                this.WeekTables2[i].Text2_setcolor = System.Drawing.Color.Black;
                this.WeekTables2[i].Label2_text = "";
                this.WeekTables2[i].Label2_Backcolor = System.Drawing.Color.WhiteSmoke;
                this.WeekTables2[i].Label2_Forecolor = System.Drawing.Color.Black;
                this.WeekTables2[i].Label3_text = "";
                this.WeekTables2[i].Label3_Backcolor = System.Drawing.Color.WhiteSmoke;
                this.WeekTables2[i].Label3_Forecolor = System.Drawing.Color.Black;
            }
            // When checkBox9 is ticked, the sp_t column is appended in brackets to the content
            // text of code 1, 5 and 4 cells.
            bool is_hyunsup = false;
            if (this.checkBox9.Checked == true)
            {
                is_hyunsup = true;
            }
            string month_sql = "";

            // Repeats the lazy st2 fetch so that this method also works when it is reached through
            // the no-argument wrapper.
            if (this.st2 == "")
            {
                OleDbCommand cmd_st2 = new OleDbCommand("Select st2 From time_table Where u1 = '2'", (Conn2));
                OleDbDataReader rd_st2 = cmd_st2.ExecuteReader();
                rd_st2.Read();
                this.st2 = rd_st2[0].ToString();
                rd_st2.Close();
            }

            // summer_bang_last_anow is read once, from the year_table row whose ano is one below
            // st2, and then cached; only the first matching row is used. Example: st2 "100" reads
            // the anow of ano 99. int.Parse throws if st2 is not numeric.
            if (this.summer_bang_last_anow == 0 && this.st2 != "")
            {
                int ho = int.Parse(this.st2) - 1;
                OleDbCommand c2kk = new OleDbCommand("Select anow From year_table Where ano = " + ho.ToString(), (Conn2));
                OleDbDataReader r2kk = c2kk.ExecuteReader();
                while (r2kk.Read())
                {
                    this.summer_bang_last_anow = int.Parse(r2kk[0].ToString());
                    break;
                }
                r2kk.Close();
            }

            // Limits the week's rows to one semester. With comboBox2 on "1학기" only rows with ano
            // below st2 are read; otherwise only rows from st2 upward. Example: st2 "100" gives "
            // and ano < 100" or " and ano >= 100". st2 is spliced in as a number, so it must hold
            // digits.
            if (this.comboBox2.Text == "1학기")
            {
                month_sql = " and ano < " + this.st2;
            }
            else
            {
                month_sql = " and ano >= " + this.st2;
            }

            // startyouil is the cell index where the first year_table row lands, and yu_first is
            // the matching block number; both default to 0, the first block.
            this.startyouil = 0;

            this.yu_first = 0;
            // When comboBox1 is at index 0, the rows can start in a later block. The base schedule
            // id (abase "1", or "4" for the second semester) gives a basemd value. sm_md maps that
            // value to ay, and ay picks block 1 to 5. Any other ay value leaves the start at 0.
            if (this.comboBox1.SelectedIndex == 0)
            {
                //유치원모드일 경우
                string basesmmdonum = "1";
                string basesmmdonum2 = "4";
                if (this.comboBox2.Text == "2학기")
                {
                    basesmmdonum = basesmmdonum2;
                }
                //기본시간표 담임자, 날짜정보 파악
                OleDbCommand cmd_search7 = new OleDbCommand("Select basemd From basesmmd Where abase = '" + basesmmdonum + "' ", (Conn3));
                OleDbDataReader rd_search = cmd_search7.ExecuteReader();
                rd_search.Read();
                string selectname2 = rd_search[0].ToString();
                rd_search.Close();
                // selectname2 is reused: it first holds basemd and is then overwritten with the ay
                // value looked up for it.
                OleDbCommand cmd_search7_2 = new OleDbCommand("Select ay From sm_md Where amd = ? ", (Conn3));
                cmd_search7_2.Parameters.AddWithValue("?", selectname2);
                OleDbDataReader rd_search7_2 = cmd_search7_2.ExecuteReader();
                rd_search7_2.Read();
                selectname2 = rd_search7_2[0].ToString();
                rd_search7_2.Close();

                if (selectname2 == "화")
                {
                    this.startyouil = 10;
                    this.yu_first = 1;
                }
                else if (selectname2 == "수")
                {
                    this.startyouil = 20;
                    this.yu_first = 2;
                }
                else if (selectname2 == "목")
                {
                    this.startyouil = 30;
                    this.yu_first = 3;
                }
                else if (selectname2 == "금")
                {
                    this.startyouil = 40;
                    this.yu_first = 4;
                }
                else if (selectname2 == "토")
                {
                    this.startyouil = 50;
                    this.yu_first = 5;
                }
                // Cells before startyouil get placeholder entries: code "8", empty strings and -1,
                // so they render as blank code 8 cells. Example: ay "수" gives startyouil 20, so
                // cells 0 to 19 are placeholders and the first row fills cell 20.
                for (int i = 0; i < this.startyouil; i++)
                {
                    this.arrilsu.Add("8");
                    this.arrsub.Add("");
                    this.arrsub_y.Add("");
                    this.arranow.Add("");
                    this.arrmd.Add("");
                    this.arr_gojung.Add("");
                    this.arrsubsun.Add(-1);
                    this.arr_naeyoung.Add("");
                }
            }

            string sqlstr, sqlstr2;
            sqlstr = "";
            sqlstr2 = "";

            int sj_count = this.startyouil;
            // Rows for the current week in ano order, one per grid cell starting at startyouil;
            // the columns asubj, anow, ailsu and adate go to arrsub, arranow, arrilsu and arrmd.
            OleDbCommand cmd_search = new OleDbCommand("Select asubj, anow, ailsu, adate From year_table Where aweekt = '" + this.CurrentWeekNumber.ToString() + "' " + month_sql + "" + " order by ano ", (Conn2));
            OleDbDataReader rd_search2 = cmd_search.ExecuteReader();
            while (rd_search2.Read())
            {
                sqlstr = sqlstr2 = rd_search2[0].ToString();
                // Rows with ailsu "8" keep their position but lose the subject code, so their name
                // labels stay empty.
                if (rd_search2[2].ToString() == "8")
                {
                    sqlstr = sqlstr2 = "";
                }
                // Both name labels are set from the code before the substitution below, so the
                // displayed name keeps the specific subject.
                this.WeekTables[sj_count].Label_1_text = this.SubjectFullName(sqlstr);
                this.WeekTables2[sj_count].Label1_text = this.SubjectShortName(sqlstr);

                // For code 1 and 5 rows, five activity codes are folded into "창" in arrsub. That
                // value chooses the subject table queried later and the label builders used, while
                // arrsub_y keeps the unfolded code for the colour check.
                if (rd_search2[2].ToString() == "1" || rd_search2[2].ToString() == "5") //특기적성/ 특기적성 안내시 
                {
                    if (sqlstr == "자" || sqlstr == "동" || sqlstr == "봉" || sqlstr == "진" || sqlstr == "안")
                    {
                        sqlstr = "창";
                    }
                }

                this.arrsub.Add(sqlstr);
                this.arrsub_y.Add(sqlstr2);
                this.arranow.Add(rd_search2[1].ToString());
                this.arrilsu.Add(rd_search2[2].ToString());
                this.arrmd.Add(rd_search2[3].ToString());

                sj_count++;
            }
            rd_search2.Close();
            // set_yuil runs after the row lists are filled and before the padding.
            this.set_yuil();

            // Pads the lists to 60 entries with blank code 8 cells; a week that already has 60 or
            // more rows adds nothing.
            for (int i = this.arrsub.Count; i < 60; i++)
            {
                this.arrilsu.Add("8");
                this.arrsub.Add("");
                this.arrsub_y.Add("");
                this.arranow.Add("");
                this.arrmd.Add("");
                this.arrsubsun.Add(-1);
                this.arr_naeyoung.Add("");
                this.arr_gojung.Add("");
            }

            // The padding above filled these lists as well; the loop below adds one entry per cell.
            this.arrsubsun.Clear();
            this.arr_naeyoung.Clear();
            this.arr_gojung.Clear();

            // sendki chooses how achievement levels are appended. It is empty when smm.ini
            // viewsungchi is not "1", "1" when it is, and "2" when printhml.ini sungchicode is
            // also "1". The value is passed to get_sungchi_view.
            string sendki = "";

            if (IniControl.getIni(".\\smm.ini", "jugan", "viewsungchi") == "1")
            {
                sendki = "1";
                if (IniControl.getIni(".\\printhml.ini", "set", "sungchicode") == "1")
                {
                    sendki = "2";
                }
            }


            // Renders each cell by its arrilsu code. The branches append one entry each to
            // arrsubsun, asjun, arr_naeyoung and arr_gojung so these lists line up with the cell
            // index. The arrsubsun value marks the branch: sno for lesson cells, 1 for the lesson
            // fallback, 999 for a binn note, 998 for code 4, 997 for 9, 996 for 19, 995 for 6, 994
            // for 8 and 11, and 993 for 3, 7 and any other code.
            for (int i = 0; i < this.arrsub.Count; i++)
            {
                // Codes 1 and 5 with a subject pull one lesson row; with an empty subject, a
                // free-text note from binn is shown instead.
                if (this.arrilsu[i] == "1" || this.arrilsu[i] == "5")
                {
                    //기준안, 특기사항 안내이기에 정보를 가져옴
                    if (this.arrsub[i].ToString().Trim() != "")
                    {
                        try
                        {
                            // The table name comes from conv_tong of the subject code, and the row
                            // is matched on sgno = anow; only the first row in sno order is used.
                            // If there is no row, reading a column throws and the catch below
                            // writes the fallback. Column order: 0 sdan, 1 scs, 2 sct, 3 ssub, 4
                            // sgs, 5 sno, 6 sjun, 7 sgt, 8 stjun, 9 sp_i, 10 sp_t, 11 sp1, 12 sp3.
                            OleDbCommand cmd_search4 = new OleDbCommand("Select sdan, scs, sct, ssub, sgs, sno, sjun, sgt, stjun, sp_i, sp_t, sp1, sp3 From " + conv_tong(this.arrsub[i]) + " Where sgno = ? order by sno", (Conn));
                            cmd_search4.Parameters.AddWithValue("?", this.arranow[i]);
                            OleDbDataReader rd_search3 = cmd_search4.ExecuteReader();
                            rd_search3.Read();

                            string tx = rd_search3[3].ToString();
                            // arr_naeyoung keeps the raw ssub text before any conversion or
                            // decoration.
                            this.arr_naeyoung.Add(tx);
                            // When yunchasi_fix is on, non-empty content is converted by
                            // get_yunchasi_conv using the fixsj_subj form of the code, the sdan
                            // value and yynn.
                            if (this.yunchasi_fix == true && tx != "")
                            {
                                string tong_subj = this.fixsj_subj(this.arrsub[i].ToString().Trim()).Trim();

                                tx = this.get_yunchasi_conv(tong_subj, rd_search3[0].ToString(), tx, yynn);
                            }

                            // Empty content is replaced by a fixed placeholder; the bracketed
                            // sp_t, the code prefix and the achievement text are still added after
                            // it.
                            if (tx == "")
                            {
                                tx = "담임 재량";
                            }

                            if (is_hyunsup == true && rd_search3[10].ToString() != "")
                            {
                                tx = tx + " [" + rd_search3[10].ToString() + "]";
                            }


                            // With checkBox_bsj ticked, these three codes put their own code in
                            // parentheses in front of the text, for example "(슬)" followed by the
                            // content.
                            if (checkBox_bsj.Checked == true)
                            {
                                if (this.arrsub[i] == "바" || this.arrsub[i] == "슬" || this.arrsub[i] == "즐")
                                {
                                    tx = "(" + this.arrsub[i] + ")" + tx;
                                }
                            }

                            if (sendki != "") //성취수준을 적어줄 경우
                            {
                                tx += this.get_sungchi_view(rd_search3[12].ToString(), sendki);
                            }

                            // abc is the sdan text, with stjun placed before it when bigoposi is
                            // "1" or after it when bigoposi is "2"; other bigoposi values leave
                            // sdan alone.
                            string abc = rd_search3[0].ToString();

                            if (rd_search3[8].ToString() != "")
                            {
                                if (bigoposi == "1")
                                {
                                    abc = rd_search3[8].ToString() + " " + abc;
                                }
                                else if (bigoposi == "2")
                                {
                                    abc = abc + " " + rd_search3[8].ToString();
                                }
                            }

                            string aa_txt = "";
                            string aa_txt2 = "";

                            // With checkBox5, table 1 gets "abc(scs/sct)" on its own line and
                            // table 2 gets abc followed by a space. Otherwise only stjun is shown,
                            // and only when it is non-empty and bigoposi is not "0". Example: sdan
                            // "3", scs "2", sct "4" and no stjun give "3(2/4)\r\n" and "3 ".
                            if (this.checkBox5.Checked == true)
                            {
                                aa_txt = abc + "(" + rd_search3[1].ToString() + "/" + rd_search3[2].ToString() + ")\r\n";
                                aa_txt2 = abc + " ";
                            }
                            else if (rd_search3[8].ToString() != "" && bigoposi != "0")
                            {
                                aa_txt = aa_txt2 = rd_search3[8].ToString() + " ";
                            }

                            // Both tables join the header, WeekSymbol and the content; the header
                            // may be empty, leaving only the symbol and the text.
                            this.WeekTables[i].Label_2_Text = aa_txt + WeekSymbol + tx;
                            this.WeekTables2[i].Textbox1_text = aa_txt2 + WeekSymbol + tx;

                            // Label3 of table 2 always shows scs/sct, whether or not checkBox5 is
                            // ticked.
                            this.WeekTables2[i].Label3_text = rd_search3[1].ToString() + "/" + rd_search3[2].ToString();

                            // Ordinary codes get page labels from sgs and sgt; "창" cells,
                            // including those folded above, use the Chyy label builders with the
                            // same two columns.
                            if (this.arrsub[i] != "창")
                            {
                                this.WeekTables[i].Label_3_text = this.PageLabel(rd_search3[4].ToString().Trim(), rd_search3[7].ToString().Trim());
                                this.WeekTables2[i].Label2_text = this.PageLabelPlain(rd_search3[4].ToString().Trim(), rd_search3[7].ToString().Trim());
                            }
                            else
                            {
                                this.WeekTables[i].Label_3_text = this.ChyyLabelWithPage(rd_search3[4].ToString(), rd_search3[7].ToString());
                                this.WeekTables2[i].Label2_text = this.ChyyLabel(rd_search3[4].ToString(), rd_search3[7].ToString());
                            }
                            // GetInt32 reads sno as a 32-bit integer; any other column type throws
                            // into the catch below.
                            this.arrsubsun.Add(rd_search3.GetInt32(5));
                            this.asjun.Add(rd_search3[6].ToString());
                            // arr_gojung takes sp_i when it is present, otherwise sp1.
                            if (rd_search3[9].ToString() == "")
                            {
                                this.arr_gojung.Add(rd_search3[11].ToString());
                            }
                            else
                            {
                                this.arr_gojung.Add(rd_search3[9].ToString());
                            }
                            // For these four codes, when ayear is "1" or "2", the name labels set
                            // from SubjectFullName and SubjectShortName are replaced by ch_tong1
                            // and ch_tong2 built from sgs.
                            if (this.arrsub[i] == "바" || this.arrsub[i] == "슬" || this.arrsub[i] == "즐" || this.arrsub[i] == "통")
                            {
                                if (ayear == "1" || ayear == "2")
                                {
                                    this.WeekTables[i].Label_1_text = this.ch_tong1(rd_search3[4].ToString(), this.arrsub[i]);
                                    this.WeekTables2[i].Label1_text = this.ch_tong2(rd_search3[4].ToString(), this.arrsub[i]);
                                }
                            }

                            // The highlight applies when the unfolded code in arrsub_y is in
                            // jundam_color_nn, and its final colour is RGB 255,255,128. The theme
                            // check after it runs later, so Gold or PaleGreen takes precedence.
                            if (checkBox_jundam_color.Checked == true)
                            {
                                if (this.jundam_color_nn.Contains(this.arrsub_y[i]) == true)
                                {
                                    this.WeekTables[i].Label_2_BackColor = this.WeekTables2[i].Textbox1_Backcolor = Color.Yellow;
                                    this.WeekTables[i].Label_2_BackColor = this.WeekTables2[i].Textbox1_Backcolor = Color.FromArgb(255, 255, 128);
                                }
                            }
                            try
                            {
                                // A non-empty sp_i turns the cell Gold and records its index in
                                // ThemeIndexes; otherwise an sp1 of "g" turns it PaleGreen.
                                if (rd_search3[9].ToString() != "")
                                {
                                    this.WeekTables[i].Label_2_BackColor = WeekTables2[i].Textbox1_Backcolor = Color.Gold;
                                    this.ThemeIndexes.Add(i);
                                }
                                else if (rd_search3[11].ToString() == "g")
                                {
                                    this.WeekTables[i].Label_2_BackColor = WeekTables2[i].Textbox1_Backcolor = Color.PaleGreen;
                                }
                            }
                            catch
                            {
                            }
                            rd_search3.Close();
                        }
                        catch
                        {
                            // Fallback when the lesson row is missing or a column read throws:
                            // fixed text in both tables, 1 in arrsubsun and empty entries in the
                            // other lists.
                            this.WeekTables[i].Label_2_Text = "담임재량\r\n보충·심화학습";
                            this.WeekTables2[i].Textbox1_text = "담임재량 - 보충·심화학습";
                            this.arrsubsun.Add(1);
                            this.asjun.Add("");
                            this.arr_naeyoung.Add("");
                            this.arr_gojung.Add("");
                        }
                    }
                    else
                    {
                        // The note is matched on the week number and the cell index i, so it
                        // belongs to that exact grid position; a missing row gives empty text.
                        OleDbCommand cmd_search5 = new OleDbCommand("Select nae From binn Where weekt = '" + this.CurrentWeekNumber.ToString() + "' and tagn = '" + i.ToString() + "' ", (Conn2));
                        OleDbDataReader rd_search4 = cmd_search5.ExecuteReader();
                        string convert23 = rd_search4.Read() ? rd_search4[0].ToString() : "";

                        this.WeekTables[i].Label_2_Text = convert23;
                        // Table 2 shows the note on a single line, with CRLF pairs turned into
                        // spaces.
                        convert23 = convert23.Replace("\r\n", " ");
                        this.WeekTables2[i].Textbox1_text = convert23;
                        this.arrsubsun.Add(999);
                        this.asjun.Add("");
                        this.arr_naeyoung.Add("");
                        this.arr_gojung.Add("");
                        rd_search4.Close();
                    }
                    // Code 5 cells get a PaleGoldenrod name label in both tables, on top of
                    // whatever the branch above set.
                    if (this.arrilsu[i] == "5")
                    {
                        this.WeekTables2[i].Label1_Backcolor = this.WeekTables2[i].Label1_setcolor = Color.PaleGoldenrod;
                        this.WeekTables[i].Label_1_backcolor = this.WeekTables[i].Label_1_setcolor = Color.PaleGoldenrod;
                    }
                }
                else if (this.arrilsu[i] == "4")
                {
                    //특기 적성시간 경우
                    string tx = "";
                    // tx collects sjun for asjun; it stays empty when the subject is empty or the
                    // lookup throws.
                    if (this.arrsub[i].ToString() != "")
                    {
                        try
                        {
                            // Code 4 rows come from table 행, matched on sgno = anow. Columns: 0
                            // sub, 1 nae, 2 subj, 3 sp_t, 4 sdan, 5 sjun, 6 allnae, 7 sgs, 8 sgt,
                            // 9 scs, 10 sct.
                            OleDbCommand cmd_search4 = new OleDbCommand("Select sub, nae, subj, sp_t, sdan, sjun, allnae, sgs, sgt, scs, sct From 행 Where sgno = ? ", (Conn));
                            cmd_search4.Parameters.AddWithValue("?", this.arranow[i]);
                            OleDbDataReader rd_search3 = cmd_search4.ExecuteReader();
                            rd_search3.Read();

                            // bunan is sdan, or sub prefixed with ◈ when sdan is empty.
                            string bunan = rd_search3[4].ToString();
                            if (bunan == "")
                            {
                                bunan = "◈" + rd_search3[0].ToString();
                            }

                            // tx2 starts as nae and is converted and suffixed with sp_t and
                            // achievement text, the same way as for code 1 and 5 cells.
                            string tx2 = rd_search3[1].ToString();

                            if (this.yunchasi_fix == true && tx2 != "")
                            {
                                string tong_subj = this.fixsj_subj(this.arrsub[i].ToString().Trim()).Trim();

                                tx2 = this.get_yunchasi_conv(tong_subj, bunan, tx2, yynn);
                            }

                            if (is_hyunsup == true && rd_search3[3].ToString() != "")
                            {
                                tx2 = tx2 + " [" + rd_search3[3].ToString() + "]";
                            }

                            if (sendki != "") //성취수준을 적어줄 경우
                            {
                                tx2 += this.get_sungchi_view(rd_search3[6].ToString(), sendki);
                            }

                            // The checkBox5 block below sets both texts again in every case, so
                            // its rules decide the final text.
                            if (tx2 != "")
                            {
                                this.WeekTables[i].Label_2_Text = bunan + "\r\n" + WeekSymbol + tx2;
                                this.WeekTables2[i].Textbox1_text = bunan + " " + WeekSymbol + tx2;
                            }
                            else
                            {
                                this.WeekTables[i].Label_2_Text = bunan;
                                this.WeekTables2[i].Textbox1_text = bunan;
                            }

                            string aa_txt = "";
                            string aa_txt2 = "";

                            // Example with checkBox5: bunan "2", scs "1", sct "3" and content c
                            // give "2(1/3)\r\n" + WeekSymbol + c in table 1 and "2 " + WeekSymbol
                            // + c in table 2. Without checkBox5, non-empty content drops bunan and
                            // shows only the symbol and content.
                            if (this.checkBox5.Checked == true)
                            {
                                aa_txt = bunan + "(" + rd_search3[9].ToString() + "/" + rd_search3[10].ToString() + ")\r\n";
                                aa_txt2 = bunan + " ";

                                if (tx2 != "")
                                {
                                    this.WeekTables[i].Label_2_Text = aa_txt + WeekSymbol + tx2;
                                    this.WeekTables2[i].Textbox1_text = aa_txt2 + WeekSymbol + tx2;
                                }
                                else
                                {
                                    this.WeekTables[i].Label_2_Text = aa_txt;
                                    this.WeekTables2[i].Textbox1_text = aa_txt2;
                                }
                            }
                            else if (tx2 != "")
                            {
                                this.WeekTables[i].Label_2_Text = WeekSymbol + tx2;
                                this.WeekTables2[i].Textbox1_text = WeekSymbol + tx2;
                            }
                            else
                            {
                                this.WeekTables[i].Label_2_Text = bunan;
                                this.WeekTables2[i].Textbox1_text = bunan;
                            }

                            this.WeekTables2[i].Label3_text = rd_search3[9].ToString() + "/" + rd_search3[10].ToString();

                            // When is_changche is false, the page labels come from sgs and sgt.
                            // Otherwise the Chyy label is built from subj and sgt, or
                            // ActivityName(subj) alone when sgt is empty.
                            if (this.is_changche(this.arrsub[i]) == false)
                            {
                                this.WeekTables[i].Label_3_text = this.PageLabel(rd_search3[7].ToString(), rd_search3[8].ToString());
                                this.WeekTables2[i].Label2_text = this.PageLabelPlain(rd_search3[7].ToString(), rd_search3[8].ToString());
                            }
                            else if (rd_search3[8].ToString() != "")
                            {
                                this.WeekTables[i].Label_3_text = this.ChyyLabelWithPage(rd_search3[2].ToString(), rd_search3[8].ToString());
                                this.WeekTables2[i].Label2_text = this.ChyyLabel(rd_search3[2].ToString(), rd_search3[8].ToString());
                            }
                            else
                            {
                                this.WeekTables[i].Label_3_text = this.WeekTables2[i].Label2_text = this.ActivityName(rd_search3[2].ToString());
                            }

                            // sjun is taken last, so a throw earlier in the block leaves tx empty.
                            tx = rd_search3[5].ToString();

                            rd_search3.Close();
                        }
                        catch
                        {
                            this.WeekTables[i].Label_2_Text = "담임재량\r\n보충·심화학습";
                            this.WeekTables2[i].Textbox1_text = "담임재량 - 보충·심화학습";
                        }
                    }
                    // Code 4 cells always get LightBlue labels and push 998, even when the subject
                    // is empty or the lookup threw.
                    this.WeekTables2[i].Label1_Backcolor = this.WeekTables2[i].Label1_setcolor = Color.LightBlue;
                    this.WeekTables[i].Label_1_backcolor = this.WeekTables[i].Label_1_setcolor = Color.LightBlue;
                    this.arrsubsun.Add(998);
                    this.asjun.Add(tx);
                    this.arr_naeyoung.Add("");
                    this.arr_gojung.Add("");
                }
                else if (this.arrilsu[i] == "9")
                {
                    //방학
                    try
                    {
                        // Rows whose anow is at or below the cached summer_bang_last_anow get the
                        // first label, and later ones the second. Example with cutoff 40: anow 35
                        // takes the first and 41 the second. A non-numeric anow falls back to the
                        // generic label in the catch.
                        if (int.Parse(this.arranow[i]) <= this.summer_bang_last_anow)
                        {
                            this.WeekTables[i].Label_2_Text = this.WeekTables2[i].Textbox1_text = "●여름 방학";
                        }
                        else
                        {
                            this.WeekTables[i].Label_2_Text = this.WeekTables2[i].Textbox1_text = "●겨울 방학";
                        }
                    }
                    catch
                    {
                        this.WeekTables[i].Label_2_Text = this.WeekTables2[i].Textbox1_text = "●방학";
                    }
                    this.WeekTables[i].Label_1_text = this.WeekTables2[i].Label1_text = "";
                    this.WeekTables2[i].Label1_Backcolor = this.WeekTables2[i].Label1_setcolor = Color.Gainsboro;
                    this.WeekTables[i].Label_1_backcolor = this.WeekTables[i].Label_1_setcolor = Color.Gainsboro;
                    // The chained assignment gives every listed part of the cell in both tables
                    // the same Gainsboro colour.
                    this.WeekTables[i].Label_2_BackColor = WeekTables2[i].Textbox1_Backcolor = WeekTables2[i].Label2_Backcolor = WeekTables2[i].Label3_Backcolor = WeekTables2[i].Label1_Backcolor = WeekTables2[i].Label1_setcolor = WeekTables2[i].Label2_Backcolor = WeekTables2[i].Label3_Backcolor = Color.Gainsboro;
                    this.WeekTables[i].Label_3_backColor = this.WeekTables2[i].Label2_Backcolor = Color.Gainsboro;
                    this.arrsubsun.Add(997);
                    this.asjun.Add("");
                    this.arr_naeyoung.Add("");
                    this.arr_gojung.Add("");
                }
                else if (this.arrilsu[i] == "19")
                {
                    //학년말 방학
                    this.WeekTables[i].Label_2_Text = this.WeekTables2[i].Textbox1_text = "●학년말 방학";
                    // Code 19 has a fixed label and the same Gainsboro styling as code 9, but
                    // pushes 996.
                    this.WeekTables[i].Label_1_text = this.WeekTables2[i].Label1_text = "";
                    this.WeekTables2[i].Label1_Backcolor = this.WeekTables2[i].Label1_setcolor = Color.Gainsboro;
                    this.WeekTables[i].Label_1_backcolor = this.WeekTables[i].Label_1_setcolor = Color.Gainsboro;
                    this.WeekTables[i].Label_2_BackColor = WeekTables2[i].Textbox1_Backcolor = WeekTables2[i].Label2_Backcolor = WeekTables2[i].Label3_Backcolor = WeekTables2[i].Label1_Backcolor = WeekTables2[i].Label1_setcolor = WeekTables2[i].Label2_Backcolor = WeekTables2[i].Label3_Backcolor = Color.Gainsboro;
                    this.WeekTables[i].Label_3_backColor = this.WeekTables2[i].Label2_Backcolor = Color.Gainsboro;
                    this.arrsubsun.Add(996);
                    this.asjun.Add("");
                    this.arr_naeyoung.Add("");
                    this.arr_gojung.Add("");
                }
                else if (this.arrilsu[i] == "6")
                {
                    //휴일
                    try
                    {
                        // Code 6 looks up the huhangsa text for this cell's adate, with year_sql
                        // appended to the filter. With no row, the throw comes at the text line,
                        // after the name labels have already turned DodgerBlue and been cleared,
                        // so the rest keeps the reset styling.
                        OleDbCommand cmd_search6 = new OleDbCommand("Select nayoung From huhangsa Where shmd = ?" + year_sql, (Conn3));
                        cmd_search6.Parameters.AddWithValue("?", this.arrmd[i]);
                        OleDbDataReader rd_search6 = cmd_search6.ExecuteReader();
                        rd_search6.Read();
                        this.WeekTables[i].Label_1_backcolor = this.WeekTables2[i].Label1_Backcolor = Color.DodgerBlue;
                        this.WeekTables[i].Label_1_setcolor = this.WeekTables2[i].Label1_setcolor = Color.DodgerBlue;
                        this.WeekTables[i].Label_1_text = "";
                        this.WeekTables2[i].Label1_text = "";
                        this.WeekTables[i].Label_2_Text = this.WeekTables2[i].Textbox1_text = "◈" + rd_search6[0].ToString();
                        this.WeekTables[i].Label_2_ForeColor = this.WeekTables2[i].Textbox1_Forecolor = Color.DarkBlue;
                        this.WeekTables[i].Label_2_setcolor = this.WeekTables2[i].Text2_setcolor = Color.DarkBlue;
                        this.WeekTables[i].Label_2_BackColor = this.WeekTables2[i].Textbox1_Backcolor = Color.DodgerBlue;
                        this.WeekTables[i].Label_3_backColor = this.WeekTables2[i].Label2_Backcolor = this.WeekTables2[i].Label3_Backcolor = Color.DodgerBlue;
                        rd_search6.Close();
                    }
                    catch
                    {
                    }
                    this.arrsubsun.Add(995);
                    this.asjun.Add("");
                    this.arr_naeyoung.Add("");
                    this.arr_gojung.Add("");
                }
                else if (this.arrilsu[i] == "8")
                {
                    // Code 8 cells, including padding and placeholders, are blank and white.
                    this.WeekTables[i].Label_2_Text = this.WeekTables2[i].Textbox1_text = "";
                    this.arrsubsun.Add(994);
                    this.asjun.Add("");
                    this.arr_naeyoung.Add("");
                    this.arr_gojung.Add("");
                    this.WeekTables2[i].Label1_Backcolor = this.WeekTables2[i].Label1_setcolor = Color.White;
                    this.WeekTables[i].Label_1_backcolor = this.WeekTables[i].Label_1_setcolor = Color.White;
                    this.WeekTables[i].Label_2_BackColor = WeekTables2[i].Textbox1_Backcolor = WeekTables2[i].Label2_Backcolor = WeekTables2[i].Label3_Backcolor = WeekTables2[i].Label1_Backcolor = WeekTables2[i].Label1_setcolor = WeekTables2[i].Label2_Backcolor = WeekTables2[i].Label3_Backcolor = Color.White;
                    this.WeekTables[i].Label_3_backColor = this.WeekTables2[i].Label2_Backcolor = Color.White;
                }
                else if (this.arrilsu[i] == "3" || this.arrilsu[i] == "7")
                {
                    try
                    {
                        // Codes 3 and 7 use the same huhangsa lookup with LightSalmon and dark red
                        // ⊙ text. As with code 6, a missing row stops after the label colours are
                        // set.
                        OleDbCommand cmd_search6 = new OleDbCommand("Select nayoung From huhangsa Where shmd = ?" + year_sql, (Conn3));
                        cmd_search6.Parameters.AddWithValue("?", this.arrmd[i]);
                        OleDbDataReader rd_search6 = cmd_search6.ExecuteReader();
                        rd_search6.Read();
                        this.WeekTables[i].Label_1_backcolor = this.WeekTables2[i].Label1_Backcolor = Color.LightSalmon;
                        this.WeekTables[i].Label_1_setcolor = this.WeekTables2[i].Label1_setcolor = Color.LightSalmon;
                        this.WeekTables[i].Label_1_text = this.WeekTables2[i].Label1_text = "";
                        this.WeekTables[i].Label_2_Text = this.WeekTables2[i].Textbox1_text = "⊙" + rd_search6[0].ToString();
                        this.WeekTables[i].Label_2_ForeColor = this.WeekTables2[i].Textbox1_Forecolor = Color.DarkRed;
                        this.WeekTables[i].Label_2_setcolor = this.WeekTables2[i].Text2_setcolor = Color.DarkRed;
                        this.WeekTables[i].Label_2_BackColor = this.WeekTables2[i].Textbox1_Backcolor = Color.LightSalmon;
                        this.WeekTables[i].Label_3_backColor = this.WeekTables2[i].Label2_Backcolor = this.WeekTables2[i].Label3_Backcolor = Color.LightSalmon;
                        rd_search6.Close();
                    }
                    catch
                    {
                    }

                    this.arrsubsun.Add(993);
                    this.asjun.Add("");
                    this.arr_naeyoung.Add("");
                    this.arr_gojung.Add("");
                }
                else if (this.arrilsu[i] == "11")
                {
                    // Code 11 is blank like code 8 but Gray, and shares 994 with it.
                    this.WeekTables[i].Label_2_Text = this.WeekTables2[i].Textbox1_text = "";
                    this.arrsubsun.Add(994);
                    this.asjun.Add("");
                    this.arr_naeyoung.Add("");
                    this.arr_gojung.Add("");
                    this.WeekTables2[i].Label1_Backcolor = this.WeekTables2[i].Label1_setcolor = Color.Gray;
                    this.WeekTables[i].Label_1_backcolor = this.WeekTables[i].Label_1_setcolor = Color.Gray;
                    this.WeekTables[i].Label_2_BackColor = WeekTables2[i].Textbox1_Backcolor = WeekTables2[i].Label2_Backcolor = WeekTables2[i].Label3_Backcolor = WeekTables2[i].Label1_Backcolor = WeekTables2[i].Label1_setcolor = WeekTables2[i].Label2_Backcolor = WeekTables2[i].Label3_Backcolor = Color.Gray;
                    this.WeekTables[i].Label_3_backColor = this.WeekTables2[i].Label2_Backcolor = Color.Gray;
                }
                else
                {
                    //어떠한 특정 경우가 아닐경우임;;
                    try
                    {
                        // Any other code gets the same huhangsa lookup with a Red background and
                        // MistyRose ⊙ text, and pushes 993 like codes 3 and 7.
                        OleDbCommand cmd_search6 = new OleDbCommand("Select nayoung From huhangsa Where shmd = ?" + year_sql, (Conn3));
                        cmd_search6.Parameters.AddWithValue("?", this.arrmd[i]);
                        OleDbDataReader rd_search6 = cmd_search6.ExecuteReader();
                        rd_search6.Read();
                        this.WeekTables[i].Label_1_backcolor = this.WeekTables2[i].Label1_Backcolor = Color.Red;
                        this.WeekTables[i].Label_1_setcolor = this.WeekTables2[i].Label1_setcolor = Color.Red;
                        this.WeekTables[i].Label_1_text = this.WeekTables2[i].Label1_text = "";
                        this.WeekTables[i].Label_2_Text = this.WeekTables2[i].Textbox1_text = "⊙" + rd_search6[0].ToString();
                        this.WeekTables[i].Label_2_ForeColor = this.WeekTables2[i].Textbox1_Forecolor = Color.MistyRose;
                        this.WeekTables[i].Label_2_setcolor = this.WeekTables2[i].Text2_setcolor = Color.MistyRose;
                        this.WeekTables[i].Label_2_BackColor = this.WeekTables2[i].Textbox1_Backcolor = Color.Red;
                        this.WeekTables[i].Label_3_backColor = this.WeekTables2[i].Label2_Backcolor = this.WeekTables2[i].Label3_Backcolor = Color.Red;
                        rd_search6.Close();
                    }
                    catch
                    {
                    }
                    this.arrsubsun.Add(993);
                    this.asjun.Add("");
                    this.arr_naeyoung.Add("");
                    this.arr_gojung.Add("");
                }
            }

            // max_num is 1 to 4 for the highest in-block offset, 6 to 9, that holds lesson
            // content. If it exceeds the combo selection, the view is set to max_num; otherwise
            // the combo's value is applied when it differs from max_view_gysi.
            int max_num = get_max_pgysi_idx();


            if (max_num > this.comboBox_maxgysi.SelectedIndex)
            {
                this.set_max_pgysi(max_num);
            }
            else if (this.comboBox_maxgysi.SelectedIndex != this.max_view_gysi)
            {
                this.set_max_pgysi(this.comboBox_maxgysi.SelectedIndex);
            }

            // While checkBox_toyuil is unchecked, set_toyoil_visual is called when label_6's
            // visibility disagrees with is_sup_toyuil: hidden while cell 50 holds code 1, 4 or 6,
            // or shown while it does not.
            if (this.label_6.Visible == false && is_sup_toyuil() == true && checkBox_toyuil.Checked == false)
            {
                set_toyoil_visual();
            }
            else if (this.label_6.Visible == true && is_sup_toyuil() == false && checkBox_toyuil.Checked == false)
            {
                set_toyoil_visual();
            }
        }

        /// <summary>
        /// Checks in-block offsets 9, 8, 7 and 6 across all six blocks, highest offset first. It
        /// returns 4, 3, 2 or 1 for the first offset where any block has a non-empty Label_2_Text
        /// with code 1, 5 or 4, and 0 when none does. Example: only cell 27 holding a code 4 lesson
        /// gives 2. It reads cells up to 59, as load_weekdata_123456 leaves them.
        /// </summary>
        private int get_max_pgysi_idx()
        {
            for (int i = 9; i <= 59; i += 10)
            {
                if (this.WeekTables[i].Label_2_Text != "")
                {
                    if (this.arrilsu[i] == "1" || this.arrilsu[i] == "5" || this.arrilsu[i] == "4")
                    {
                        return 4;
                    }
                }
            }
            for (int i = 8; i <= 58; i += 10)
            {
                if (this.WeekTables[i].Label_2_Text != "")
                {
                    if (this.arrilsu[i] == "1" || this.arrilsu[i] == "5" || this.arrilsu[i] == "4")
                    {
                        return 3;
                    }
                }
            }

            for (int i = 7; i <= 57; i += 10)
            {
                if (this.WeekTables[i].Label_2_Text != "")
                {
                    if (this.arrilsu[i] == "1" || this.arrilsu[i] == "5" || this.arrilsu[i] == "4")
                    {
                        return 2;
                    }
                }
            }

            for (int i = 6; i <= 56; i += 10)
            {
                if (this.WeekTables[i].Label_2_Text != "")
                {
                    if (this.arrilsu[i] == "1" || this.arrilsu[i] == "5" || this.arrilsu[i] == "4")
                    {
                        return 1;
                    }
                }
            }
            return 0;
        }


        /// <summary>
        /// Checks cell 50, the first cell of the last block. It returns true when that cell's code
        /// is 1, 4 or 6, and false for any other code or when arrilsu holds fewer than 50 entries.
        /// </summary>
        private bool is_sup_toyuil()
        {
            if (this.arrilsu.Count < 50)
            {
                return false;
            }
            if (this.arrilsu[50] == "1" || this.arrilsu[50] == "4" || this.arrilsu[50] == "6")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Folds the three codes 즐, 슬 and 바 into 통 and returns any other value unchanged, including
        /// an empty string.
        /// </summary>
        private string tong_yfix(string n)
        {
            if (n == "즐" || n == "슬" || n == "바")
            {
                return "통";
            }
            return n;
        }
    }
}
