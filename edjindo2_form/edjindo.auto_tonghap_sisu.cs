/*
 * Balances the hours of the three integrated subjects 바, 슬 and 즐 between the yearly timetable
 * database and the per-semester progress tables. auto_adjust_tonghapsisu counts the 바/슬/즐 slots in
 * year_table.mdb for each semester and compares them with the school's planned hours and with the
 * rows of table 통 in sj1.mdb or sj2.mdb. It pads or trims those rows through add_damimjaerang and
 * reduce_jindo_num, rewrites 통, and can offer to run the year-table hour fitting. The
 * auto_reduce_tonghap_sj overloads open whichever connections the caller did not pass, then either
 * delete duplicated rows or clone rows marked '◆재구성(증배)' so that 통 matches the unassigned year
 * slots, and finally renumber sgno and sno. get_cc_nae2 packs one 통 row into the ヲ/レ-delimited
 * strings that those edits pass to save_sj_cut.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.subj_tong;
using sm_main;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.edjindoini;
using dravalio.web_hamsu;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.set_yeartimes;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.apply_guksun;
using dravalio.schoolmaster.sm_gong_hamsu;
using dravalio.schoolmaster.sm_hml_maker;
using System.Data.OleDb;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns false when a semester cannot be trimmed (too few surplus candidates) or when the
        /// user answers No in the fitting prompt; otherwise returns true. ahakgi 0 processes both
        /// semesters, and 1 or 2 processes only that one. ConyIndex_list holds the matching 0-based
        /// indexes, which select sj1.mdb or sj2.mdb and the [0]/[1] slot of every per-semester
        /// array below.
        /// </summary>
        public bool auto_adjust_tonghapsisu(int ahakgi, string ayearr, bool showmessage, bool show_autoadjustmessage)
        {
            // Nothing below changes this value, so every path that reaches the end returns true.
            bool P_TrueDbfalseExecl = true;
            List<int> ConyIndex_list = new List<int>(2);
            // Example: ahakgi 2 gives ConyIndex_list {1}, so only sj2.mdb is opened, cleaned,
            // counted and rewritten.
            if (ahakgi == 0)
            {
                ConyIndex_list.Add(0);
                ConyIndex_list.Add(1);
            }
            else
            {
                ConyIndex_list.Add(ahakgi - 1);
            }

            // These flags decide which semester's year_table scan, target total and sj connection
            // are computed. Both start true, so ahakgi 0 keeps both semesters.
            bool auto_adjust_all_1 = true; //1학기
            bool auto_adjust_all_2 = true; //2학기
            if (ahakgi == 1)
            {
                auto_adjust_all_1 = true;
                auto_adjust_all_2 = false;
            }
            else if (ahakgi == 2)
            {
                auto_adjust_all_1 = false;
                auto_adjust_all_2 = true;
            }
            else if (ahakgi == 0)
            {
                auto_adjust_all_1 = true;
                auto_adjust_all_2 = true;
            }

            // The order here fixes slots 0, 1 and 2 in every three-element count array. The counts
            // rely on get_index_tongsubj returning that same slot for each subject name.
            string[] tongsubj = new string[] { "바", "슬", "즐" };

            // schoolpsisu_list[h] is read at positions 2, 3 and 4 for 바, 슬 and 즐 of semester h, so
            // each of its two lists must have at least five entries.
            dravalio.schoolmaster.g_siilsu_get.Form1 Form1_siilsu = new g_siilsu_get.Form1(saeguntong: 1);
            List<int>[] schoolpsisu_list = Form1_siilsu.get_school_psisu_hakgi(ayearr);

            // For each semester and subject, y_banba_sisu counts year_table slots with ailsu '1'
            // or '5', and y_yeonba_sisu counts those with ailsu '4'.
            int[] y_banba_sisu_1 = new int[3];
            int[] y_banba_sisu_2 = new int[3];
            int[][] y_banba_sisu = new int[][] { y_banba_sisu_1, y_banba_sisu_2 };

            int[] y_yeonba_sisu_1 = new int[3];
            int[] y_yeonba_sisu_2 = new int[3];
            int[][] y_yeonba_sisu = new int[][] { y_yeonba_sisu_1, y_yeonba_sisu_2 };

            OleDbConnection ConnY = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + kjuclass.Form1.school_guri_folder + @"\bin_yty\year_table.mdb");
            ConnY.Open();

            //설정된 통합교과 (요사이) 시수를 구한다.
            string query4 = "Select st2 From time_table Where u1 = '2' ";
            OleDbCommand cmd4 = new OleDbCommand(query4, ConnY);
            // The st2 value of the time_table row with u1 = '2' is the boundary ano: slots below
            // it count as semester 1 and the rest as semester 2. The value is spliced into the SQL
            // text unquoted, so it has to be numeric. If no such row exists, reading reader4[0]
            // throws.
            OleDbDataReader reader4 = cmd4.ExecuteReader(); reader4.Read();
            string kk2 = reader4[0].ToString(); reader4.Close();
            if (auto_adjust_all_1)
            {
                // The ahakgi test repeats the flag, so this scan runs only when ahakgi is 0 or 1.
                if (ahakgi == 1 | ahakgi == 0)
                {
                    query4 = "Select ailsu, asubj From year_table Where (asubj in ('바', '슬', '즐'))  and (ano < " + kk2 + ") and (ailsu in('1', '4', '5')) order by ano";
                    cmd4 = new OleDbCommand(query4, ConnY);
                    reader4 = cmd4.ExecuteReader();
                    while (reader4.Read())
                    {
                        // A slot with ailsu '4' counts as yeonba; '1' and '5' both count as banba.
                        if (reader4[0].ToString() == "4")
                        {
                            y_yeonba_sisu[0][get_index_tongsubj(reader4[1].ToString())]++;
                        }
                        else
                        {
                            y_banba_sisu[0][get_index_tongsubj(reader4[1].ToString())]++;
                        }
                    }
                    reader4.Close();
                }
            }
            if (auto_adjust_all_2)
            {
                if (ahakgi == 2 | ahakgi == 0)
                {
                    // Same count for semester 2, starting at the boundary ano.
                    query4 = "Select ailsu, asubj From year_table Where (asubj in ('바', '슬', '즐'))  and (ano >= " + kk2 + ") and (ailsu in('1', '4', '5')) order by ano";
                    cmd4 = new OleDbCommand(query4, ConnY);
                    reader4 = cmd4.ExecuteReader();
                    while (reader4.Read())
                    {
                        if (reader4[0].ToString() == "4")
                        {
                            y_yeonba_sisu[1][get_index_tongsubj(reader4[1].ToString())]++;
                        }
                        else
                        {
                            y_banba_sisu[1][get_index_tongsubj(reader4[1].ToString())]++;
                        }
                    }
                    reader4.Close();
                }
            }
            ConnY.Close();

            int[] real_adj_sisu1 = new int[3];
            int[] real_adj_sisu2 = new int[3];
            // Per subject, these hold placed slots minus planned hours; a negative value means the
            // year table lacks hours for that subject.
            int[][] real_adj_sisu = new int[][] { real_adj_sisu1, real_adj_sisu2 }; //1,2학기 통합교과 순수시수

            int y_banba1 = 0, y_yeonba1 = 0, tong_ban1 = 0, y_tongtotsisu = 0,
                y_banba2 = 0, y_yeonba2 = 0, tong_ban2 = 0, t2_tongtotsisu = 0;

            // The two ints are copied into the array, so only y_tongtotsisu_haks[h] carries the
            // target totals set below. A semester whose flag is off keeps the value 0.
            int[] y_tongtotsisu_haks = new int[2] { y_tongtotsisu, t2_tongtotsisu };

            int y_banba_tonghap = 0; int y_banba_tonghap2 = 0;
            bool halfOneLessController1 = false, halfOneLessController2 = false;

            //연차사이 설정시수가 통합교과 시수보다 많은가를 구한다.  실제 연차시간표에 배치하는 통합교과 시수가 더 많아야 한다.
            for (int jj = 0; jj < tongsubj.Length; jj++)
            {
                // Worked example for semester 1: banba 바 10, 슬 8, 즐 12; yeonba 바 2, 슬 0, 즐 1;
                // planned 14, 10, 12. real_adj_sisu becomes -2, -2, 1, so y_banba_tonghap is -3,
                // y_banba1 is 30, y_yeonba1 is 3 and tong_ban1 is 36.
                real_adj_sisu[0][jj] = y_banba_sisu[0][jj] + y_yeonba_sisu[0][jj] - schoolpsisu_list[0][jj + 2];
                real_adj_sisu[1][jj] = y_banba_sisu[1][jj] + y_yeonba_sisu[1][jj] - schoolpsisu_list[1][jj + 2];

                y_banba1 = y_banba1 + y_banba_sisu[0][jj];
                y_banba2 = y_banba2 + y_banba_sisu[1][jj];
                y_yeonba1 = y_yeonba1 + y_yeonba_sisu[0][jj];
                y_yeonba2 = y_yeonba2 + y_yeonba_sisu[1][jj];
                tong_ban1 = tong_ban1 + schoolpsisu_list[0][jj + 2];
                tong_ban2 = tong_ban2 + schoolpsisu_list[1][jj + 2];
                y_banba_tonghap += real_adj_sisu[0][jj];
                y_banba_tonghap2 += real_adj_sisu[1][jj];
            }

            halfOneLessController1 = false; halfOneLessController2 = false;
            if (auto_adjust_all_1)
            {
                halfOneLessController1 = false;
                // With the example sum of -3, the year table falls short: the flag is raised and
                // the target y_tongtotsisu_haks[0] becomes 36 - 3 = 33. A zero or positive sum
                // would instead use the banba slot count, 30.
                if (y_banba_tonghap < 0)
                {
                    //배치된 통합교과 시수가 학기 시수보다 모자라면
                    halfOneLessController1 = true;
                    y_tongtotsisu_haks[0] = tong_ban1 - y_yeonba1;
                }
                else
                {
                    y_tongtotsisu_haks[0] = y_banba1;
                }
            }
            if (auto_adjust_all_2)
            {
                // Same rule for semester 2. The flags set here later decide whether the fitting
                // prompt appears and which half it refits.
                halfOneLessController2 = false;
                if (y_banba_tonghap2 < 0)
                {
                    halfOneLessController2 = true;
                    //배치된 통합교과 시수가 학기 시수보다 모자라면
                    y_tongtotsisu_haks[1] = tong_ban2 - y_yeonba2;
                }
                else
                {
                    y_tongtotsisu_haks[1] = y_banba2;
                }
            }


            int[] r_banba_sisu1 = new int[3];
            int[] r_banba_sisu2 = new int[3];
            int[][] r_banba_sisu = new int[][] { r_banba_sisu1, r_banba_sisu2 }; //1,2학기 통합교과 연차시간표에 기존 시수 배치된 상황
            int[] y_tong_randomarray_real1 = new int[3];
            int[] y_tong_randomarray_real2 = new int[3];
            int[][] y_tong_randomarray_real = new int[][] { y_tong_randomarray_real1, y_tong_randomarray_real2 };  //1,2학기 통합교과 연차시간표에 기존 시수를 제회한 나머지   

            // Each semester has its own progress database. A connection is opened only when its
            // flag is on, which matches ConyIndex_list for ahakgi 0, 1 and 2.
            string path1 = kjuclass.Form1.school_guri_folder + @"\bin_yty\sj1.mdb";
            OleDbConnection Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path1);
            if (auto_adjust_all_1) { Conn_sj1.Open(); }
            string path2 = kjuclass.Form1.school_guri_folder + @"\bin_yty\sj2.mdb";
            OleDbConnection Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path2);
            if (auto_adjust_all_2) { Conn_sj2.Open(); }

            OleDbConnection[] Conn_sjs = { Conn_sj1, Conn_sj2 };

            //초기화 시수 제거부터하자.  (연차시수배치(40100) 탭, 과거에 하다가 만게 남아있는 경우가 있음)
            string query1;
            OleDbCommand cmd1;
            // Rows with these sdan or ssub values are generated fillers. Without this delete, they
            // would be counted in deviding_sisu and r_banba_sisu below and would be copied again
            // on write-back.
            for (int ki = 0; ki < ConyIndex_list.Count; ki++)
            {
                query1 = "delete from 통 where sdan in ('학기말 총정리', '학기말 총 정리', '담임 재량') or ssub = '한 학기 동안 배운 내용 총정리하기'";
                cmd1 = new OleDbCommand(query1, Conn_sjs[ConyIndex_list[ki]]); cmd1.ExecuteNonQuery();
            }

            int[] deviding_sisu = new int[] { 0, 0 }; //통합교과 조정 시수(초입 년간 시수 조절)

            // deviding_sisu[h] becomes the number of 통 rows that remain, and r_banba_sisu[h]
            // counts those rows per subject by their ayoung value.
            for (int ki = 0; ki < ConyIndex_list.Count; ki++)
            {
                query1 = "Select count(sno) From 통";
                cmd1 = new OleDbCommand(query1, Conn_sjs[ConyIndex_list[ki]]);
                deviding_sisu[ConyIndex_list[ki]] = (int)cmd1.ExecuteScalar();

                query1 = "Select ayoung From 통";
                cmd1 = new OleDbCommand(query1, Conn_sjs[ConyIndex_list[ki]]);
                OleDbDataReader reader1 = cmd1.ExecuteReader();

                while (reader1.Read())
                {
                    r_banba_sisu[ConyIndex_list[ki]][get_index_tongsubj(reader1[0].ToString())]++;
                }
                reader1.Close();
            }

            // These values compare 통 rows plus yeonba slots with the planned hours: negative means
            // too few rows for a subject, positive means surplus rows. Continuing the example, 통
            // rows 바 11, 슬 9, 즐 10 give 11+2-14, 9+0-10 and 10+1-12, that is -1, -1, -1.
            for (int jj = 0; jj < tongsubj.Length; jj++)
            {
                if (auto_adjust_all_1)
                {
                    y_tong_randomarray_real[0][jj] = r_banba_sisu[0][jj] + y_yeonba_sisu[0][jj] - schoolpsisu_list[0][jj + 2];

                }

                if (auto_adjust_all_2)
                {
                    y_tong_randomarray_real[1][jj] = r_banba_sisu[1][jj] + y_yeonba_sisu[1][jj] - schoolpsisu_list[1][jj + 2];

                }
            }

            //동학년 반별시수를 모두 적용한다.   y_tong_randomarray_real
            List<string> subjlist1 = new List<string>(300);
            // subjlists, nogojung_syLists and sjgePsahnoLists are indexed by semester and filled
            // in parallel, one entry per 통 row in sno order. The write-back loop reads position i
            // of all three together, so any helper that edits them has to keep the three lists
            // aligned.
            List<string> jado_daewichlist1 = new List<string>(300);
            List<string>[] subjlists = { subjlist1, jado_daewichlist1 };
            List<string> reOrderlist1 = new List<string>(300);
            List<string> nogojung_syLis1 = new List<string>(300);
            List<string>[] nogojung_syLists = { reOrderlist1, nogojung_syLis1 };

            List<string> sjgePsahnoLis1 = new List<string>(300);
            List<string> sjgePsahnoLis2 = new List<string>(300);
            List<string>[] sjgePsahnoLists = { sjgePsahnoLis1, sjgePsahnoLis2 };


            //통합교과를 적용할 반 정보를 읽어온 다음 후처리 한다.( 연차차시 목록, 메타구조목록, 사용자정렬 먼저, 연차차시시간표 정보 )
            for (int kindex = 0; kindex < ConyIndex_list.Count; kindex++)
            {

                string query;
                // Column positions used below: 0 sdan, 2 sgs, 3 sgt, 4 sjun, 5 stjun, 7 sp_t, 8
                // sp3, 9 sgno, 10 sp1, 11 sp_i. ssub (1) and ayoung (6) go to their own lists.
                query = "Select sdan, ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3, sgno, sp1, sp_i From 통 order by sno";
                OleDbCommand cmd = new OleDbCommand(query, Conn_sjs[ConyIndex_list[kindex]]);
                OleDbDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    subjlists[ConyIndex_list[kindex]].Add(reader[1].ToString());
                    // A row with sp1 'g' is packed as nine レ-separated fields ending in 'g'. A row
                    // with a non-empty sp_i ends in that value instead. All other rows get seven
                    // fields and no sgno. On write-back, the field count and the 'g' marker choose
                    // the target column, so a value that contains 'レ' would shift the fields.
                    if (reader[10].ToString() == "g")
                    {
                        nogojung_syLists[ConyIndex_list[kindex]].Add(
                            reader[0].ToString() + "レ" +
                            reader[2].ToString() + "レ" +
                            reader[3].ToString() + "レ" +
                            reader[4].ToString() + "レ" +
                            reader[5].ToString() + "レ" +
                            reader[7].ToString() + "レ" +
                            reader[8].ToString() + "レ" +
                            reader[9].ToString() + "レ" +
                            reader[10].ToString());
                    }
                    else
                    {
                        if (reader[11].ToString() != "")
                        {
                            nogojung_syLists[ConyIndex_list[kindex]].Add(
                                reader[0].ToString() + "レ" +
                                reader[2].ToString() + "レ" +
                                reader[3].ToString() + "レ" +
                                reader[4].ToString() + "レ" +
                                reader[5].ToString() + "レ" +
                                reader[7].ToString() + "レ" +
                                reader[8].ToString() + "レ" +
                                reader[9].ToString() + "レ" +
                                reader[11].ToString());
                        }
                        else
                        {
                            nogojung_syLists[ConyIndex_list[kindex]].Add(
                                reader[0].ToString() + "レ" +
                                reader[2].ToString() + "レ" +
                                reader[3].ToString() + "レ" +
                                reader[4].ToString() + "レ" +
                                reader[5].ToString() + "レ" +
                                reader[7].ToString() + "レ" +
                                reader[8].ToString());
                        }
                    }
                    // This ayoung value is written back to the ayoung column. In the over-target
                    // branch, its trailing entries supply the subject names to reduce.
                    sjgePsahnoLists[ConyIndex_list[kindex]].Add(reader[6].ToString());
                }
                reader.Close();
            }

            // temp1 is declared outside the semester loop, so a value set while handling semester
            // 1 is still seen by the semester 2 test below.
            int temp1 = 0;

            //실제 연차차시 시간표에 배치된 통합교과의 반별 시수대비하여 차이가 나는 과목을 산출한다.( 반별 조정 시수 )
            for (int kk = 0; kk < ConyIndex_list.Count; kk++)
            {
                int conkey = ConyIndex_list[kk];
                List<string> reDuceList01 = new List<string>();
                List<string> reDuceList02 = new List<string>();
                // reDuceList01 gets one subject name per missing row and reDuceList02 one per
                // surplus row. With the example's -1, -1, -1, the first list is 바, 슬, 즐 and the
                // second stays empty.
                for (int jj = 0; jj < tongsubj.Length; jj++)
                {
                    if (y_tong_randomarray_real[conkey][jj] < 0)
                    {
                        int reduceChk1 = y_tong_randomarray_real[conkey][jj] * -1;
                        for (int ii = 0; ii < reduceChk1; ii++)
                        {
                            reDuceList01.Add(tongsubj[jj]);
                        }
                    }
                    else if (y_tong_randomarray_real[conkey][jj] > 0)
                    {
                        int reduceChk1 = y_tong_randomarray_real[conkey][jj];
                        for (int kk1 = 0; kk1 < reduceChk1; kk1++)
                        {
                            reDuceList02.Add(tongsubj[jj]);
                        }
                    }
                }

                // When 통 has no more rows than the target, k_temp filler rows are added. Example:
                // 30 rows against a target of 33 gives k_temp 3, filled with 바, 슬, 즐. Had
                // reDuceList01 held only one name, two '즐' entries would have been appended first.
                if (deviding_sisu[conkey] <= y_tongtotsisu_haks[conkey])
                {
                    int k_temp = y_tongtotsisu_haks[conkey] - deviding_sisu[conkey];  //적어도 시간표에 배치해야할 통합교과 시수.
                    for (int yy = k_temp - reDuceList01.Count; yy > 0; yy--)
                    {
                        reDuceList01.Add("즐");  //부자간이 모자라면  그냥 즐거운 생활 과목을 조절 대상으로 한다.
                    }

                    // The list is published through the static kjuclass.Form1.random_arry before
                    // the helper calls.
                    kjuclass.Form1.random_arry = reDuceList01; 

                    // Each pass consumes the front name. Any names beyond k_temp stay in
                    // reDuceList01, and they trigger the reduce-and-refill step below.
                    for (int ii = 0; ii < k_temp; ii++)
                    {
                        add_damimjaerang(subjlists[conkey], nogojung_syLists[conkey], sjgePsahnoLists[conkey], reDuceList01[0], 1);
                        reDuceList01.RemoveAt(0);
                    }
                }
                else
                {
                    // When 통 has more rows than the target, temp1 is the excess; for example, 35
                    // rows against 33 gives 2. The loop walks the ayoung values from position
                    // target to the end and adds each to reDuceList01. It also tops up
                    // reDuceList02 whenever that list falls behind, so reDuceList02 ends no
                    // shorter than reDuceList01.
                    temp1 = deviding_sisu[conkey] - y_tongtotsisu_haks[conkey];  //적어도 있어주어야 하는 통합교과 시수와 부자간 시수 차이 비교.
                    for (int ii = y_tongtotsisu_haks[conkey]; ii < sjgePsahnoLists[conkey].Count; ii++)  //통합교과 과목설정에서 늘리고 줄일수 있는 시수 과목( 바~활~슬~즐~ )을 채운다.
                    {
                        string chk1 = sjgePsahnoLists[conkey][ii];
                        reDuceList01.Add(chk1);
                        if (reDuceList02.Count < reDuceList01.Count) { reDuceList02.Add(chk1); }  //감량대상에 없는대상도 하나씩 넣어준다.
                    }
                }

                //통합교과 줄일만한 대상이 있다.=======================================================
                if (reDuceList01.Count > 0 | temp1 > 0)
                {
                    kjuclass.Form1.random_arry = reDuceList02;
                    // If there are fewer surplus names than names to refill, the semester cannot
                    // be balanced. Both connections are closed and the method returns false before
                    // any write-back, so 통 keeps only the filler-row deletion. With ahakgi 0,
                    // semester 1's in-memory edits are dropped as well.
                    if (reDuceList02.Count >= reDuceList01.Count)  //시수 충족되면 돌아가고
                    {
                        int k_count = reDuceList01.Count;
                        // images counts, per subject, the first reDuceList01.Count names of
                        // reDuceList02; for example, 바, 바, 즐 with two names to refill gives {2, 0,
                        // 0}. reduce_jindo_num is then called once for each subject with a
                        // non-zero count, and add_damimjaerang appends one row per name in
                        // reDuceList01.
                        int[] images = { 0, 0, 0 };
                        for (int ki = 0; ki < k_count; ki++)
                        {
                            images[get_index_tongsubj(reDuceList02[ki])]++;
                        }

                        for (int ii = 0; ii < tongsubj.Length; ii++)
                        {
                            if (images[ii] > 0)
                            {
                                reduce_jindo_num(images[ii], subjlists[conkey], nogojung_syLists[conkey], sjgePsahnoLists[conkey], true, tongsubj[ii], conkey.ToString(), ayearr,
                                    60, true, true, tongsubj[ii], Conn_sjs[conkey], false);
                            }
                        }

                        for (int ii = 0; ii < reDuceList01.Count; ii++)
                        {
                            add_damimjaerang(subjlists[conkey], nogojung_syLists[conkey], sjgePsahnoLists[conkey], reDuceList01[ii], 1);
                        }
                    }
                    else
                    {
                        Conn_sj1.Close(); Conn_sj2.Close(); return false;
                    }
                }
            }

            // Write-back: each touched semester's 통 is emptied and refilled from the three lists,
            // with sno numbered from 1 in list order. Entries whose subject is 'ヲヲ' are skipped
            // without using a number, so they drop out of the table and sno stays contiguous.
            for (int kk = 0; kk < ConyIndex_list.Count; kk++)
            {
                int kkindex = ConyIndex_list[kk];

                query1 = "delete from 통";
                cmd1 = new OleDbCommand(query1, Conn_sjs[kkindex]); cmd1.ExecuteNonQuery();
                int kkk = 1;
                for (int kk3 = 0; kk3 < subjlists[kkindex].Count; kk3++)
                {
                    string subj1 = subjlists[kkindex][kk3];
                    string[] chk1 = nogojung_syLists[kkindex][kk3].Split('レ');
                    string stjun1 = sjgePsahnoLists[kkindex][kk3];

                    if (subj1 != "ヲヲ")
                    {
                        // Nine fields mean the row carried sgno plus either sp1 'g' or an sp_i
                        // value, and the last field returns to the matching column. Seven fields
                        // restore columns only up to sp3. Single quotes are doubled because every
                        // value is spliced into the SQL text.
                        if (chk1.Length == 9)
                        {
                            if (chk1[8] == "g")
                            {
                                query1 = "insert into 통 (sno, sdan, ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3, sgno, sp1) values (" + kkk.ToString() +
                                    ", '" + chk1[0].Replace("'", "''") + "', '" + subj1.Replace("'", "''") + "', '" + chk1[1].Replace("'", "''") + "', '" +
                                    chk1[2].Replace("'", "''") + "', '" + chk1[3].Replace("'", "''") + "', '" + chk1[4].Replace("'", "''") + "', '" +
                                    stjun1.Replace("'", "''") + "', '" + chk1[5].Replace("'", "''") + "', '" + chk1[6].Replace("'", "''") + "', '" + chk1[7].Replace("'", "''") +
                                    "', '" + chk1[8].Replace("'", "''") + "')";
                            }
                            else
                            {
                                query1 = "insert into 통 (sno, sdan, ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3, sgno, sp_i) values (" + kkk.ToString() +
                                    ", '" + chk1[0].Replace("'", "''") + "', '" + subj1.Replace("'", "''") + "', '" + chk1[1].Replace("'", "''") + "', '" +
                                    chk1[2].Replace("'", "''") + "', '" + chk1[3].Replace("'", "''") + "', '" + chk1[4].Replace("'", "''") + "', '" +
                                    stjun1.Replace("'", "''") + "', '" + chk1[5].Replace("'", "''") + "', '" + chk1[6].Replace("'", "''") + "', '" + chk1[7].Replace("'", "''") +
                                    "', '" + chk1[8].Replace("'", "''") + "')";
                            }
                        }
                        else
                        {
                            query1 = "insert into 통 (sno, sdan, ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3) values (" + kkk.ToString() +
                                    ", '" + chk1[0].Replace("'", "''") + "', '" + subj1.Replace("'", "''") + "', '" + chk1[1].Replace("'", "''") + "', '" +
                                    chk1[2].Replace("'", "''") + "', '" + chk1[3].Replace("'", "''") + "', '" + chk1[4].Replace("'", "''") + "', '" +
                                    stjun1.Replace("'", "''") + "', '" + chk1[5].Replace("'", "''") + "', '" + chk1[6].Replace("'", "''") + "')";
                        }
                        cmd1 = new OleDbCommand(query1, Conn_sjs[kkindex]); cmd1.ExecuteNonQuery();
                        kkk++;
                    }
                }
            }

            Conn_sj1.Close();
            Conn_sj2.Close();

            //1,2학기 : 후처리 완료------------------------------------------------------
            int get_adj_half = 1;

            if (halfOneLessController1)
            {
                if (auto_adjust_all_1) { get_adj_half = 1; }
            }
            else if (halfOneLessController2)
            {
                if (auto_adjust_all_2) { get_adj_half = 2; }
            }

            if (halfOneLessController1 && halfOneLessController2)
            {
                if (ahakgi == 0)
                {
                    get_adj_half = 0;
                }
            }


            // The prompt appears only when the caller asks for it and a semester came up short.
            // Yes runs the year-table hour fitting and still returns true. No returns false. Any
            // other result falls through and returns true.
            if (show_autoadjustmessage && (halfOneLessController1 || halfOneLessController2))
            {
                kjuclass.Form1 f1 = new kjuclass.Form1(message_kinds: 2, Counting: true, poptext: " 통합교과(바,슬,즐)로 편성된 시수가 모자랍니다. 시수 자동맞춤을 실행할까요?  ", Textlist1: "예",
                    Textlist2: "아니오", Textlist3: "취소", Textalign: kjuclass.Form1.poptext_aligion.center)
                {
                    kju_margin_x = 20,
                    kju_image_view = true,
                    kju_image_size = new Size(40, 40),
                    kju_image = kjuclass.Form1.image_selection.Alert,
                    kju_Parent_location = this.Location,
                    kju_Parent_size = this.Size,
                    kju_X_move = -10
                };
                DialogResult kk1 = f1.ShowDialog();
                if (kk1 == DialogResult.Yes)
                {
                    set_yeartimes.Form1 Form1_yeartime = new set_yeartimes.Form1(1, this.Location, this.Size, true);
                    Form1_yeartime.set_yeartable_sisu_new(ayearr, false, true, get_adj_half);
                    Form1_yeartime.Dispose();
                }
                else if (kk1 == DialogResult.No)
                {
                    return false;
                }
                f1.Dispose();
            }
            return P_TrueDbfalseExecl;
        }

        /// <summary>
        /// Opens the main progress database (ConStr) and year_table.mdb for the four-argument
        /// overload, then closes both. A negative damjae returns false before anything is opened.
        /// </summary>
        public bool auto_reduce_tonghap_sj(int ahakgi, int damjae)
        {
            if (damjae < 0) { return false; }
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            OleDbConnection ConnY = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + kjuclass.Form1.school_guri_folder + @"\bin_yty\year_table.mdb");
            ConnY.Open();
            bool kk = auto_reduce_tonghap_sj(ahakgi, damjae, Conn, ConnY);
            Conn.Close();
            ConnY.Close();

            return kk;
        }
        /// <summary>
        /// Uses the caller's open progress connection and opens only year_table.mdb around the
        /// call.
        /// </summary>
        public bool auto_reduce_tonghap_sj(int ahakgi, int damjae, OleDbConnection Conn_sj)  //미배치 통합교과(바탕,놀즐,슬교) 자동제거
        {
            if (damjae < 0) { return false; }
            OleDbConnection ConnY = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + kjuclass.Form1.school_guri_folder + @"\bin_yty\year_table.mdb");
            ConnY.Open();
            bool tf = auto_reduce_tonghap_sj(ahakgi, damjae, Conn_sj, ConnY);
            ConnY.Close();
            return tf;
        }
        /// <summary>
        /// Matches one semester's 통 rows against the year_table slots that still have a blank sjg;
        /// damjae is subtracted from the number of slots to fill. Returns false when nothing needs
        /// changing, and true after removing duplicates or after cloning rows. ahakgi 2 reads the
        /// second semester; any other value reads the first.
        /// </summary>
        public bool auto_reduce_tonghap_sj(int ahakgi, int damjae, OleDbConnection Conn_sj, OleDbConnection Conny)
        {
            if (damjae < 0) { return false; }
            bool kkreturn = true;
            OleDbCommand cmdt = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conny);
            OleDbDataReader reader = cmdt.ExecuteReader(); reader.Read();
            // The boundary ano between semesters, as in auto_adjust_tonghapsisu. If the time_table
            // row is missing, reader[0] throws.
            string dan1semester2 = reader[0].ToString(); reader.Close();

            List<string> yearSubj_lis = new List<string>(200);
            List<string> yearNum_list = new List<string>(200);
            // Only slots with ailsu '1' or '5' are read here; '4' is excluded. Only slots whose
            // sjg is blank after trimming are kept below.
            string query = "Select asubj, ano, sjg From year_table Where ano < " + dan1semester2 + " and ailsu in ('1', '5') and asubj in ('바', '슬', '즐')";
            if (ahakgi == 2)
            {
                query = "Select asubj, ano, sjg From year_table Where ano >= " + dan1semester2 + " and ailsu in ('1', '5') and asubj in ('바', '슬', '즐')";
            }
            OleDbCommand cmd = new OleDbCommand(query, Conny);
            reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                if (reader[2].ToString().Trim() == "")
                {
                    yearSubj_lis.Add(reader[0].ToString());
                    yearNum_list.Add(reader[1].ToString());
                }
            }
            reader.Close();

            List<string> yearNum_list2 = new List<string>(300);
            int yness = 0;
            query = "Select ayoung, sgno, sp_i, sp1, sno2, sdan From 통 order by sno";
            OleDbCommand cmd2 = new OleDbCommand(query, Conn_sj);
            reader = cmd2.ExecuteReader();
            while (reader.Read())
            {
                // yness counts the 통 rows that have an ayoung and neither sp_i nor sp1, leaving
                // out summary and homeroom rows. Spaces are removed before the sdan comparison, so
                // both spellings of 학기말 총정리 match.
                if (reader[2].ToString() == "" && reader[3].ToString() == "" && reader[0].ToString() != "")
                {
                    string damim1 = reader[5].ToString().Replace(" ", "");
                    if (damim1 != "학기말총정리" && damim1 != "담임재량")
                    {
                        yearNum_list2.Add(reader[0].ToString()); yness++;
                    }
                }
            }
            reader.Close();
            // When the counts are equal there is nothing to balance, so the method stops with
            // false.
            if (yearSubj_lis.Count - yness == 0)
            {
                return false; //1학기 통합교과 학습목표가 하나도 설정되어 있지 않으면 진행하지 않는다.
            }

            // ok is the number of rows to clone: free slots minus matching rows minus damjae.
            // Example: 10 free slots, 3 rows and damjae 2 give ok 5; damjae 7 gives exactly 0 and
            // the method returns false.
            int ok = yearSubj_lis.Count - yness - damjae;
            if (ok == 0) { return false; }
            // With more rows than free slots, k_minus rows are candidates for removal.
            // yearNum_list3 collects the last k_minus ayoung values backwards, and yearNum_list5
            // restores their order. Example: ayoung 바, 슬, 즐, 바, 슬 against 3 slots gives k_minus 2
            // and yearNum_list5 바, 슬.
            if (yness > yearSubj_lis.Count)
            {
                //통합교과 적게 있는데 초등학교 일때 중복된 통합교과 삭제해줌.  (타교과에 배치된 연차시간표를 제거함)
                int k_minus = yness - yearSubj_lis.Count;
                List<string> yearNum_list3 = new List<string>(50);
                for (int j = yearNum_list2.Count - 1; j >= 0; j--)
                {
                    if (yearNum_list3.Count >= k_minus) { break; }
                    yearNum_list3.Add(yearNum_list2[j]);
                }
                List<string> yearNum_list5 = new List<string>(50);
                for (int j = yearNum_list3.Count - 1; j >= 0; j--)
                {
                    yearNum_list5.Add(yearNum_list3[j]);
                }
                List<string> compList = new List<string>(50), compList2 = new List<string>(50);
                List<string> sno2List = new List<string>(50), sno2List2 = new List<string>(50), sno2List3 = new List<string>(50),
                    dupsno2List2 = new List<string>(50), pasteList2 = new List<string>(50);

                query = "Select ayoung, sgno, sp_i, sp1, sno2, sdan, ssub From 통 order by sno";
                cmd2 = new OleDbCommand(query, Conn_sj);
                reader = cmd2.ExecuteReader();
                // This scan also requires sgno to be set. A row is a duplicate when a row seen
                // earlier had the same ayoung, sdan and get_continue_nae(ssub) key. Each duplicate
                // queues its own sno2 in pasteList2 and the earlier row's sno2 in sno2List3. It
                // also consumes one occurrence of its ayoung from yearNum_list5, which limits
                // removals to the subjects and counts listed there.
                while (reader.Read())
                {
                    if (reader[1].ToString() != "" && reader[2].ToString() == "" && reader[3].ToString() == "" && reader[0].ToString() != "")
                    {
                        string damim1 = reader[5].ToString().Replace(" ", "");
                        if (damim1 != "학기말총정리" && damim1 != "담임재량")
                        {
                            int pol = yearNum_list5.IndexOf(reader[0].ToString());
                            if (pol != -1)
                            {
                                string comp1 = reader[0].ToString() + "_" + reader[5].ToString() + "_" + SubjectNameHelper.get_continue_nae(reader[6].ToString());
                                int lxc = compList.IndexOf(comp1);
                                if (lxc != -1)
                                {
                                    pasteList2.Add(reader[4].ToString());
                                    sno2List3.Add(sno2List[lxc]);
                                    yearNum_list5.RemoveAt(pol);
                                }
                                else
                                {
                                    compList.Add(comp1); sno2List.Add(reader[4].ToString());
                                }
                            }
                        }
                    }
                }
                reader.Close();

                //중복되는 삭제-----------------------------------------------------------
                foreach (string s0 in pasteList2)
                {
                    // get_cc_nae2 runs before the delete so the row can still be read. Its first
                    // string goes to dupsno2List2 in the same order as sno2List3, so index i of
                    // both lists refers to the same duplicate pair.
                    string[] s1 = get_cc_nae2(s0, false, Conn_sj);
                    dupsno2List2.Add(s1[0]);

                    //중복된 통합교과를 제거한다
                    query = "delete from 통 where sno2 = " + s0;
                    cmd2 = new OleDbCommand(query, Conn_sj); cmd2.ExecuteNonQuery();
                }

                //재정비 된 줄이군요
                foreach (string s0 in sno2List3)
                {
                    // compList2 receives the kept row's current data and sno2List2 the adjusted
                    // form. Because this read happens before the update below, compList2 still
                    // holds the stjun value from before the update.
                    string[] s1 = get_cc_nae2(s0, true, Conn_sj);
                    compList2.Add(s1[0]);
                    sno2List2.Add(s1[1]);

                    query = "Select stjun From 통 where sno2 =" + s0;
                    cmd2 = new OleDbCommand(query, Conn_sj);
                    OleDbDataReader reader2 = cmd2.ExecuteReader();
                    while (reader2.Read())
                    {
                        // The stored stjun is replaced with the get_bigo_reduce result for each
                        // row that carries this sno2.
                        string biggo1 = get_bigo_reduce(reader2[0].ToString());
                        query = "update 통 set stjun = '" + biggo1.Replace("'", "''") +
                            "' where sno2 = " + s0;
                        cmd2 = new OleDbCommand(query, Conn_sj);  //연차준비물 정보 저장
                        cmd2.ExecuteNonQuery();
                    }
                    reader2.Close();
                }


                for (int i = 0; i < sno2List2.Count; i++)
                {
                    // Each split follows get_cc_nae2's layout: [0] sdan, [1] the レ-joined
                    // sdan/sgs/sgt/sjun/stjun/sp_t/sp3 record, [2] ssub, [3] ayoung, [4] sno.
                    string[] arr1 = compList2[i].Split('ヲ');
                    string[] arr2 = dupsno2List2[i].Split('ヲ');
                    string[] arr3 = sno2List2[i].Split('ヲ');

                    //순수한 통합교과 이외는 모두 바뀌어 치워졌어야 한다.
                    string ayoung = arr3[0].Replace("'", "''");
                    string ssub = arr3[2].Replace("'", "''");
                    string stjun = arr3[1].Replace("'", "''");
                    string sjg = arr3[3].Replace("'", "''");

                    save_sj_cut(ayoung, ssub, stjun, sjg, arr1[0].Replace("'", "''"), arr1[2].Replace("'", "''"), arr1[1].Replace("'", "''"),
                        arr1[3].Replace("'", "''"), arr2[0].Replace("'", "''"), arr2[2].Replace("'", "''"), arr2[1].Replace("'", "''"),
                        arr2[3].Replace("'", "''"), int.Parse(arr3[4]), "통", ahakgi.ToString(), "연차시", Conn_sj);

                }
                // The duplicate path ends here, so no rows are cloned and sgno and sno are not
                // renumbered.
                return true;
            }
            else
            {
                // Example: 5 free slots, 3 rows and damjae 4 give ok -2, which is raised to 4.
                // With 10 slots, 3 rows and damjae 2, ok stays 5.
                if (ok < damjae)
                {
                    ok = damjae;//다 줄이고 예외적으로 줄일 만한 것이 있을 때.
                }
            }

            // yearSubjList2 takes the first ok subjects among the last ok2 free slots, in year
            // order. Example: 10 slots with yness 3 give ok2 7 (slots 4 to 10), and ok 5 keeps
            // slots 4 to 8. An ok larger than ok2 is capped by the length of yearSubjList1.
            int ok2 = yearSubj_lis.Count - yness;

            List<string> yearSubjList1 = new List<string>(50);
            for (int i = yearSubj_lis.Count - 1; i >= 0; i--)
            {
                if (yearSubjList1.Count >= ok2) { break; }
                yearSubjList1.Add(yearSubj_lis[i]);
            }

            List<string> yearSubjList2 = new List<string>(50);
            for (int i = yearSubjList1.Count - 1; i >= 0; i--)
            {
                if (yearSubjList2.Count >= ok) { break; }
                yearSubjList2.Add(yearSubjList1[i]);
            }

            List<string> nogojung_num_list = new List<string>(30);
            List<string> sno2_list = new List<string>(30);
            List<string> sno2_list1 = new List<string>(30);
            List<string> sno2_list2 = new List<string>(30);
            List<string> sno2_list3 = new List<string>(30);
            List<string>[] sno2_list_total = { sno2_list1, sno2_list2, sno2_list3 };

            // nogojung_num_list and sno2_list record every qualifying row in sno order, homeroom
            // rows included. Only the other rows go into the per-subject pools.
            query = "Select ayoung, sgno, sp_i, sp1, sno2, sdan From 통 order by sno";
            OleDbCommand cmd3 = new OleDbCommand(query, Conn_sj);
            reader = cmd3.ExecuteReader();
            while (reader.Read())
            {
                if (reader[1].ToString() != "" && reader[2].ToString() == "" && reader[3].ToString() == "" && reader[0].ToString() != "")
                {
                    nogojung_num_list.Add(reader[1].ToString());
                    sno2_list.Add(reader[4].ToString());
                    string damim1 = reader[5].ToString().Replace(" ", "");
                    if (damim1 != "학기말총정리" && damim1 != "담임재량")
                    {
                        // get_idx_bsj maps ayoung to pool 0, 1 or 2. Any other index throws here,
                        // outside the try block.
                        int conkey = get_idx_bsj(reader[0].ToString());
                        sno2_list_total[conkey].Add(reader[4].ToString());
                    }
                }
            }
            reader.Close();

            List<string> observarList1 = new List<string>(30);
            List<string> observarList2 = new List<string>(30);
            List<string> observarList3 = new List<string>(30);
            List<string>[] obser_list_total = { observarList1, observarList2, observarList3 };
            set_random_arry(sno2_list1); set_random_arry(sno2_list2); set_random_arry(sno2_list3);  //바탕 무작위하게
            // Each pool is repeated ok times, so one subject can receive more clones than it has
            // rows; for example, a 바 pool of 2 rows with ok 5 yields ten entries.
            for (int ki = 0; ki < obser_list_total.Length; ki++)
            {
                for (int kj = 0; kj < ok; kj++)
                {
                    for (int kk = 0; kk < sno2_list_total[ki].Count; kk++)
                    {
                        obser_list_total[ki].Add(sno2_list_total[ki][kk]);   //1바, 2슬, 3즐
                    }
                }
            }

            //통합교과에서 총 ok 갯수만큼 과목을 줄인 후 보완하고  증배 과목에 적용한다.  바탕,슬교,즐생은 통합처리
            foreach (string ys in yearSubjList2)
            {

                // For each chosen slot, the next sno2 in that subject's pool is cloned. The clone
                // keeps the same sno and gets stjun '◆재구성(증배)', a null sp_i and sgno '0000';
                // get_mm_nae2 and save_sj_double then record the doubling. An empty pool skips the
                // slot, and any exception is swallowed so the remaining slots still run.
                try
                {
                    int conkey = get_idx_bsj(ys);  //바, 슬, 즐 의 인덱스

                    if (obser_list_total[conkey].Count > 0)
                    {
                        string sno2 = obser_list_total[conkey][0];
                        obser_list_total[conkey].RemoveAt(0);

                        query = "Select sno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, aweekt, ayoung, sp_t, " +
                            "sp1, sp2, sp3, h From 통 where sno2 = " + sno2;
                        OleDbCommand cmd4 = new OleDbCommand(query, Conn_sj);
                        reader = cmd4.ExecuteReader();
                        while (reader.Read())
                        {
                            query = "insert into 통 (sno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, aweekt, ayoung, " +
                                "sp_t, sp1, sp2, sp3, h, sp_i, sgno) values(" + reader[0].ToString() +
                                ", '" + reader[1].ToString().Replace("'", "''") +
                                "', '" + reader[2].ToString().Replace("'", "''") + "', '" +
                                reader[3].ToString().Replace("'", "''") + "', '" +
                                reader[4].ToString().Replace("'", "''") + "', '" +
                                reader[5].ToString().Replace("'", "''") + "', '" +
                                reader[6].ToString().Replace("'", "''") + "', '" +
                                reader[7].ToString().Replace("'", "''") + "', '◆재구성(증배)', '" +
                                reader[9].ToString().Replace("'", "''") + "', '" +
                                reader[10].ToString().Replace("'", "''") + "', '" +
                                reader[11].ToString().Replace("'", "''") + "', '" +
                                reader[12].ToString().Replace("'", "''") + "', '" +
                                reader[13].ToString().Replace("'", "''") + "', '" +
                                reader[14].ToString().Replace("'", "''") + "', '" +
                                reader[15].ToString().Replace("'", "''") + "', '" +
                                reader[16].ToString().Replace("'", "''") + "', null, '0000')";
                            new OleDbCommand(query, Conn_sj).ExecuteNonQuery();

                            List<string> s0 = get_mm_nae2(reader[0].ToString(), reader[1].ToString(), reader[2].ToString(), reader[5].ToString(),
                                reader[6].ToString(), reader[7].ToString(), reader[8].ToString(), reader[11].ToString(), reader[12].ToString(), reader[15].ToString());
                            save_sj_double(s0[0], s0[1], s0[2], s0[3], s0[4], s0[5], s0[6], s0[7], s0[8], s0[9], s0[10], s0[11],
                                int.Parse(s0[12]), "통", ahakgi.ToString(), "", Conn_sj);
                        }
                        reader.Close();
                    }
                }
                catch { }
            }


            //옮긴 번호로 수정해줍니다.
            int k = 0;
            // The original sgno values in nogojung_num_list are handed out again, in sno, sno2
            // order, to every tracked row and every clone marked '0000'. Once the list runs out,
            // later qualifying rows keep their current sgno; for example, 4 numbers and 2 clones
            // leave the last 2 qualifying rows unchanged.
            query = "Select sno, sgno, sno2 From 통 order by sno, sno2";
            OleDbCommand cmd5 = new OleDbCommand(query, Conn_sj);
            reader = cmd5.ExecuteReader();
            while (reader.Read())
            {
                if (sno2_list.Contains(reader[2].ToString()) || reader[1].ToString() == "0000")
                {
                    if (k >= nogojung_num_list.Count)
                    {
                        break;
                    }
                    query = "update 통 set sgno = '" + nogojung_num_list[k] + "' where sno2 = " + reader[2].ToString();
                    new OleDbCommand(query, Conn_sj).ExecuteNonQuery();
                    k++;
                }

            }
            reader.Close();

            // sno is rewritten as 1, 2, 3 and so on in sno, sno2 order, which separates each clone
            // from the original whose number it shared.
            k = 1;
            query = "Select sno2 From 통 order by sno, sno2";
            OleDbCommand cmd6 = new OleDbCommand(query, Conn_sj);
            reader = cmd6.ExecuteReader();
            while (reader.Read())
            {
                query = "update 통 set sno = " + k + " where sno2 = " + reader[0].ToString();
                new OleDbCommand(query, Conn_sj).ExecuteNonQuery();
                k++;
            }
            reader.Close();

            return kkreturn;
        }

        /// <summary>
        /// Packs the 통 row found by sno2 into 'ヲ'-separated strings: sdan, then
        /// sdan/sgs/sgt/sjun/stjun/sp_t/sp3 joined by 'レ', then ssub, ayoung and sno. With notdell
        /// true, the second string has the same shape, with stjun passed through get_bigo_reduce,
        /// ssub through fix_yunchasi_one and sno lowered by one; otherwise it stays empty. If
        /// several rows match, the last one wins; if none match, both strings are empty.
        /// </summary>
        private string[] get_cc_nae2(string sno2, bool notdell, OleDbConnection Conn)
        {
            string s1 = "";
            string s2 = "";
            OleDbCommand cmd = new OleDbCommand("Select sno, sdan, ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3 " +
                "From 통 Where sno2 =" + sno2, Conn);
            OleDbDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                s1 = reader[1].ToString() + "ヲ" +
                    reader[1].ToString() +
                    "レ" + reader[3].ToString() + "レ" +
                    reader[4].ToString() + "レ" +
                    reader[5].ToString() + "レ" +
                    reader[6].ToString() + "レ" +
                    reader[8].ToString() + "レ" +
                    reader[9].ToString() + "ヲ" +
                    reader[2].ToString() + "ヲ" +
                    reader[7].ToString() + "ヲ" +
                    reader[0].ToString();

                if (notdell)
                {
                    // sno must parse as an integer here; for example, sno 12 is packed as 11.
                    int bnno = int.Parse(reader[0].ToString()) - 1;
                    string biggo = get_bigo_reduce(reader[6].ToString());
                    s2 = reader[1].ToString() + "ヲ" +
                        reader[1].ToString() +
                        "レ" + reader[3].ToString() + "レ" +
                        reader[4].ToString() + "レ" +
                        reader[5].ToString() + "レ" + biggo + "レ" +
                        reader[8].ToString() + "レ" +
                        reader[9].ToString() + "ヲ" +
                        fix_yunchasi_one(reader[2].ToString()) + "ヲ" +
                        reader[7].ToString() + "ヲ" +
                        bnno.ToString();
                }
            }
            reader.Close();
            return new string[] { s1, s2 };
        }
    }
}
