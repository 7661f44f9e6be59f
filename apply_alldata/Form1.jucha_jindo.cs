/*
 * Rebuilds the per-subject progress tables in the two semester databases from the year timetable
 * database. The year table holds numbered periods with ano as the order and anow as the key, plus
 * a subject and an sjg mark. The time_table row with u1 '2' gives st2, which splits the year: ano
 * below st2 is semester one and ano from st2 up is semester two. A rebuild first clears the sjg
 * marks. It then marks fixed periods as 'g' from subject rows with sp1 'g', and changed periods as
 * 'j' from tongnae rows. Last, it walks each subject table in sno order and gives every ordinary
 * row the next period that has no mark. The marks must be set before this fill, because the fill
 * queries skip periods marked 'g' or 'j'. The ayear field is shared by these methods and is loaded
 * from usd.ini when it is empty.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.subj_tong;

namespace dravalio.schoolmaster.apply_alldata
{
    public partial class Form1 : Form
    {
        #region 진도표 만들기

        #region 전체 만들기

        /// <summary>
        /// 과목별 진도표를 최신화 한다.
        /// </summary>
        /// <param name="Conny"></param>
        /// <param name="Connsj1"></param>
        /// <param name="Connsj2"></param>
        /// <param name="Conn_smmd"></param>
        public void set_jucha_jindo_new(OleDbConnection Conny, OleDbConnection Connsj1, OleDbConnection Connsj2, OleDbConnection Conn_smmd)
        {
            // ayear is read from usd.ini only when it is empty. A value that is already set on the
            // form is kept and is not reloaded here.
            if (ayear == "")
            {
                ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }

            // When ayear is "0", the subject rebuild below does not run. Instead set_jindo_sisu_jd
            // runs once per semester, with Connsj1 for "1" and Connsj2 for "2".
            if (ayear == "0")
            {
                //전체에 대해 진도표 생성을 실행
                set_jindo_sisu_jd(Conny, "", "1", Connsj1);
                set_jindo_sisu_jd(Conny, "", "2", Connsj2);
                return;
            }

            //과목 불러오기
            string subjlist_string = inicls.IniControl.getIni(".\\orid.ini", "subj", ayear);
            // orid.ini holds a comma-separated subject list under the grade key. Split keeps empty
            // pieces here, unlike the per-subject overloads below, which drop them.
            string[] subjlistarr = subjlist_string.Split(',');

            // For ayear "1" or "2" the list is fixed to four subjects, whatever the ini holds. The
            // text passed to set_jindo_sisu has "바,슬,즐" folded into "통", so "국,수,바,슬,즐,창" becomes
            // "국,수,통,창".
            if (ayear == "1" || ayear == "2")
            {
                //1,2 학년은 무조건 국,수,창,통
                subjlistarr = new string[] { "국", "수", "창", "통" };
                subjlist_string = subjlist_string.Replace("바,슬,즐", "통");
            }

            // "A" and "B" are added only to the list, so their tables go through marking, filling
            // and sno arranging. subjlist_string does not get them, so set_jindo_sisu sees only
            // the configured subjects.
            List<string> subjlist = new List<string>(subjlistarr);
            subjlist.Add("A");
            subjlist.Add("B");

            //관련된 연도차시의 값들을 모두 초기화에서 역정보를 다시 가져온다.
            //즉, 디비화 시킨다.
            OleDbCommand yoc = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
            // st2 is the ano where the second semester starts. Read's result is not checked, so if
            // no time_table row has u1 '2', reading tdr[0] throws.
            OleDbDataReader tdr = yoc.ExecuteReader();
            tdr.Read();
            string st2 = tdr[0].ToString();
            tdr.Close();

            //연도차시 sjg를 리셋시킨다.
            string yuncmd = "update year_table set sjg =''";
            // Clearing sjg on every row of both semesters leaves only the marks written by the two
            // passes below. The fill queries exclude 'g' and 'j', so any mark left over here would
            // keep a period out of the fill.
            OleDbCommand yc5 = new OleDbCommand(yuncmd, Conny);
            yc5.ExecuteNonQuery();

            //연도차시 과목 과정 기본 오류 수정
            //이 프로그램은 과목 설정에서 ' '로 초기화시킨다.
            //일반 과목의 경우 아예 공백에서 과목 정보를 가져와야한다.
            yuncmd = "update year_table set asubj = '' where asubj = ' '";
            yc5 = new OleDbCommand(yuncmd, Conny);
            yc5.ExecuteNonQuery();

            //고정 과목을 설정한다.
            set_gojungsj_to_yeartable_sjg("1", subjlist, false, Conny, Connsj1);
            set_gojungsj_to_yeartable_sjg("2", subjlist, false, Conny, Connsj2);

            // Each stage moves progressBar1 up by one. These steps are not wrapped in try, unlike
            // the per-subject step in the loop, so the bar's Maximum must leave room for them.
            this.progressBar1.Value++;

            //변경 과목을 설정한다.
            set_jujaetong_to_yeartable_sjg("1", false, null, Conny, Connsj1);
            set_jujaetong_to_yeartable_sjg("2", false, null, Conny, Connsj2);

            this.progressBar1.Value++;

            //진도표에 표시된 일자를 표시한다.
            set_jindo_sisu(st2, subjlist_string, false, "0", Conny, Connsj1, Connsj2);

            this.progressBar1.Value++;


            //연도차시 테이블의 값을 이용, 진도표 처음 부분을 채운다.
            string tongbun = inicls.IniControl.getIni(".\\smm.ini", "subjindo", "tongbun");
            foreach (string subj in subjlist)
            {
                // "창" always goes to apply_jucha_changche_youngyuk for both semesters, whatever
                // the value of tongbun.
                if (subj == "창")
                {
                    apply_jucha_changche_youngyuk("1", st2, Conny, Connsj1);
                    apply_jucha_changche_youngyuk("2", st2, Conny, Connsj2);
                }
                else if (subj == "통" && tongbun == "1")
                {
                    apply_jucha_tonghap_youngyuk("1", st2, Conny, Connsj1);
                    apply_jucha_tonghap_youngyuk("2", st2, Conny, Connsj2);
                }
                else
                {
                    List<string> anow_list = new List<string>(300);
                    List<string> aweekt_list = new List<string>(300);

                    // This query lists the semester-one periods for the subject: ano below st2,
                    // ailsu '1' or '5', not marked fixed or changed, in ano order. The n-th result
                    // becomes the period of the n-th ordinary row of the subject table.
                    yuncmd = "Select anow, aweekt From year_table where ano < " + st2 + " and ailsu in ('1', '5') and asubj = '" + subj + "' and sjg <> 'g' and sjg <> 'j' order by ano";
                    if (subj == "통")
                    {
                        // For "통" the periods of 즐, 슬, 바 and 통 form one sequence, so the combined
                        // table is filled from all four in time order.
                        yuncmd = "Select anow, aweekt From year_table where ano < " + st2 + " and ailsu in ('1', '5') and asubj in ('즐', '슬', '바', '통') and sjg <> 'g' and sjg <> 'j' order by ano";
                    }

                    yoc = new OleDbCommand(yuncmd, Conny);
                    tdr = yoc.ExecuteReader();
                    while (tdr.Read())
                    {
                        anow_list.Add(tdr[0].ToString());
                        aweekt_list.Add(tdr[1].ToString());
                    }
                    tdr.Close();

                    int anow_sumcok = 0;
                    // Rows are read in sno order, and this order is the order in which they take
                    // periods. The updates below are sent on the same connection while this reader
                    // is still open.
                    OleDbCommand subjcmd = new OleDbCommand("Select sno2, sp_i, sp1, sgno From " + subj + " order by sno", Connsj1);
                    OleDbDataReader subjdr = subjcmd.ExecuteReader();
                    while (subjdr.Read())
                    {
                        // A row with empty sp_i and sp1 takes the next free period. A row with
                        // either field set keeps its sgno and only has its aweekt refreshed.
                        if (subjdr[1].ToString() == "" && subjdr[2].ToString() == "")
                        {
                            //변경이나 보강이 아닌경우.
                            if (anow_sumcok < anow_list.Count)
                            {
                                // Example: the periods are [101, 103, 107] and there are four
                                // ordinary rows. The first three rows get 101, 103 and 107 with
                                // matching aweekt, and the fourth row goes to the clearing branch.
                                subjcmd  = new OleDbCommand("update " + subj + " set sgno = '" + anow_list[anow_sumcok] + "', aweekt = '" + aweekt_list[anow_sumcok] + "' where sno2 = " + subjdr[0].ToString(), Connsj1);
                                subjcmd.ExecuteNonQuery();
                                anow_sumcok++;
                            }
                            else
                            {
                                // Once the periods run out, the remaining ordinary rows get an
                                // empty sgno and aweekt, so dates from an earlier run do not stay
                                // in the table.
                                subjcmd  = new OleDbCommand("update " + subj + " set sgno = '', aweekt = '' where sno2 = " + subjdr[0].ToString(), Connsj1);
                                subjcmd.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // aweekt for a changed or fixed row is looked up in year_table through
                            // the row's current sgno. An empty result leaves the stored aweekt as
                            // it is.
                            string r = this.get_aweekt_from_yeartable(subjdr[3].ToString(), Conny);
                            if (r != "")
                            {
                                subjcmd  = new OleDbCommand("update " + subj + " set aweekt = '" + r + "' where sno2 = " + subjdr[0].ToString(), Connsj1);
                                subjcmd.ExecuteNonQuery();
                            }
                        }
                    }
                    subjdr.Close();

                    anow_list.Clear();
                    aweekt_list.Clear();



                    // Semester two repeats the pass with ano >= st2 against Connsj2. The lists and
                    // the counter were reset, so the first ordinary row here takes the first
                    // period of semester two.
                    yuncmd = "Select anow, aweekt From year_table where ano >= " + st2 + " and ailsu in ('1', '5') and asubj = '" + subj + "' and sjg <> 'g' and sjg <> 'j' order by ano";
                    if (subj == "통")
                    {
                        yuncmd = "Select anow, aweekt From year_table where ano >= " + st2 + " and ailsu in ('1', '5') and asubj in ('즐', '슬', '바', '통') and sjg <> 'g' and sjg <> 'j' order by ano";
                    }

                    yoc = new OleDbCommand(yuncmd, Conny);
                    tdr = yoc.ExecuteReader();
                    while (tdr.Read())
                    {
                        anow_list.Add(tdr[0].ToString());
                        aweekt_list.Add(tdr[1].ToString());
                    }
                    tdr.Close();

                    anow_sumcok = 0;
                    subjcmd = new OleDbCommand("Select sno2, sp_i, sp1, sgno From " + subj + " order by sno", Connsj2);
                    subjdr = subjcmd.ExecuteReader();
                    while (subjdr.Read())
                    {
                        if (subjdr[1].ToString() == "" && subjdr[2].ToString() == "")
                        {
                            //변경이나 보강이 아닌경우.
                            if (anow_sumcok < anow_list.Count)
                            {
                                subjcmd  = new OleDbCommand("update " + subj + " set sgno = '" + anow_list[anow_sumcok] + "', aweekt = '" + aweekt_list[anow_sumcok] + "' where sno2 = " + subjdr[0].ToString(), Connsj2);
                                subjcmd.ExecuteNonQuery();
                                anow_sumcok++;
                            }
                            else
                            {
                                subjcmd  = new OleDbCommand("update " + subj + " set sgno = '', aweekt = '' where sno2 = " + subjdr[0].ToString(), Connsj2);
                                subjcmd.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            string r = this.get_aweekt_from_yeartable(subjdr[3].ToString(), Conny);
                            if (r != "")
                            {
                                subjcmd  = new OleDbCommand("update " + subj + " set aweekt = '" + r + "' where sno2 = " + subjdr[0].ToString(), Connsj2);
                                subjcmd.ExecuteNonQuery();
                            }
                        }
                    }
                    subjdr.Close();
                }

                // This runs for every subject, including "창" and "통" when they were handled by
                // their own methods. It runs on both semester databases after sgno has been
                // rewritten.
                sj_arrange_sno_by_sgno2(subj, Connsj1);
                sj_arrange_sno_by_sgno2(subj, Connsj2);

                // The per-subject step is wrapped in an empty catch, so going past the bar's
                // Maximum is ignored here.
                try
                {
                    this.progressBar1.Value++;
                }
                catch
                {
                }
            }
            // After the loop, when the list has "통", make_basuljul_from_tong_jindo runs per
            // semester. set_chasi_subj2 then gets 통, 바, 슬 and 즐 with all four connections.
            if (subjlist.Contains("통"))
            {
                make_basuljul_from_tong_jindo("1", Connsj1);
                make_basuljul_from_tong_jindo("2", Connsj2);

                List<string> tsubj = new List<string>(new string[] { "통", "바", "슬", "즐" });
                set_chasi_subj2(tsubj, Connsj1, Connsj2, Conn_smmd, Conny);	//수동 차시
            }

            try
            {
                this.progressBar1.Value++;
            }
            catch
            {
            }

            // set_chasi_subj2_chang for "창" runs every time, even when "창" is not in the subject
            // list.
            set_chasi_subj2_chang("창", Connsj1, Connsj2);
        }
        #endregion

        #region 과목별 진도표 만들기

        /// <summary>
        /// The comma list is split and empty pieces are dropped, so "국,,수," gives 국 and 수. An empty
        /// string gives an empty list, which the core overload replaces with the list from
        /// orid.ini.
        /// </summary>
        public void set_jucha_jindo_new_subj(string hakgi, string subjs)
        {
            //과목 리스트 불러오기
            List<string> subjs_list = new List<string>();
            string[] subjsarr = subjs.Split(',');
            foreach (string oneSubj in subjsarr)
            {
                if (oneSubj != "")
                {
                    subjs_list.Add(oneSubj);
                }
            }
            set_jucha_jindo_new_subj(hakgi, subjs_list);
        }

        /// <summary>
        /// 특정 과목에 대해, 과목별 진도표를 최신화시킨다.
        /// </summary>
        /// <param name="subjlist"></param>
        public void set_jucha_jindo_new_subj(string hakgi, List<string> subjlist)
        {
            // The database paths are relative, so they resolve against the process's current
            // directory. Any hakgi other than "2" uses sj1.mdb.
            string Conny_str = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";


            string Connsj_str = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";

            if (hakgi == "2")
                Connsj_str = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";


            OleDbConnection Conny = new OleDbConnection(Conny_str);
            Conny.Open();

            OleDbConnection Connsj = new OleDbConnection(Connsj_str);
            Connsj.Open();

            // Both connections are opened here and closed after the core overload returns. The
            // core overload uses them but never closes them.
            set_jucha_jindo_new_subj(hakgi, subjlist, Conny, Connsj);

            Conny.Close();
            Connsj.Close();
        }

        /// <summary>
        /// This parses the list like the string overload above, but it uses connections supplied
        /// and owned by the caller.
        /// </summary>
        public void set_jucha_jindo_new_subj(string hakgi, string subj, OleDbConnection Conny, OleDbConnection Connsj)
        {
            //과목 리스트 불러오기
            List<string> subjlist = new List<string>();
            foreach (string oneSubj in subj.Split(','))
            {
                if (oneSubj != "")
                {
                    subjlist.Add(oneSubj);
                }
            }
            set_jucha_jindo_new_subj(hakgi, subjlist, Conny, Connsj);
        }



        /// <summary>
        /// This rebuilds one semester only. It touches one semester database and clears the sjg
        /// marks only for the listed subjects within that semester, unlike set_jucha_jindo_new,
        /// which clears all marks.
        /// </summary>
        public void set_jucha_jindo_new_subj(string hakgi, List<string> subjlist, OleDbConnection Conny, OleDbConnection Connsj)
        {
            if (ayear == "")
            {
                ayear = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
            }

            // With ayear "0" only this semester goes through set_jindo_sisu_jd, using the single
            // connection Connsj.
            if (ayear == "0")
            {
                set_jindo_sisu_jd(Conny, "", hakgi, Connsj);
                return;
            }


            //과목 불러오기
            if (subjlist == null || subjlist.Count == 0)
            {
                // A null or empty list falls back to orid.ini plus "A" and "B". Here no "바,슬,즐"
                // folding is needed, because the ini text is not passed on.
                string subjlist_string = inicls.IniControl.getIni(".\\orid.ini", "subj", ayear);
                string[] subjlistarr = subjlist_string.Split(',');

                if (ayear == "1" || ayear == "2")
                {
                    //1,2 학년은 무조건 국,수,창,통
                    subjlistarr = new string[] { "국", "수", "창", "통" };
                }

                subjlist = new List<string>(subjlistarr);
                subjlist.Add("A");
                subjlist.Add("B");
            }

            // The list returned by dell_youngyuk drives the reset, set_jindo_sisu and the fill
            // loops. The full subjlist is still given to the fixed and changed passes.
            List<string> jindo_subjlist = dell_youngyuk(subjlist);

            //관련된 연도차시의 값들을 모두 초기화에서 역정보를 다시 가져온다.
            //즉, 디비화 시킨다.
            string yuncmd = "";
            OleDbCommand yoc = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
            OleDbDataReader tdr = yoc.ExecuteReader();
            tdr.Read();
            string st2 = tdr[0].ToString();
            tdr.Close();

            // Example: with st2 = 120, hakgi "1" gives " and ano < 120" and hakgi "2" gives " and
            // ano >= 120". This clause limits the reset to this semester.
            string where_this_hakgi = " and ano < " + st2;

            if (hakgi == "2")
            {
                where_this_hakgi = " and ano >= " + st2;
            }

            //연도차시 sjg를 리셋시킨다.
            foreach (string one_subj in jindo_subjlist)
            {
                // Only periods with ailsu '1' or '5' lose their mark. For "통" the reset covers
                // rows with asubj 바, 슬 or 즐, not rows with asubj 통 itself. For "창" it covers 자, 동,
                // 봉 and 진.
                yuncmd = "update year_table set sjg ='' where asubj = '" + one_subj + "' and ailsu in ('1', '5')" + where_this_hakgi;
                if (one_subj == "통")
                {
                    yuncmd = "update year_table set sjg ='' where asubj in ('바', '슬', '즐') and ailsu in ('1', '5')" + where_this_hakgi;
                }
                else if (one_subj == "창")
                {
                    yuncmd = "update year_table set sjg ='' where asubj in ('자', '동', '봉', '진') and ailsu in ('1', '5')" + where_this_hakgi;
                }

                OleDbCommand yc = new OleDbCommand(yuncmd, Conny);
                yc.ExecuteNonQuery();
            }

            // pre_clear is false because the loop above already reset this semester's marks. The
            // fixed pass runs before the changed pass for the reason given in the full rebuild.
            set_gojungsj_to_yeartable_sjg(hakgi, subjlist, false, Conny, Connsj);
            set_jujaetong_to_yeartable_sjg(hakgi, false, subjlist, Conny, Connsj);
            foreach (string one_subj in jindo_subjlist)  //진도표
            {

                // set_jindo_sisu has one slot for each semester connection. The slot that does not
                // match hakgi gets null.
                if (hakgi == "1")
                    set_jindo_sisu(st2, one_subj, false, hakgi, Conny, Connsj, null);
                else
                    set_jindo_sisu(st2, one_subj, false, hakgi, Conny, null, Connsj);
            }


            //연도차시 테이블의 값을 이용, 진도표 처음 부분을 채운다.
            string tongbun = inicls.IniControl.getIni(".\\smm.ini", "subjindo", "tongbun");
            foreach (string subj in jindo_subjlist)
            {
                if (subj == "창")
                {
                    apply_jucha_changche_youngyuk(hakgi, st2, Conny, Connsj);
                }
                else if (subj == "통" && tongbun == "1")
                {
                    apply_jucha_tonghap_youngyuk(hakgi, st2, Conny, Connsj);
                }
                else
                {
                    List<string> anow_list = new List<string>(300);
                    List<string> aweekt_list = new List<string>(300);

                    // The fill for one semester uses the same queries as the full rebuild, with
                    // the ano bound chosen by hakgi.
                    if (hakgi == "1")
                    {
                        yuncmd = "Select anow, aweekt From year_table where ano < " + st2 + " and ailsu in ('1', '5') and asubj = '" + subj + "' and sjg <> 'g' and sjg <> 'j' order by ano";
                        if (subj == "통")
                        {
                            yuncmd = "Select anow, aweekt From year_table where ano < " + st2 + " and ailsu in ('1', '5') and asubj in ('즐', '슬', '바', '통') and sjg <> 'g' and sjg <> 'j' order by ano";
                        }
                    }
                    else
                    {
                        yuncmd = "Select anow, aweekt From year_table where ano >= " + st2 + " and ailsu in ('1', '5') and asubj = '" + subj + "' and sjg <> 'g' and sjg <> 'j' order by ano";
                        if (subj == "통")
                        {
                            yuncmd = "Select anow, aweekt From year_table where ano >= " + st2 + " and ailsu in ('1', '5') and asubj in ('즐', '슬', '바', '통') and sjg <> 'g' and sjg <> 'j' order by ano";
                        }
                    }

                    yoc = new OleDbCommand(yuncmd, Conny);
                    tdr = yoc.ExecuteReader();
                    while (tdr.Read())
                    {
                        anow_list.Add(tdr[0].ToString());
                        aweekt_list.Add(tdr[1].ToString());
                    }
                    tdr.Close();

                    int anow_sumcok = 0;
                    yuncmd = "Select sno2, sp_i, sp1, sgno From " + subj + " order by sno";
                    OleDbCommand subjcmd = new OleDbCommand(yuncmd, Connsj);
                    OleDbDataReader subjdr = subjcmd.ExecuteReader();
                    while (subjdr.Read())
                    {
                        if (subjdr[1].ToString() == "" && subjdr[2].ToString() == "")
                        {
                            //변경이나 보강이 아닌경우.
                            if (anow_sumcok < anow_list.Count)
                            {
                                subjcmd  = new OleDbCommand("update " + subj + " set sgno = '" + anow_list[anow_sumcok] + "', aweekt = '" + aweekt_list[anow_sumcok] + "' where sno2 = " + subjdr[0].ToString(), Connsj);
                                subjcmd.ExecuteNonQuery();
                                anow_sumcok++;
                            }
                            else
                            {
                                subjcmd  = new OleDbCommand("update " + subj + " set sgno = '', aweekt = '' where sno2 = " + subjdr[0].ToString(), Connsj);
                                subjcmd.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            string r = this.get_aweekt_from_yeartable(subjdr[3].ToString(), Conny);
                            if (r != "")
                            {
                                subjcmd  = new OleDbCommand("update " + subj + " set aweekt = '" + r + "' where sno2 = " + subjdr[0].ToString(), Connsj);
                                subjcmd.ExecuteNonQuery();
                            }
                        }
                    }
                    subjdr.Close();
                }

                // sno arranging follows the fill for every subject in the filtered list, including
                // "창" and "통".
                sj_arrange_sno_by_sgno2(subj, Connsj);
            }
            // Only make_basuljul_from_tong_jindo follows here. This path does not call
            // set_chasi_subj2 or set_chasi_subj2_chang.
            if (jindo_subjlist.Contains("통"))
            {
                make_basuljul_from_tong_jindo(hakgi, Connsj);
            }
        }
		#endregion

        #endregion

        #region 고정과목 변경과목 일괄처리
        /* 특수교정용 메서드 */
        /// <summary>
        /// 고정 과목, 변경 과목을 최신화 한다.
        /// </summary>
        /// <param name="subjlist"></param>
        private void fix_yeartable_gojung_jujaetong(List<string> subjlist, OleDbConnection Conny, OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            //연도차시 sjg를 리셋시킨다.
            new OleDbCommand("update year_table set sjg =''", Conny).ExecuteNonQuery();

            //고정 과목을 설정한다.
            set_gojungsj_to_yeartable_sjg("1", subjlist, false, Conny, Connsj1);
            set_gojungsj_to_yeartable_sjg("2", subjlist, false, Conny, Connsj2);

            //변경 과목을 설정한다.
            set_jujaetong_to_yeartable_sjg("1", false, subjlist, Conny, Connsj1);
            // sjg was cleared for every row, but subjlist is passed to the changed pass. Only
            // tongnae rows of the listed subjects are marked again, and the fixed pass also
            // handles only these subjects.
            set_jujaetong_to_yeartable_sjg("2", false, subjlist, Conny, Connsj2);
        }


        #region 고정 과목

        /// <summary>
        /// 과목 테이블의 고정 과목을 연도차시 테이블의 sjg속성에 표시한다.
        /// </summary>
        /// <param name="subjlist"></param>
        private void set_gojungsj_to_yeartable_sjg(string hakgi, List<string> subjlist, bool pre_clear, OleDbConnection Conny, OleDbConnection Connsj)
        {
            // The whole body sits in an empty catch. A failure, such as a subject with no table,
            // stops work on the remaining subjects silently, and the method still returns
            // normally.
            try
            {
                //이 해의 최수 차시를 불러온다.
                OleDbCommand cmd = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
                OleDbDataReader dr = cmd.ExecuteReader();
                dr.Read();
                string d = dr[0].ToString();
                dr.Close();

                string thisyear_maxanow = "";
                // thisyear_maxanow is the anow of the period whose ano equals st2, the first
                // period of semester two. If no such row exists it stays empty.
                cmd = new OleDbCommand("Select anow From year_table Where ano = " + d, Conny);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    thisyear_maxanow = dr[0].ToString();
                    break;
                }
                dr.Close();

                //다른 학기에 등록된 고정 과목을 제거한다.
                foreach (string one_subj in subjlist)
                {
                    // A fixed mark whose period lies in the other semester is dropped. sgno is a
                    // number column, so the boundary is compared as a number.
                    string cmdstring = "Select sno2 From " + one_subj + " Where sp1 = 'g' and sgno > '" + thisyear_maxanow + "'";
                    // A fixed row whose sgno equals the boundary fails both the > and the < test.
                    // It therefore keeps its fixed mark in either semester.
                    if (hakgi == "2")
                        cmdstring = "Select sno2 From " + one_subj + " Where sp1 = 'g' and sgno < '" + thisyear_maxanow + "'";

                    OleDbCommand yc1 = new OleDbCommand(cmdstring, Connsj);
                    dr = yc1.ExecuteReader();
                    while (dr.Read())
                    {
                        new OleDbCommand("update " + one_subj + " set sp1 = '' where sno2 = " + dr[0].ToString(), Connsj).ExecuteNonQuery();
                    }
                    dr.Close();
                }

                // All four calls in this class pass false. Here the callers clear the marks before
                // this method runs, so this block does not run for them.
                if (pre_clear)
                {
                    string where_this_hakgi = " and ano < " + d;
                    if (hakgi == "2")
                    {
                        where_this_hakgi = " and ano >= " + d;
                    }



                    foreach (string one_subj in subjlist)
                    {
                        //연도차시 sjg를 리셋시킨다.
                        string yuncmd = "update year_table set sjg ='' where sjg = 'g' and asubj = '" + one_subj + "'" + where_this_hakgi;
                        // A subject name maps to year-table subjects for the reset: "창" covers 자,
                        // 동, 봉 and 진, and "통" covers 바, 슬 and 즐.
                        if (one_subj == "창")
                        {
                            yuncmd = "update year_table set sjg ='' where sjg = 'g' and asubj in ('자', '동', '봉', '진')" + where_this_hakgi;
                        }
                        else if (one_subj == "통")
                        {
                            yuncmd = "update year_table set sjg ='' where sjg = 'g' and asubj in ('바', '슬', '즐')" + where_this_hakgi;
                        }

                        OleDbCommand yc = new OleDbCommand(yuncmd, Conny);
                        yc.ExecuteNonQuery();
                    }
                }


                foreach (string one_subj in subjlist)
                {
                    // change_sp1_empty makes the bulk clear of fixed rows without a period run at
                    // most once per subject, however many such rows the reader returns.
                    bool change_sp1_empty = false;
                    OleDbCommand yc = new OleDbCommand("Select sgno, sno2, ayoung, sgs From " + one_subj + " Where sp1 = 'g'", Connsj);
                    OleDbDataReader vdr = yc.ExecuteReader();
                    while (vdr.Read())
                    {
                        bool change_to_sp1 = true;
                        string ani = vdr[0].ToString();
                        string asubj = one_subj;

                        if (one_subj == "창")
                        {
                            //창체는 과목이 창으로 표시되어 있는데
                            //연차연도에는 자율, 동이라는 과목의미가 부여되어 있다.
                            //종류가 불분명한 경우는 이 변경을 허용하지 않는다.
                            try
                            {
                                // For "창" the year-table subject is the first character of sgs, so
                                // an sgs starting with 자 gives 자. An empty sgs makes the indexer
                                // throw, and the catch skips that row.
                                asubj = vdr[3].ToString()[0].ToString();
                            }
                            catch
                            {
                                change_to_sp1 = false;
                            }
                        }
                        else if (one_subj == "통")
                        {
                            // For "통" the year-table subject comes from ayoung, such as 바. A row
                            // with an empty ayoung is skipped.
                            asubj = vdr[2].ToString();
                            if (asubj == "") change_to_sp1 = false;
                        }

                        if (change_to_sp1)
                        {
                            if (ani != "")
                            {
                                // The period with anow equal to the row's sgno is marked 'g' and
                                // given the resolved subject. The match is not limited to the
                                // semester, and a period already marked 'j' is left alone. cok is
                                // the number of rows updated.
                                int cok = new OleDbCommand("update year_table set sjg = 'g', asubj = '" + asubj + "' where anow = '" + ani + "' and ailsu in ('1', '5') and sjg <> 'j'", Conny).ExecuteNonQuery();
                                // A count of zero means the period is missing or already taken as
                                // changed. The fixed mark is then dropped from the subject table,
                                // and for "통" also from the component table named by asubj.
                                if (cok == 0)
                                {
                                    //해당하는 교시를 발견하지 못한 경우 고정 과목 등록을 해제한다.
                                    new OleDbCommand("update " + one_subj + " set sp1 = '' where sgno = '" + ani + "'", Connsj).ExecuteNonQuery();

                                    if (one_subj == "통")
                                    {
                                        new OleDbCommand("update " + asubj + " set sp1 = '' where sgno = '" + ani + "'", Connsj).ExecuteNonQuery();
                                    }
                                }
                            }
                            else
                            {
                                // A fixed row with an empty sgno has no period to mark. All such
                                // rows in the subject lose their fixed mark in one statement.
                                if (!change_sp1_empty)
                                {
                                    new OleDbCommand("update " + one_subj + " set sp1 = '' where sgno = '' or sgno is null", Connsj).ExecuteNonQuery();
                                    if (one_subj == "통")
                                    {
                                        new OleDbCommand("update " + asubj + " set sp1 = '' where sgno = '' or sgno is null", Connsj).ExecuteNonQuery();
                                    }
                                    change_sp1_empty = true;
                                }
                            }
                        }
                    }
                    vdr.Close();
                }
            }
            catch
            {
            }
        }
        #endregion

        #region 변경 과목

        /// <summary>
        /// 실습 여부가 1이고 sp_i가 비어있는 것들에 대해
        /// 같은 과목의 일반과목에 해당 변경과 등록되어 있는지를 조사하여,
        /// 연도차시 테이블의 sjg에 j를 등록함과 동시에 연도차시 과목의 오류 수정을 실시한다.
        /// </summary>
        private void set_jujaetong_to_yeartable_sjg(string hakgi, bool pre_clear, List<string> subjlist, OleDbConnection Conny, OleDbConnection Connsj)
        {
            // d is the st2 boundary. It limits both the optional reset and the marking below to
            // this semester.
            OleDbCommand cmd = new OleDbCommand("Select st2 From time_table Where u1 = '2'", Conny);
            OleDbDataReader dr = cmd.ExecuteReader();
            dr.Read();
            string d = dr[0].ToString();
            dr.Close();

            //연도차시 j 속성 비우기
            if (pre_clear)
            {
                string where_this_hakgi = " and ano < " + d;
                if (hakgi == "2")
                {
                    where_this_hakgi = " and ano >= " + d;
                }

                foreach (string one_subj in subjlist)
                {
                    //연도차시 sjg를 리셋시킨다.
                    string yuncmd = "update year_table set sjg ='' where sjg = 'j' and asubj = '" + one_subj + "'" + where_this_hakgi;
                    if (one_subj == "창")
                    {
                        yuncmd = "update year_table set sjg ='' where sjg = 'j' and asubj in ('자', '동', '봉', '진')" + where_this_hakgi;
                    }
                    else if (one_subj == "통")
                    {
                        yuncmd = "update year_table set sjg ='' where sjg = 'j' and asubj in ('바', '슬', '즐')" + where_this_hakgi;
                    }

                    OleDbCommand yc = new OleDbCommand(yuncmd, Conny);
                    yc.ExecuteNonQuery();
                }
            }

            // Each tongnae row is one changed lesson. sgno is its target period, subj is its
            // year-table subject, and seno is the key that subject rows point to through sp_i.
            OleDbCommand iddr = new OleDbCommand("Select sgno, subj, seno From tongnae", Connsj);
            OleDbDataReader vdr = iddr.ExecuteReader();
            while (vdr.Read())
            {
                string sgno = vdr[0].ToString();
                string s_subj = vdr[1].ToString();
                string seno = vdr[2].ToString();
                bool change_jConY = false;

                //현재 subj_list에 포함되지 않는 과목은 fix하지 않는다.
                string s_subj_to_chang_tong = conv_y_to_chang_tong(s_subj);
                if (subjlist == null || subjlist.Contains(s_subj_to_chang_tong))
                {
                    change_jConY = true;
                }

                //공백 과목은 처리하지 않는다.
                if (change_jConY && sgno != "")
                {
                    //연도 테이블에 해당 교시가 존재하는지 점검한다.
                    string st2_Q = "update year_table set sjg = 'j', asubj = '" + s_subj + "' where anow = '" + sgno + "' and ailsu in ('1', '5') and sjg <> 'j' and sjg <> 'g' and ano < " + d;
                    if (hakgi == "2")
                    {
                        st2_Q = "update year_table set sjg = 'j', asubj = '" + s_subj + "' where anow = '" + sgno + "' and ailsu in ('1', '5') and sjg <> 'j' and sjg <> 'g' and ano >= " + d;
                    }

                    int cok = new OleDbCommand(st2_Q, Conny).ExecuteNonQuery();

                    //연도 테이블에 changJJ_sjg 값이 포함되어 있지 않은 경우
                    if (cok == 0)
                    {
                        //해당 교시가 존재하지 않을 경우, 동일 과목의 과목 고정 과목 또는 가장 근처의 과목에게 변경하여 줘야 한다.
                        string right_changJ = this.search_another_yeartable_time(hakgi, "", s_subj, sgno, Conny);
                        if (right_changJ == "")
                        {
                            right_changJ = this.search_another_bin_yeartable_time(hakgi, "", s_subj, sgno, Conny);
                        }

                        // A found period comes back as anow_adate_aday_achasi_aweekt, which is
                        // five pieces. An empty result splits into one piece and goes to the
                        // removal branch.
                        string[] right_arr = right_changJ.Split('_');
                        if (right_arr.Length >= 5)
                        {
                            // The new period is marked 'j' without a semester filter. The tongnae
                            // row and the subject rows linked through sp_i = seno move to it and
                            // lose any fixed mark.
                            new OleDbCommand("update year_table set sjg = 'j' where anow = '" + right_arr[0] + "'", Conny).ExecuteNonQuery();
                            new OleDbCommand("update tongnae set sgno = " + right_arr[0] + ", mmdd = '" + right_arr[1] + "', yuil = '" + right_arr[2] + "', gyosi = '" + right_arr[3] + "', aweekt = '" + right_arr[4] + "' where seno = " + seno, Connsj).ExecuteNonQuery();
                            new OleDbCommand("update " + s_subj_to_chang_tong + " set sgno = '" + right_arr[0] + "', aweekt = '" + right_arr[4] + "', sp1 = '' where sp_i = " + seno, Connsj).ExecuteNonQuery();
                            if (s_subj_to_chang_tong == "통")
                            {
                                new OleDbCommand("update " + s_subj + " set sgno = '" + right_arr[0] + "', aweekt = '" + right_arr[4] + "', sp1 = '' where sp_i = " + seno, Connsj).ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            //변경과에 sgno로 등록된 과목을 찾지 못한 경우 tongnae의 변경 코드를 제거한다.
                            new OleDbCommand("delete from tongnae where seno = " + seno, Connsj).ExecuteNonQuery();
                            // With no free period, the change record is deleted and the sp_i links
                            // are set to null. The rows become ordinary, so a later sequential
                            // fill gives them periods again.
                            new OleDbCommand("update " + s_subj_to_chang_tong + " set sp_i = null where sp_i = " + seno, Connsj).ExecuteNonQuery();
                            if (s_subj_to_chang_tong == "통")
                            {
                                new OleDbCommand("update " + s_subj + " set sp_i = null where sp_i = " + seno, Connsj).ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            vdr.Close();
        }

        /// <summary>
        /// 같은 과목에서 주어진 교시와 가장 가까운 빈 교시를 찾는다.
        /// </summary>
        private string search_another_yeartable_time(string hakgi, string st2, string subj, string sgno, OleDbConnection Conny)
        {
            string afor_changJ = "";
            string bafter_changJ = "";
            string after_time = "";
            string before_time = "";
            // is_nuri, from is_tonghap(subj), switches both searches to the pooled 즐, 슬 and 바
            // periods instead of the subject's own periods.
            bool is_nuri = is_tonghap(subj);

            string thisyear_maxanow = "";
            // Here thisyear_maxanow holds the ano of the requested period (anow = sgno). If no row
            // has that anow, the method returns an empty string at once.
            OleDbCommand cmd2 = new OleDbCommand("Select ano From year_table Where anow = '" + sgno + "'", Conny);
            OleDbDataReader dr2 = cmd2.ExecuteReader();
            if (!dr2.Read()) { dr2.Close(); return ""; }
            thisyear_maxanow = dr2[0].ToString();
            dr2.Close();

            // An empty st2 is read from time_table. The calls in this class pass "", so the
            // boundary is always looked up here.
            if (st2 == "")
            {
                OleDbCommand cmd3 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
                OleDbDataReader dr3 = cmd3.ExecuteReader();
                dr3.Read();
                st2 = dr3[0].ToString();
                dr3.Close();
            }

            string where_this_hakgi = "ano < " + st2;
            if (hakgi == "2")
                where_this_hakgi = "ano >= " + st2;

            // The forward search takes periods after the requested one inside the semester, in
            // ascending ano order. The loop keeps the first one whose sjg is empty.
            string st21 = "Select anow, sjg, adate, aday, achasi, aweekt From year_table where " + where_this_hakgi + " and ano > " + thisyear_maxanow + " and asubj = '" + subj + "' and ailsu in ('1', '5') order by ano";
            if (is_nuri)
            {
                st21 = "Select anow, sjg, adate, aday, achasi, aweekt From year_table where " + where_this_hakgi + " and ano > " + thisyear_maxanow + " and asubj in ('즐', '슬', '바') and ailsu in ('1', '5') order by ano";
            }

            OleDbCommand ytc = new OleDbCommand(st21, Conny);
            OleDbDataReader ydr = ytc.ExecuteReader();

            while (ydr.Read())
            {
                // Only a period with an empty sjg counts as free. Periods marked 'g' or 'j' are
                // passed over.
                if (ydr[1].ToString() == "")
                {
                    afor_changJ = ydr[0].ToString();
                    after_time = ydr[2].ToString() + "_" + ydr[3].ToString() + "_" + ydr[4].ToString() + "_" + ydr[5].ToString();
                    break;
                }
            }
            ydr.Close();

            // The backward search uses descending ano order, so the first free period it meets is
            // the nearest one before the requested period.
            st21 = "Select anow, sjg, adate, aday, achasi, aweekt From year_table where " + where_this_hakgi + " and ano < " + thisyear_maxanow + " and asubj = '" + subj + "' and ailsu in ('1', '5') order by ano desc";
            if (is_nuri)
            {
                st21 = "Select anow, sjg, adate, aday, achasi, aweekt From year_table where " + where_this_hakgi + " and ano < " + thisyear_maxanow + " and asubj in ('즐', '슬', '바') and ailsu in ('1', '5') order by ano desc";
            }

            ytc = new OleDbCommand(st21, Conny);
            ydr = ytc.ExecuteReader();

            while (ydr.Read())
            {
                if (ydr[1].ToString() == "")
                {
                    bafter_changJ = ydr[0].ToString();
                    before_time = ydr[2].ToString() + "_" + ydr[3].ToString() + "_" + ydr[4].ToString() + "_" + ydr[5].ToString();
                    break;
                }
            }
            ydr.Close();

            // When only one direction finds a period, that period is returned. When both do, the
            // nearer one is chosen below.
            if (afor_changJ == "" && bafter_changJ == "")
            {
                return "";
            }
            else
            {
                if (afor_changJ == "" && bafter_changJ != "")
                {
                    return bafter_changJ + "_" + before_time;
                }
                else if (afor_changJ != "" && bafter_changJ == "")
                {
                    return afor_changJ + "_" + after_time;
                }
                else
                {
                    try
                    {
                        // Distance is measured on anow numbers. Example: sgno 50, after 53, before
                        // 48 gives 3 against 2, so the earlier period wins. Equal distances pick
                        // the later period, and text that does not parse counts as 0.
                        int after_day = 0;
                        int.TryParse(afor_changJ, out after_day);
                        int before_day = 0;
                        int.TryParse(bafter_changJ, out before_day);
                        int changJJsgno = 0;     //고정 과목의 과목 번호
                        int.TryParse(sgno, out changJJsgno);

                        int d_after_day = after_day - changJJsgno;
                        int d_before_day = changJJsgno - before_day;

                        if (d_after_day > d_before_day)
                        {
                            return bafter_changJ + "_" + before_time;
                        }
                        else
                        {
                            return afor_changJ + "_" + after_time;
                        }
                    }
                    catch
                    {
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// 과목에 관계없이 주어진 교시와 가장 가까운 빈 교시를 찾는다.
        /// </summary>
        /// <param name="hakgi"></param>
        /// <param name="st2"></param>
        /// <param name="subj"></param>
        /// <param name="sgno"></param>
        /// <param name="Conny"></param>
        /// <returns></returns>
        private string search_another_bin_yeartable_time(string hakgi, string st2, string subj, string sgno, OleDbConnection Conny)
        {
            string afor_changJ = "";
            string bafter_changJ = "";
            string after_time = "";
            string before_time = "";
            string thisyear_maxanow = "";
            // This search works like search_another_yeartable_time, but subj is not part of either
            // query. A free period of any subject qualifies.
            OleDbCommand cmd2 = new OleDbCommand("Select ano From year_table Where anow = '" + sgno + "'", Conny);
            OleDbDataReader dr2 = cmd2.ExecuteReader();
            if (!dr2.Read()) { dr2.Close(); return ""; }
            thisyear_maxanow = dr2[0].ToString();
            dr2.Close();


            if (st2 == "")
            {
                OleDbCommand cmd3 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
                OleDbDataReader dr3 = cmd3.ExecuteReader();
                dr3.Read();
                st2 = dr3[0].ToString();
                dr3.Close();
            }

            string where_this_hakgi = "ano < " + st2;
            if (hakgi == "2")
                where_this_hakgi = "ano >= " + st2;



            // Only ailsu '1' or '5' and the semester bound filter the forward candidates. The
            // first one with an empty sjg after the requested ano is taken.
            string st21 = "Select anow, sjg, adate, aday, achasi, aweekt From year_table where " + where_this_hakgi + " and ano > " + thisyear_maxanow + " and ailsu in ('1', '5') order by ano";

            OleDbCommand ytc = new OleDbCommand(st21, Conny);
            OleDbDataReader ydr = ytc.ExecuteReader();

            while (ydr.Read())
            {
                if (ydr[1].ToString() == "")
                {
                    afor_changJ = ydr[0].ToString();
                    after_time = ydr[2].ToString() + "_" + ydr[3].ToString() + "_" + ydr[4].ToString() + "_" + ydr[5].ToString();
                    break;
                }
            }
            ydr.Close();

            // The backward candidates run in descending ano order, and the first period with an
            // empty sjg is the nearest earlier free one.
            st21 = "Select anow, sjg, adate, aday, achasi, aweekt From year_table where " + where_this_hakgi + " and ano < " + thisyear_maxanow + " and ailsu in ('1', '5') order by ano desc";
            ytc = new OleDbCommand(st21, Conny);
            ydr = ytc.ExecuteReader();

            while (ydr.Read())
            {
                if (ydr[1].ToString() == "")
                {
                    bafter_changJ = ydr[0].ToString();
                    before_time = ydr[2].ToString() + "_" + ydr[3].ToString() + "_" + ydr[4].ToString() + "_" + ydr[5].ToString();
                    break;
                }
            }
            ydr.Close();

            // The choice works as in the same-subject search: one side found returns that side,
            // and both sides found compares distances.
            if (afor_changJ == "" && bafter_changJ == "")
            {
                return "";
            }
            else
            {
                if (afor_changJ == "" && bafter_changJ != "")
                {
                    return bafter_changJ + "_" + before_time;
                }
                else if (afor_changJ != "" && bafter_changJ == "")
                {
                    return afor_changJ + "_" + after_time;
                }
                else
                {
                    try
                    {
                        int after_day = 0;
                        int.TryParse(afor_changJ, out after_day);
                        int before_day = 0;
                        int.TryParse(bafter_changJ, out before_day);
                        int changJJsgno = 0;     //고정 과목의 과목 번호
                        int.TryParse(sgno, out changJJsgno);

                        int d_after_day = after_day - changJJsgno;
                        int d_before_day = changJJsgno - before_day;

                        // Example: sgno 10, after 11, before 7 gives 1 against 3, so the later
                        // period is returned. A tie also returns the later period.
                        if (d_after_day > d_before_day)
                        {
                            return bafter_changJ + "_" + before_time;
                        }
                        else
                        {
                            return afor_changJ + "_" + after_time;
                        }
                    }
                    catch
                    {
                        return "";
                    }
                }
            }
        }
        #endregion

        #endregion


        /// <summary>
        /// 과목별 과목 테이블내 변경과와, 변경과 과목테이블의 변경과 정보가 일치하는지를 점검하고 보정시켜준다.
        /// </summary>
        public void fix_jujae_tongnae_sj_spi(string subj)
        {
            // Both semester databases are opened by relative path, the comma list is passed on,
            // and the connections are closed afterwards.
            OleDbConnection Connsj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Connsj1.Open();

            OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Connsj2.Open();
            fix_jujae_tongnae_sj_spi(subj, Connsj1, Connsj2);

            Connsj1.Close();
            Connsj2.Close();
        }

        /// <summary>
        /// 과목별 과목 테이블내 변경과와, 변경과 과목테이블의 변경과 정보가 일치하는지를 점검하고 보정시켜준다.
        /// </summary>
        private void fix_jujae_tongnae_sj_spi(OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            // This overload passes null instead of a subject list, together with "0" and true, to
            // fix_jujaetong_subj_jindo_new on a popup_subj_edit built with 1.
            popup_subj_edit eped = new popup_subj_edit(1);
            eped.fix_jujaetong_subj_jindo_new("0", null, Connsj1, Connsj2, true);
        }

        /// <summary>
        /// 과목별 과목 테이블내 변경과와, 변경과 과목테이블의 변경과 정보가 일치하는지를 점검하고 보정시켜준다.
        /// </summary>
        private void fix_jujae_tongnae_sj_spi(string subj, OleDbConnection Connsj1, OleDbConnection Connsj2)
        {
            //과목 불러오기
            List<string> subjs_list = new List<string>();
            // Unlike the other list parsers, this one keeps empty pieces. "국," therefore passes
            // both "국" and an empty name.
            string[] subjsarr = subj.Split(',');
            foreach (string oneSubj in subjsarr)
            {
                subjs_list.Add(oneSubj);
            }

            popup_subj_edit eped = new popup_subj_edit(1);
            eped.fix_jujaetong_subj_jindo_new("0", subjs_list, Connsj1, Connsj2, true);
        }

        /// <summary>
        /// 과목 테이블내의 변경 과목과 고정 과목을 보정시키는 기능
        /// </summary>
        public int fix_sj_gojung_jujae()
        {
            // Both semester databases are opened, and the count returned by the overload that
            // takes connections is passed back after both are closed.
            OleDbConnection Connsj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            Connsj1.Open();

            OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            Connsj2.Open();

            int i = fix_sj_gojung_jujae(Connsj1, Connsj2);

            Connsj1.Close();
            Connsj2.Close();

            return i;
        }
    }
}
