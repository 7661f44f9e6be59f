/*
 * Rewrites one subject's lesson-plan table in an OLE DB database so that a clicked lesson can be
 * moved up, a run of consecutive sessions can be shortened, or a lesson can be doubled into a
 * consecutive pair. Each routine opens its own connection and reads every row ordered by sno into
 * a list of delimiter-joined strings. It edits that list in memory and writes it back by sno equal
 * to list position plus one; when the list has grown, it inserts one row at the end. The codes 통,
 * 바, 슬 and 즐 all resolve to the 통 table, whose rows also carry ayoung. Consecutive sessions are
 * recognised by a trailing "-n-" on the ssub text, and the clicked row is found from click_tag
 * through arrsubsun or, for 통, set_tongindex.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;

using dravalio.schoolmaster.edjindo2_form;
using dravalio.schoolmaster.kjuclass;

namespace weekmain_com
{
    public sealed partial class weekmain_com : System.Windows.Forms.UserControl
    {
        //clickchasi는 첫차시 옮기기 기능중에서 마지막에 한시간 더 늘리려고 할때 필요함 왜냐하면 마지막 차시면 안되므로
        private bool move_chasi_forward(string subjj, bool clickchasi)
        {
            bool tong = false;
            // All four codes share the 통 table. tong then switches later steps to the row layout
            // that includes ayoung, and turns on the closing-row repair around last_sigan_point.
            if (subjj == "통" || subjj == "바" || subjj == "슬" || subjj == "즐") { tong = true; subjj = "통"; }

            // The value minus one is used as a 0-based index into the full table order. It is
            // compared with the read counter ii below, not with positions in arrsubj.
            int click_subj_sno = arrsubsun[int.Parse(click_tag)] - 1;//교과별번호
            if (tong) { click_subj_sno = set_tongindex(arranow[int.Parse(click_tag)]) - 1; }//통합번호

            List<string> arrsubj = new List<string>(200);
            List<string> arrsubj_subj = new List<string>(200);
            List<string> arrsubj_num = new List<string>(200);
            List<string> arrsgs_num = new List<string>(200);
            List<string> arrsubj_gubun = new List<string>(200);
            List<string> arrsubj_last = new List<string>(200);
            // day_sunse keeps the original table index of every row whose sp_i is set, and
            // day_sunse_subj keeps the matching joined row. These rows stay out of arrsubj and are
            // put back at the same indexes before writing.
            List<int> day_sunse = new List<int>(10);
            List<string> day_sunse_subj = new List<string>(10);
            int siginum = -1;//몇개의 시간이 있나 공강시간이 있으면 그것을 갯수에 포함하려고 할때 사용함
            int siginum2 = -1;//처음으로 몇번째 시간이 있는지 알려주는 것으로 공강시간을 제외하려고 할 때 사용함
            int last_sigan_point = -1;//1교시에 있는 시간(진도만 있는 것이 아님)중에서 맨 마지막 시간이 어디까지인지 가리킴 (후배치에 사용됨)

            System.Data.OleDb.OleDbConnection con = new System.Data.OleDb.OleDbConnection(ConStr);
            con.Open();

            // The twelve selected columns fix the field order of each joined row: index 7 is sgno,
            // 8 ayoung, 10 sp_i and 11 sp3. Later Split('レ') lookups and the closing row depend on
            // this order.
            string sql = "Select sdan, ssub, sgs, sgt, sjun, stjun, sil, sgno, ayoung, sp_t, sp_i, sp3 From " + subjj + " order by sno";
            int ii = 0;
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, con);
            System.Data.OleDb.OleDbDataReader rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                //이제 sp_t와 sp_i에도 nul이 들어 있는 경우가 있으므로
                string sp_i_est = rd[10].ToString(); if (sp_i_est == "") sp_i_est = "null";
                // An empty sp_i becomes the text null so that the UPDATE below, which writes sp_i
                // unquoted, stores a database NULL. Any other sp_i value is also written unquoted.
                string one_string_sorting = rd[0].ToString() + "レ" + rd[1].ToString() + "レ" + rd[2].ToString() + "レ" + rd[3].ToString() + "レ" + rd[4].ToString() + "レ" + rd[5].ToString() + "レ" + rd[6].ToString() + "レ" + rd[7].ToString() + "レ" + rd[8].ToString() + "レ" + rd[9].ToString() + "レ" + sp_i_est + "レ" + rd[11].ToString();
                // Only rows with an empty sp_i take part in the shifting. siginum2,
                // last_sigan_point and aa are all indexes into arrsubj, not into the full table.
                if (sp_i_est == "null")
                {
                    arrsubj.Add(one_string_sorting);

                    arrsubj_num.Add(rd[0].ToString());
                    arrsubj_subj.Add(rd[1].ToString());
                    arrsubj_last.Add(rd[8].ToString());

                    // siginum2 ends as the arrsubj index of the last kept row at or before the
                    // clicked table row. Example: click_subj_sno 4 with one sp_i row at table
                    // index 2 keeps rows 0, 1, 3 and 4, so siginum2 ends at 3.
                    if (ii <= click_subj_sno) { siginum2++; }

                    if (rd[7].ToString() != "") last_sigan_point++;//1교시에 있는 시간(진도만 있는 것이 아님)중에서 맨 마지막 시간이 어디까지인지 가리킴
                }
                else
                {
                    day_sunse.Add(ii);
                    day_sunse_subj.Add(one_string_sorting);
                }

                arrsgs_num.Add(rd[7].ToString());
                arrsubj_gubun.Add(rd[8].ToString());

                // siginum counts the rows with a non-empty sgno across the whole table, set-aside
                // rows included, and ends one below that count.
                if (rd[7].ToString() != "") siginum++;

                ii++;
            }
            rd.Close(); 

            //우선 이전 시간이 이어지는지 검사한다.
            //이어지는 차시라면 이 시간 앞으로 이전 시간을 가져오는 것은 불가능하다.
            string acitivity_id = "즐";//바슬즐(창체의 것) 들어오면 즐
            // sdan and ssub of the clicked row. The continuation search below uses them to skip
            // earlier rows that belong to the same group as the clicked lesson.
            string beforenae = arrsubj_num[siginum2];
            string before3 = arrsubj_subj[siginum2];

            // click_subj_sno is a table index and siginum is one below the number of sgno-bearing
            // rows. When those rows lead the table, equality means the clicked row sits in the
            // last such slot, so there is no later slot and both modes stop here.
            if (click_subj_sno == siginum)
            {
                if (clickchasi)
                {
                    show_popup_message("진도의 마지막 시간이기 때문에 차시를 늘릴 수가 없습니다.", Form1.image_selection.Cancel);
                }
                else
                {
                    show_popup_message("현재가 진도표의 마지막 시간이기 때문에 다음 차시로 옮길 수는 없습니다.", Form1.image_selection.Cancel);
                }
                return false;
            }

            // 99999 marks that no row to remove has been found yet. Both searches and the fallback
            // below test against it.
            int aa = 99999;
            if (clickchasi)
            {
                // To extend the clicked session, the clicked row itself is removed, and its ayoung
                // is kept so the closing row can carry it.
                aa = siginum2;//(클릭한 해당 차시)

                string address_check = arrsubj[aa];

                acitivity_id = arrsubj_last[aa];//복구해주려면 바슬즐이 있던 곳의 ayoung을 저장해 놓아야 한다.
            }
            else
            {
                // Otherwise the row to drop is searched only among rows before the clicked one.
                // The first choice is a 담임 재량 row or the 학기말 총정리 review row. Removing such a row
                // lets the clicked lesson and everything after it move up one slot.
                for (int i = 0; i < siginum2; i++)
                {
                    if (arrsubj_num[i] == "담임 재량" || (arrsubj_num[i] == "학기말 총정리" && arrsubj_subj[i] == "한 학기 동안 배운 내용 총정리하기"))
                    {
                        string address_check = arrsubj[i];//디버깅용임

                        aa = i;

                        // A non-통 table does not need ayoung, so the loop stops at once. For 통 the
                        // loop first records the row's ayoung for the closing row.
                        if (!tong) break;

                        acitivity_id = arrsubj_last[i];
                        break;
                    }
                }
                // Second choice: the first earlier row that get_continue_nae_chasi marks as
                // consecutive and whose sdan or get_continue_nae text differs from the clicked
                // row's. This keeps a session of the clicked lesson's own group from being taken.
                if (aa == 99999)
                {
                    string chasi_one = get_continue_nae(before3);
                    for (int i = 0; i < siginum2; i++)
                    {
                        string aiSj = arrsubj_subj[i];
                        string aiSj2 = arrsubj_last[i];
                        if (get_continue_nae_chasi(aiSj) != "0")
                        {
                            if (beforenae != arrsubj_num[i] || chasi_one != get_continue_nae(arrsubj_subj[i]))
                            {
                                string address_check = arrsubj[i];
                                aa = i;

                                if (!tong) break;

                                acitivity_id = arrsubj_last[i];
                                break;
                            }
                        }
                    }
                }

                // When no removable row exists, the connection is closed before returning. The 통
                // table only reports this; other subjects pass the work to
                // edjindo.reduce_jindo_num_raper with the first character of comboBox2.Text and
                // the current click_subj_sno.
                if (aa == 99999)
                {
                    //적당한 곳을 찾아내지 못한 경우
                    //자동으로 조정을 못해서 조정을 할 수 없는 경우

                    con.Close();

                    if (tong)
                    {
                        show_popup_message("자동으로 줄일 수 있는 진도표를 찾지 못했습니다. 학습내용을 더블 클릭하여 진도표를 직접 수정하시기 바랍니다.", Form1.image_selection.Cancel);
                        return false;
                    }
                    else
                    {
                        string one = comboBox2.Text[0].ToString();
                        edjindo ed = new edjindo(1);
                        int ck = ed.reduce_jindo_num_raper(1 /*schnm_type*/, false /*subj_only_one*/, true /*showmessage*/, subjj, one, ayear, 100, true, true, "", click_subj_sno);
                        ed.Dispose();
                        // Only a result of 1 counts as success; any other value returns false.
                        if (ck == 1) 
                        {
                            return true;
                        }
                        else 
                        {
                            return false;
                        }
                    }
                }
            }

            // aa is an arrsubj index, so the set-aside sp_i rows are not affected by this removal.
            arrsubj.RemoveAt(aa);
            // The closing row splits into twelve fields like the rows read above. Fields 2 to 9
            // are empty, field 10 is null so sp_i becomes NULL, and sp3 is empty. The 통 form puts
            // acitivity_id in field 8 as ayoung.
            string oneline_end = "학기말 총정리レ한 학기 동안 배운 내용 총정리하기レレレレレレレレレnullレ";
            if (tong) { oneline_end = "학기말 총정리レ한 학기 동안 배운 내용 총정리하기レレレレレレレ" + acitivity_id + "レレnullレ"; }
            if (tong)
            {
                // last_sigan_point was counted before the removal, so it now indexes the row that
                // moved up into the last sgno-bearing kept position, provided those rows come
                // first. The block below makes that position hold a row with acitivity_id as
                // ayoung that is neither 학기말 총정리 nor 담임 재량.
                if (arrsubj.Count > last_sigan_point)
                {
                    //맨 마지막이 창체가 아닌 경우는 창체의 이상으로 보지 않음 현재는 창체 통합만 한번 맨 마지막에 나와도 정정하려 함
                    string ayoung_st = arrsubj[last_sigan_point].Split('レ')[8].Trim();
                    string nowdan = arrsubj[last_sigan_point].Split('レ')[0].Trim();
                    // If the row already in place qualifies, the closing row simply goes to the
                    // end of the list.
                    if (ayoung_st == acitivity_id && nowdan != "학기말 총정리" && nowdan != "담임 재량")
                    {
                        arrsubj.Add(oneline_end);
                    }
                    else
                    {
                        // Otherwise the code looks for the first later row with the same ayoung
                        // that is neither a review nor a 담임 재량 row and is not a consecutive
                        // session. That row is moved into the position and the closing row is
                        // appended.
                        int need_point = last_sigan_point + 1;
                        bool repair = false;
                        for (int i = need_point; i < arrsubj.Count; i++)
                        {
                            string[] two = arrsubj[i].Split('レ');
                            if (two[8] == acitivity_id && two[0] != "학기말 총정리" && two[0] != "담임 재량" && get_continue_nae_chasi(two[1]) == "0")
                            {
                                string chasi_begin_change = arrsubj[i];
                                arrsubj.RemoveAt(i);
                                arrsubj.Insert(last_sigan_point, chasi_begin_change);
                                arrsubj.Add(oneline_end);
                                repair = true;
                                break;
                            }

                        }
                        if (repair == false)
                        {
                            // When no such row exists, the closing row itself fills the position
                            // and the rows after it shift down one.
                            arrsubj.Insert(last_sigan_point, oneline_end);
                        }
                    }
                }
                else
                {
                    arrsubj.Add(oneline_end);
                }
            }
            else
            {
                arrsubj.Add(oneline_end);
            }
            // Reinserting in ascending order of original index restores each set-aside row to its
            // old position. Example: rows from indexes 2 and 5 go in at 2 and then at 5, and the
            // second lands at 5 again because the first insert has already shifted the list.
            for (int i = 0; i < day_sunse.Count; i++)
            {
                int nowp = day_sunse[i];
                arrsubj.Insert(nowp, day_sunse_subj[i]);
            }

            int i3 = 0;
            int i4 = 1;
            // The loop covers every row, including the last one (sno = Count). One row was removed
            // and one closing row added, so the list length matches the table.
            for (i3 = 0; i3 < arrsubj.Count; i3++)
            {
                string[] one_oneone = arrsubj[i3].Split('レ');
                // sgno is not in the SET list, so each sno keeps its sgno while the content moves.
                // This is what moves every lesson after the removed row into the previous sgno
                // slot. sp_i is written without quotes, so the null text becomes NULL.
                sql = "update " + subjj + " set sdan = '" + one_oneone[0].Replace("'", "''") + "', ssub = '" + one_oneone[1].Replace("'", "''") + "', sgs = '" + one_oneone[2].Replace("'", "''") + "', sgt = '" + one_oneone[3].Replace("'", "''") + "', sjun = '" + one_oneone[4].Replace("'", "''") + "', stjun = '" + one_oneone[5].Replace("'", "''") + "', sil = '" + one_oneone[6].Replace("'", "''") + "', ayoung = '" + one_oneone[8].Replace("'", "''") + "', sp_t = '" + one_oneone[9].Replace("'", "''") + "', sp_i = " + one_oneone[10] + ", sp3 = '" + one_oneone[11].Replace("'", "''") + "' where sno = " + i4.ToString();
                new System.Data.OleDb.OleDbCommand(sql, con).ExecuteNonQuery();
                i4++;
            }
            // setting_con_chasi_fix runs on the same still-open connection after all updates and
            // before the connection is closed.
            setting_con_chasi_fix(subjj, "", con);
            con.Close();

            return true;
        }

        private bool delete_one_time(string subjj /*clickchasi를 쓰지 않은 것은 후배치를 위해서*/)
        {
            // continuechasi_nae_num must hold a ロ-separated value. "0", or a value without ロ,
            // stops the method before anything is read.
            if (continuechasi_nae_num == "0" || !continuechasi_nae_num.Contains("ロ"))
            {
                show_popup_message("현재 차시는 연차시가 아닙니다.", Form1.image_selection.Cancel);
                return false;
            }

            bool tong = false;
            if (subjj == "통" || subjj == "바" || subjj == "슬" || subjj == "즐") { tong = true; subjj = "통"; }

            bool go_stop = false; //작업을 했으면 true
            int click_subj_sno = arrsubsun[int.Parse(click_tag)] - 1;//교과별번호
            if (tong) { click_subj_sno = set_tongindex(arranow[int.Parse(click_tag)]) - 1; }//통합번호

            List<string> arrsubj = new List<string>(200);
            List<string> arrsgs_num = new List<string>(200);
            System.Data.OleDb.OleDbConnection con = new System.Data.OleDb.OleDbConnection(ConStr);
            con.Open();

            // This query reads stjun before sjun, and the UPDATE below writes field 4 to stjun and
            // field 5 to sjun, so the values round-trip. The 통 form adds ayoung as field 7, and
            // sgno is kept apart in arrsgs_num.
            string sql = "Select sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno From " + subjj + " order by sno";
            if (tong) { sql = "Select sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno, ayoung From " + subjj + " order by sno"; }
            int last_sigan_point = -1;
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, con);
            System.Data.OleDb.OleDbDataReader rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                if (tong)
                {
                    // last_sigan_point is counted only for 통, as one below the number of rows with
                    // a non-empty sgno.
                    arrsubj.Add(rd[0].ToString() + "ロ" + rd[1].ToString() + "ロ" + rd[2].ToString() + "ロ" + rd[3].ToString() + "ロ" + rd[4].ToString() + "ロ" + rd[5].ToString() + "ロ" + rd[6].ToString() + "ロ" + rd[8].ToString());

                    if (rd[7].ToString() != "") last_sigan_point++;
                }
                else
                {
                    arrsubj.Add(rd[0].ToString() + "ロ" + rd[1].ToString() + "ロ" + rd[2].ToString() + "ロ" + rd[3].ToString() + "ロ" + rd[4].ToString() + "ロ" + rd[5].ToString() + "ロ" + rd[6].ToString());
                }

                // arrsgs_num stays in table order and is written back by position, so sgno values
                // remain with their sno slots.
                arrsgs_num.Add(rd[7].ToString());
            }
            rd.Close(); 

            // 998899 means there is no row to delete. It stays so when the clicked row is not
            // consecutive or when the run reaches the final row; nothing is then written and false
            // is returned.
            int position_delete_sigan = 998899; //최종적으로 지워지게 되는 시간
            string acitivity_id = "";

            string onenae123 = arrsubj[click_subj_sno].Split('ロ')[1].Trim();
            // get_continue_nae_chasi yields "0" for a non-consecutive ssub. Otherwise the value is
            // split on ロ: field 0 is compared between rows to tell whether they are in the same
            // run, and field 1 is kept as acitivity_id.
            string[] chasi_array = get_continue_nae_chasi(onenae123).Split('ロ');
            if (chasi_array[0] == "0")
            {
                //연차시에 걸린 곳이 아니면 아무일도 할 수 없다.
                show_popup_message("클릭하신 차시는 연차시가 아닙니다.", Form1.image_selection.Cancel);
                go_stop = false;
            }
            else
            {
                acitivity_id = chasi_array[1];

                // The scan walks forward while rows stay in the same run, so position_delete_sigan
                // becomes the run's final row and that session is the one removed. If the very
                // next row is already outside the run, the clicked row itself is deleted.
                for (int i = click_subj_sno + 1; i < arrsubj.Count; i++)
                {
                    string one1233 = arrsubj[i].Split('ロ')[1].Trim();
                    string argmentOneOne = get_continue_nae_chasi(one1233);
                    if (argmentOneOne == "0")
                    {
                        //연차시가 없으면 그냥 나간다
                        position_delete_sigan = i - 1;
                        break;
                    }

                    string[] three = argmentOneOne.Split('ロ');
                    // A different field 0 means the next row begins another run, even if it is
                    // also consecutive, so the scan ends at the current run's last row.
                    if (three[0] != chasi_array[0])
                    {
                        //연차시의 숫자가 앞뒤로 다른 것이면 종료
                        position_delete_sigan = i - 1;
                        break;
                    }

                    // acitivity_id ends as field 1 of the run's last row, which is the row that
                    // will be deleted.
                    acitivity_id = three[1];
                }
            }

            //위에서 시간을 찾았으면 업데이트를 해준다.
            if (position_delete_sigan != 998899)
            {
                // For 통, twoone is the deleted row's ayoung, so the closing row and the repair
                // below use the same activity code. Other tables keep 즐, which no later step
                // reads.
                string twoone = "즐";
                if (tong)
                {
                    twoone = arrsubj[position_delete_sigan].Split('ロ')[7].Trim();
                }
                // Removing the run's last session moves every later row up one sno, while sgno
                // values stay by position.
                arrsubj.RemoveAt(position_delete_sigan);
                // The closing row has the seven fields of the non-통 layout; the 통 form adds twoone
                // as field 7, ayoung.
                string oneline_end = "학기말 총정리ロ한 학기 동안 배운 내용 총정리하기ロロロロロ";
                if (tong) { oneline_end = "학기말 총정리ロ한 학기 동안 배운 내용 총정리하기ロロロロロロ" + twoone; }

                // This is the same position repair as in move_chasi_forward, with ayoung at field
                // 7 of this layout.
                if (tong && arrsubj.Count > last_sigan_point)
                {
                    //맨 마지막이 창체가 아닌 경우는 창체의 이상으로 보지 않음 현재는 창체 통합만 한번 맨 마지막에 나와도 정정하려 함
                    string ayoung_st = arrsubj[last_sigan_point].Split('ロ')[7].Trim();
                    string nowdan = arrsubj[last_sigan_point].Split('ロ')[0].Trim();
                    if (ayoung_st == twoone && nowdan != "학기말 총정리" && nowdan != "담임 재량")
                    {
                        arrsubj.Add(oneline_end);
                    }
                    else
                    {
                        int need_point = last_sigan_point + 1;
                        bool repair = false;
                        for (int i = need_point; i < arrsubj.Count; i++)
                        {
                            string[] two = arrsubj[i].Split('ロ');
                            if (two[7] == twoone && two[0] != "학기말 총정리" && two[0] != "담임 재량" && get_continue_nae_chasi(two[1]) == "0")
                            {
                                string chasi_begin_change = arrsubj[i];
                                arrsubj.RemoveAt(i);
                                arrsubj.Insert(last_sigan_point, chasi_begin_change);
                                arrsubj.Add(oneline_end);
                                repair = true;
                                break;
                            }
                        }
                        if (repair == false)
                        {
                            arrsubj.Insert(last_sigan_point, oneline_end);
                        }
                    }
                }
                else
                {
                    arrsubj.Add(oneline_end);
                }

                // Only when acitivity_id is "2" is the row just before the deleted position
                // renamed. Everything from its last -1- onward is cut from ssub, and the other
                // fields are copied unchanged.
                if (acitivity_id == "2")
                {
                    string[] back_array2 = arrsubj[position_delete_sigan - 1].Split('ロ');  //ex) "45ロ글씨 써 보기-1-ロ국어활동(2)+국어활동(2) 지도서ロ국어활동 1-①ロ1-15ロ국어활동 1-①ロ1-15";
                    string schasi2 = back_array2[1].Trim();//글씨 써 보기-1-  => 끝이 -1-인 것이 증가연차나 연차시임
                    // LastIndexOf finds the final -1-. If there is none, the row is left as it is.
                    int schasiint2 = schasi2.LastIndexOf("-1-");//-1- 가 있는 곳을 찾음
                    if (schasiint2 != -1)
                    {
                        schasi2 = schasi2.Substring(0, schasiint2).Trim();//글씨 써 보기
                        string newwow2 = back_array2[0] + "ロ" + schasi2 + "ロ" + back_array2[2] + "ロ" + back_array2[3] + "ロ" + back_array2[4] + "ロ" + back_array2[5] + "ロ" + back_array2[6];
                        if (tong) { newwow2 = back_array2[0] + "ロ" + schasi2 + "ロ" + back_array2[2] + "ロ" + back_array2[3] + "ロ" + back_array2[4] + "ロ" + back_array2[5] + "ロ" + back_array2[6] + "ロ" + back_array2[7]; }
                        arrsubj.RemoveAt(position_delete_sigan - 1);
                        arrsubj.Insert(position_delete_sigan - 1, newwow2);
                    }
                }

                // Every row is updated by sno, including the appended closing row. One row was
                // removed and one added, so the count is unchanged.
                for (int i = 0; i < arrsubj.Count; i++)
                {
                    string[] ai = arrsubj[i].Split('ロ');
                    sql = "update " + subjj + " set sdan = '" + ai[0].Replace("'", "''") + "', ssub = '" + ai[1].Replace("'", "''") + "', sgs = '" + ai[2].Replace("'", "''") + "', sgt = '" + ai[3].Replace("'", "''") + "', stjun = '" + ai[4].Replace("'", "''") + "', sjun = '" + ai[5].Replace("'", "''") + "', aweekt = '" + ai[6].Replace("'", "''") + "', sgno = '" + arrsgs_num[i].Replace("'", "''") + "' where sno = " + (i + 1).ToString();
                    if (tong)
                    {
                        sql = "update " + subjj + " set sdan = '" + ai[0].Replace("'", "''") + "', ssub = '" + ai[1].Replace("'", "''") + "', sgs = '" + ai[2].Replace("'", "''") + "', sgt = '" + ai[3].Replace("'", "''") + "', stjun = '" + ai[4].Replace("'", "''") + "', sjun = '" + ai[5].Replace("'", "''") + "', aweekt = '" + ai[6].Replace("'", "''") + "', sgno = '" + arrsgs_num[i].Replace("'", "''") + "', ayoung = '" + ai[7].Replace("'", "''") + "' where sno = " + (i + 1).ToString();
                    }
                    new System.Data.OleDb.OleDbCommand(sql, con).ExecuteNonQuery();
                }
                // go_stop becomes true only after this write-back has run.
                go_stop = true;
            }
            con.Close();

            return go_stop;
        }//연차시 삭제


        //현재 차시 늘리려면 체크, 진도표가 공강도 없어서 바로 그 다음에 한개 시간을 늘리면 되므로 별도의 수속은 필요없다.
        private bool now_chasi_make_double(string subjj)
        {
            // Example: arrsubsun gives 5, so click_subj_sno is 6. make_double then has param_one
            // 5, copies row 4 (the clicked row in the 0-based reading used by move_chasi_forward)
            // and inserts the copy at index 5, right after it.
            int click_subj_sno = arrsubsun[int.Parse(click_tag)] + 1;//교과별번호
            if (subjj == "통" || subjj == "바" || subjj == "슬" || subjj == "즐") { click_subj_sno = set_tongindex(arranow[int.Parse(click_tag)]) + 1; }//통합번호

            return make_double(subjj, click_subj_sno, false);
        }

        //전 차시 연차시로 만들려면 체크
        private bool front_chasi_make_double(string subjj)
        {
            // Here the position is passed unchanged. With 5, make_double copies row 3, the row
            // before index 4, and inserts the copy at index 4.
            int click_subj_sno = arrsubsun[int.Parse(click_tag)];//교과별번호
            if (subjj == "통" || subjj == "바" || subjj == "슬" || subjj == "즐") { click_subj_sno = set_tongindex(arranow[int.Parse(click_tag)]); }//통합번호

            return make_double(subjj, click_subj_sno, true);
        }

        /// <summary>
        /// Performs the same doubling and write-back as make_double. For the 통 table it first moves
        /// a row into the slot before the last sgno-bearing position whenever the copied row's
        /// ayoung differs from the ayoung found at that position.
        /// </summary>
        private bool make_double_tonghapfix(string subjj, int click_subj_sno, bool show_message) 
        {
            bool go_stop = true;
            bool tong = false;
            if (subjj == "통" || subjj == "바" || subjj == "슬" || subjj == "즐") { tong = true; subjj = "통"; }

            // param_one is the insertion index and the row at param_one - 1 is the one copied, so
            // param_one must be at least 1.
            int param_one = click_subj_sno - 1;
            List<string> arrsubj = new List<string>(200);
            List<string> arrsgs_num = new List<string>(200);
            System.Data.OleDb.OleDbConnection con = new System.Data.OleDb.OleDbConnection(ConStr);
            con.Open();

            string sql = "Select sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno From " + subjj + " order by sno";
            if (tong) { sql = "Select sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno, ayoung From " + subjj + " order by sno"; }

            int lastsigan = -1;//창체 => 창체는 보통 마지막인 경우가 많으므로, 아니라서 대비해야 한다
            string actv_gubun = "즐";
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, con);
            System.Data.OleDb.OleDbDataReader rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                if (tong)
                {
                    arrsubj.Add(rd[0].ToString() + "ロ" + rd[1].ToString() + "ロ" + rd[2].ToString() + "ロ" + rd[3].ToString() + "ロ" + rd[4].ToString() + "ロ" + rd[5].ToString() + "ロ" + rd[6].ToString() + "ロ" + rd[8].ToString());
                    // lastsigan ends as one below the count of rows with a non-empty sgno, and it
                    // is counted only for 통.
                    if (rd[7].ToString() != "") lastsigan++;
                }
                else
                {
                    arrsubj.Add(rd[0].ToString() + "ロ" + rd[1].ToString() + "ロ" + rd[2].ToString() + "ロ" + rd[3].ToString() + "ロ" + rd[4].ToString() + "ロ" + rd[5].ToString() + "ロ" + rd[6].ToString());
                }

                arrsgs_num.Add(rd[7].ToString());
            }
            rd.Close(); 

            // actv_gubun becomes the trimmed ayoung of the row at lastsigan, replacing the 즐
            // default.
            if (tong) actv_gubun = arrsubj[lastsigan].Split('ロ')[7].Trim();

            //연차시가 있는지를 찾아서 그 번호를 찾기 위해
            string pnow = arrsubj[param_one - 1].Split('ロ')[1].Trim();
            int number_structure = 0;
            int number_la = 3;
            // Looks for a trailing numbered suffix on the copied row. Example: "X -3-" loses its
            // last '-', the text after the final '-' parses as 3, so number_structure becomes 3
            // and pnow the trimmed base "X". Text without a parsable number leaves
            // number_structure at 0, and so does a -0- suffix.
            if (pnow.Length > number_la && pnow[pnow.Length - 1] == '-')
            {
                //아래 코드는 "몸무게 재요-12->-1-"임
                pnow = pnow.Remove(pnow.Length - 1);
                int aa = pnow.LastIndexOf('-');
                if (aa != -1)
                {
                    if (int.TryParse(pnow.Substring(aa + 1), out number_structure) == true)
                    {
                        //실제 숫자가 들어오면 몇 번째 수업인지 알아야 한다
                        try
                        {
                            pnow = pnow.Substring(0, aa).Trim();
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // Both rows are captured here, before the rearrangement below, so the inserted copy is
            // built from the copied row's content as it was read.
            string[] three_pre = arrsubj[param_one - 1].Split('ロ');    //이전시간
            string[] four_now = arrsubj[param_one].Split('ロ');        //현재시간

            //이전 차시가 창체가 아니면 마지막 시간의 창체 위치를 정리한다.
            if (tong && actv_gubun != three_pre[7])
            {
                // The branches below fill lastsigan - 1, the slot just before the last
                // sgno-bearing position. If the row at lastsigan is the review row or a
                // consecutive session, the two rows are simply swapped.
                string to_three = arrsubj[lastsigan - 1];
                string changechasi = arrsubj[lastsigan];
                string chasiPart = changechasi.Split('ロ')[1];
                if (chasiPart == "한 학기 동안 배운 내용 총정리하기") 
                {
                    arrsubj[lastsigan - 1] = changechasi;
                    arrsubj[lastsigan] = to_three;
                }
                else if(get_continue_nae_chasi(chasiPart) == "0")
                {
                    // The row at lastsigan itself passes this search whenever its ayoung has no
                    // surrounding spaces, because actv_gubun came from it. The search then stops
                    // at once and the move amounts to the same swap.
                    int three_pstn = -1;
                    for (int i = lastsigan; i < arrsubj.Count; i++)
                    {
                        string[] three = arrsubj[i].Split('ロ');
                        if (three[7] == actv_gubun && get_continue_nae_chasi(three[1]) == "0")
                        {
                            three_pstn = i;
                            break;
                        }
                    }
                    if (three_pstn != -1)
                    {
                        string changetochasi = arrsubj[three_pstn];
                        arrsubj.RemoveAt(three_pstn);
                        arrsubj.Insert(lastsigan - 1, changetochasi);
                    }
                    else
                    {
                        //창체시간이 없이 창체가 배정된 경우
                        string oneline_end = "학기말 총정리ロ한 학기 동안 배운 내용 총정리하기ロロロロロロ" + actv_gubun;
                        // This is reached only when no row from lastsigan onward matches. A
                        // closing row with actv_gubun as ayoung is inserted, so the list grows
                        // here as well as by the doubled session.
                        arrsubj.Insert(lastsigan - 1, oneline_end);
                    }
                }
                else 
                {
                    arrsubj[lastsigan - 1] = changechasi;
                    arrsubj[lastsigan] = to_three;
                }
            }

            // These are the default names when the copied row is unnumbered: its ssub plus " -1-"
            // for itself and " -2-" for the new copy.
            string nowfirst = three_pre[1].Trim() + " -" + 1.ToString() + "-";
            string nowsecond = three_pre[1].Trim() + " -" + 2.ToString() + "-";
            // A row numbered n gets a copy numbered n+1. Example: copied "X -1-" gives nowfirst "X
            // -1-" and nowsecond "X -2-". If the current row already reads "X -2-", the existing
            // run is extended at its end instead.
            if (number_structure != 0)
            {
                nowfirst = pnow + " -" + number_structure.ToString() + "-";
                ++number_structure;
                nowsecond = pnow + " -" + number_structure.ToString() + "-";
                if (four_now[1].Trim() == nowsecond)
                {
                    string plusmsg = "이전 차시는 현재 차시와 내용이 같은 연속차시입니다. 연속차시를 한시간 더 늘리겠습니까?";
                    int select_value = 1;
                    if (show_message == true) select_value = show_select_message(2, plusmsg, Form1.image_selection.Cancel);
                    // A reply of 2 cancels and closes the connection. Without show_message, the
                    // extension goes ahead.
                    if (select_value == 2)
                    {
                        con.Close();
                        return false;
                    }

                    //위치가 달라졌으므로 수정해줘야 한다.
                    for (int i = param_one + 1; i < arrsubj.Count; i++)
                    {
                        // The loop walks past the rest of the run, moving param_one along so the
                        // insert lands after the run's last session, and numbers the copy one
                        // above it. Example: rows "X -1-", "X -2-", "X -3-", "Y" pass "X -3-" with
                        // 3, stop at "Y" with 4, and "X -4-" is inserted where "Y" stood.
                        ++param_one;
                        string next_chasi_next_check = arrsubj[i].Split('ロ')[1].Trim();
                        int next_chasi_future = number_structure + 1;

                        string search_flag = pnow + " -" + next_chasi_future.ToString() + "-";

                        if (next_chasi_next_check == search_flag)
                        {
                            //다음 시간 체크에서 연결된 차시가 있으면 번호를 증가시키는 쪽으로 한다.
                            ++number_structure;
                        }
                        else
                        {
                            ++number_structure;
                            break;
                        }
                    }
                    nowsecond = pnow + " -" + number_structure.ToString() + "-";
                }
            }

            // The new row copies every field of the copied row, including ayoung for 통; only ssub
            // is replaced.
            string should_switch_chasi = three_pre[0] + "ロ" + nowsecond + "ロ" + three_pre[2] + "ロ" + three_pre[3] + "ロ" + three_pre[4] + "ロ" + three_pre[5] + "ロ" + three_pre[6];
            if (tong) { should_switch_chasi = three_pre[0] + "ロ" + nowsecond + "ロ" + three_pre[2] + "ロ" + three_pre[3] + "ロ" + three_pre[4] + "ロ" + three_pre[5] + "ロ" + three_pre[6] + "ロ" + three_pre[7]; }
            arrsubj.Insert(param_one, should_switch_chasi);

            // An unnumbered copied row is also renamed in place to its -1- form, so the pair reads
            // -1- then -2-. A numbered row keeps its name.
            if (number_structure == 0)
            {
                arrsubj.RemoveAt(param_one - 1);
                should_switch_chasi = three_pre[0] + "ロ" + nowfirst + "ロ" + three_pre[2] + "ロ" + three_pre[3] + "ロ" + three_pre[4] + "ロ" + three_pre[5] + "ロ" + three_pre[6];
                if (tong) { should_switch_chasi = three_pre[0] + "ロ" + nowfirst + "ロ" + three_pre[2] + "ロ" + three_pre[3] + "ロ" + three_pre[4] + "ロ" + three_pre[5] + "ロ" + three_pre[6] + "ロ" + three_pre[7]; }
                arrsubj.Insert(param_one - 1, should_switch_chasi);
            }

            // The list is now longer than the sgno list, so the missing tail entries get an empty
            // sgno. Because sgno stays by position, the lessons from the insert onward fall one
            // slot later.
            while (arrsgs_num.Count < arrsubj.Count) { arrsgs_num.Add(""); }//""로 처리하면 되겠네

            // All list entries except the last are written to existing rows by sno. The last entry
            // is inserted below with sno equal to the list count.
            for (int i = 0; i < arrsubj.Count - 1; i++)
            {
                string[] ai = arrsubj[i].Split('ロ');
                sql = "update " + subjj + " set sdan = '" + ai[0].Replace("'", "''") + "', ssub = '" + ai[1].Replace("'", "''") + "', sgs = '" + ai[2].Replace("'", "''") + "', sgt = '" + ai[3].Replace("'", "''") + "', stjun = '" + ai[4].Replace("'", "''") + "', sjun = '" + ai[5].Replace("'", "''") + "', aweekt = '" + ai[6].Replace("'", "''") + "', sgno = '" + arrsgs_num[i].Replace("'", "''") + "' where sno = " + (i + 1).ToString();
                if (tong)
                {
                    sql = "update " + subjj + " set sdan = '" + ai[0].Replace("'", "''") + "', ssub = '" + ai[1].Replace("'", "''") + "', sgs = '" + ai[2].Replace("'", "''") + "', sgt = '" + ai[3].Replace("'", "''") + "', stjun = '" + ai[4].Replace("'", "''") + "', sjun = '" + ai[5].Replace("'", "''") + "', aweekt = '" + ai[6].Replace("'", "''") + "', sgno = '" + arrsgs_num[i].Replace("'", "''") + "', ayoung = '" + ai[7].Replace("'", "''") + "' where sno = " + (i + 1).ToString();
                }
                new System.Data.OleDb.OleDbCommand(sql, con).ExecuteNonQuery();
            }
            int ia = arrsubj.Count;
            string[] parame = arrsubj[ia - 1].Split('ロ');
            // The INSERT carries the final row's sno, its content and the padded empty sgno; for 통
            // it also writes ayoung.
            sql = "insert into " + subjj + "(sno, sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno) values(" + ia.ToString() + ", '" + parame[0].Replace("'", "''") + "', '" + parame[1].Replace("'", "''") + "', '" + parame[2].Replace("'", "''") + "', '" + parame[3].Replace("'", "''") + "', '" + parame[4].Replace("'", "''") + "', '" + parame[5].Replace("'", "''") + "', '" + parame[6].Replace("'", "''") + "', '" + arrsgs_num[ia - 1].Replace("'", "''") + "')";
            if (tong)
            {
                sql = "insert into " + subjj + "(sno, sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno, ayoung) values(" + ia.ToString() + ", '" + parame[0].Replace("'", "''") + "', '" + parame[1].Replace("'", "''") + "', '" + parame[2].Replace("'", "''") + "', '" + parame[3].Replace("'", "''") + "', '" + parame[4].Replace("'", "''") + "', '" + parame[5].Replace("'", "''") + "', '" + parame[6].Replace("'", "''") + "', '" + arrsgs_num[ia - 1].Replace("'", "''") + "', '" + parame[7].Replace("'", "''") + "')";
            }
            new System.Data.OleDb.OleDbCommand(sql, con).ExecuteNonQuery();

            con.Close();

            // go_stop is never changed, so reaching this point returns true.
            return go_stop;
        }

        /// <summary>
        /// Doubles the row at param_one - 1 into a consecutive pair, or extends the run that row
        /// belongs to, by inserting a renamed copy and writing the longer list back. The steps
        /// match make_double_tonghapfix, minus the rearrangement near the last sgno-bearing row.
        /// </summary>
        private bool make_double(string subjj, int click_subj_sno, bool show_message)  
        {
            bool go_stop = true;
            bool tong = false;
            if (subjj == "통" || subjj == "바" || subjj == "슬" || subjj == "즐") { tong = true; subjj = "통"; }

            int param_one = click_subj_sno - 1;
            List<string> arrsubj = new List<string>(200);
            List<string> arrsgs_num = new List<string>(200);
            System.Data.OleDb.OleDbConnection con = new System.Data.OleDb.OleDbConnection(ConStr);
            con.Open();

            string sql = "Select sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno From " + subjj + " order by sno";
            if (tong) { sql = "Select sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno, ayoung From " + subjj + " order by sno"; }
            System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand(sql, con);
            System.Data.OleDb.OleDbDataReader rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                if (tong)
                {
                    arrsubj.Add(rd[0].ToString() + "ロ" + rd[1].ToString() + "ロ" + rd[2].ToString() + "ロ" + rd[3].ToString() + "ロ" + rd[4].ToString() + "ロ" + rd[5].ToString() + "ロ" + rd[6].ToString() + "ロ" + rd[8].ToString());
                }
                else
                {
                    arrsubj.Add(rd[0].ToString() + "ロ" + rd[1].ToString() + "ロ" + rd[2].ToString() + "ロ" + rd[3].ToString() + "ロ" + rd[4].ToString() + "ロ" + rd[5].ToString() + "ロ" + rd[6].ToString());
                }

                arrsgs_num.Add(rd[7].ToString());
            }
            rd.Close(); 

            //연차시가 있는지를 찾아서 그 번호를 찾기 위해
            string pnow = arrsubj[param_one - 1].Split('ロ')[1].Trim();
            int number_structure = 0;
            int number_la = 3;
            // This parses the suffix the same way as make_double_tonghapfix. On success,
            // number_structure holds the copied row's number and pnow its base text.
            if (pnow.Length > number_la && pnow[pnow.Length - 1] == '-')
            {
                //아래 코드는 "몸무게 재요-12->-1-"임
                pnow = pnow.Remove(pnow.Length - 1);
                int aa = pnow.LastIndexOf('-');
                if (aa != -1)
                {
                    if (int.TryParse(pnow.Substring(aa + 1), out number_structure) == true)
                    {
                        //실제 숫자가 들어오면 몇 번째 수업인지 알아야 한다
                        try
                        {
                            pnow = pnow.Substring(0, aa).Trim();
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // front is the row that is copied; now is the row currently at the insertion index.
            string[] front = arrsubj[param_one - 1].Split('ロ');    //이전시간
            string[] now = arrsubj[param_one].Split('ロ');        //현재시간

            //default -1, -2
            string defaultfirst = front[1].Trim() + " -" + 1.ToString() + "-";
            string defaultsecond = front[1].Trim() + " -" + 2.ToString() + "-";

            // When the copied row is numbered, the copy takes the next number. The run is extended
            // only if now already carries that next number.
            if (number_structure != 0)
            {
                defaultfirst = pnow + " -" + number_structure.ToString() + "-";
                ++number_structure;

                defaultsecond = pnow + " -" + number_structure.ToString() + "-";
                if (now[1].Trim() == defaultsecond)
                {
                    string plusmsg = "이전 차시는 현재 차시와 내용이 같은 연속차시입니다. 연속차시를 한시간 더 늘리겠습니까?";
                    int select_value = 1;
                    if (show_message == true) select_value = show_select_message(2, plusmsg, Form1.image_selection.Cancel);
                    if (select_value == 2)
                    {
                        con.Close();
                        return false;
                    }

                    //위치가 달라졌으므로 수정해줘야 한다.
                    for (int i = param_one + 1; i < arrsubj.Count; i++)
                    {
                        // param_one moves with i so that the insert lands after the run's final
                        // session, and number_structure ends one above that session's number.
                        ++param_one;
                        string next_now = arrsubj[i].Split('ロ')[1].Trim();
                        int fourdate = number_structure + 1;

                        string dates1 = pnow + " -" + fourdate.ToString() + "-";

                        if (next_now == dates1)
                        {
                            //다음 시간 체크에서 연결된 차시가 있으면 번호를 증가시키는 쪽으로 한다.
                            ++number_structure;
                        }
                        else
                        {
                            ++number_structure;
                            break;
                        }
                    }
                    defaultsecond = pnow + " -" + number_structure.ToString() + "-";
                }
            }

            //추가한 것을 삽입한다.
            string change1 = front[0] + "ロ" + defaultsecond + "ロ" + front[2] + "ロ" + front[3] + "ロ" + front[4] + "ロ" + front[5] + "ロ" + front[6];
            if (tong) { change1 = front[0] + "ロ" + defaultsecond + "ロ" + front[2] + "ロ" + front[3] + "ロ" + front[4] + "ロ" + front[5] + "ロ" + front[6] + "ロ" + front[7]; }
            // Inserting at param_one places the copy right after the copied row, or after the end
            // of the run when it was extended.
            arrsubj.Insert(param_one, change1);

            // An unnumbered copied row is renamed to its -1- form so that it pairs with the
            // inserted -2- copy.
            if (number_structure == 0)
            {
                arrsubj.RemoveAt(param_one - 1);
                string change2 = front[0] + "ロ" + defaultfirst + "ロ" + front[2] + "ロ" + front[3] + "ロ" + front[4] + "ロ" + front[5] + "ロ" + front[6];
                if (tong) { change2 = front[0] + "ロ" + defaultfirst + "ロ" + front[2] + "ロ" + front[3] + "ロ" + front[4] + "ロ" + front[5] + "ロ" + front[6] + "ロ" + front[7]; }
                arrsubj.Insert(param_one - 1, change2);
            }
            // The tail gets an empty sgno so that the write-back can index arrsgs_num at every
            // list position.
            while (arrsgs_num.Count < arrsubj.Count) { arrsgs_num.Add(""); }//""로 처리하면 되겠네

            // Existing rows are rewritten by sno, up to one fewer than the list length; the final
            // entry has no row yet.
            for (int i = 0; i < arrsubj.Count - 1; i++)
            {
                string[] ai = arrsubj[i].Split('ロ');
                sql = "update " + subjj + " set sdan = '" + ai[0].Replace("'", "''") + "', ssub = '" + ai[1].Replace("'", "''") + "', sgs = '" + ai[2].Replace("'", "''") + "', sgt = '" + ai[3].Replace("'", "''") + "', stjun = '" + ai[4].Replace("'", "''") + "', sjun = '" + ai[5].Replace("'", "''") + "', aweekt = '" + ai[6].Replace("'", "''") + "', sgno = '" + arrsgs_num[i].Replace("'", "''") + "' where sno = " + (i + 1).ToString();
                if (tong)
                {
                    sql = "update " + subjj + " set sdan = '" + ai[0].Replace("'", "''") + "', ssub = '" + ai[1].Replace("'", "''") + "', sgs = '" + ai[2].Replace("'", "''") + "', sgt = '" + ai[3].Replace("'", "''") + "', stjun = '" + ai[4].Replace("'", "''") + "', sjun = '" + ai[5].Replace("'", "''") + "', aweekt = '" + ai[6].Replace("'", "''") + "', sgno = '" + arrsgs_num[i].Replace("'", "''") + "', ayoung = '" + ai[7].Replace("'", "''") + "' where sno = " + (i + 1).ToString();
                }
                new System.Data.OleDb.OleDbCommand(sql, con).ExecuteNonQuery();
            }
            // The final entry is inserted with sno equal to the list count and the empty sgno
            // added above.
            int ia = arrsubj.Count;
            string[] param_two = arrsubj[ia - 1].Split('ロ');
            sql = "insert into " + subjj + "(sno, sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno) values(" + ia.ToString() + ", '" + param_two[0].Replace("'", "''") + "', '" + param_two[1].Replace("'", "''") + "', '" + param_two[2].Replace("'", "''") + "', '" + param_two[3].Replace("'", "''") + "', '" + param_two[4].Replace("'", "''") + "', '" + param_two[5].Replace("'", "''") + "', '" + param_two[6].Replace("'", "''") + "', '" + arrsgs_num[ia - 1].Replace("'", "''") + "')";
            if (tong)
            {
                sql = "insert into " + subjj + "(sno, sdan, ssub, sgs, sgt, stjun, sjun, aweekt, sgno, ayoung) values(" + ia.ToString() + ", '" + param_two[0].Replace("'", "''") + "', '" + param_two[1].Replace("'", "''") + "', '" + param_two[2].Replace("'", "''") + "', '" + param_two[3].Replace("'", "''") + "', '" + param_two[4].Replace("'", "''") + "', '" + param_two[5].Replace("'", "''") + "', '" + param_two[6].Replace("'", "''") + "', '" + arrsgs_num[ia - 1].Replace("'", "''") + "', '" + param_two[7].Replace("'", "''") + "')";
            }
            new System.Data.OleDb.OleDbCommand(sql, con).ExecuteNonQuery();

            con.Close();

            // Returns true unless the user cancelled the extension.
            return go_stop;
        }//make_double

        // *** 연속차시 여부 판단 ***
        private bool get_continue_chasi(string aa)
        {
            bool is_continue = false;
            string aa_copy = aa;
            int lastnum = aa_copy.Length;
            //차시내용에 -2-를 부착한 것이 연속차시가 되려면 맨 마지막 3개의 글자가 -2-이어야 한다.
            if (lastnum > 3 && aa_copy.Contains("-2-") == true  && aa_copy.Substring(lastnum - 3) == "-2-")
            {
                is_continue = true;
            }
            else
            {
                is_continue = false;
            }

            return is_continue;
        }

        /// <summary>
        /// Checks for the ending -bb- instead of -2-. Example: bb 12 requires the text to end in
        /// -12-. The Contains test is evaluated first and guarantees the text is at least as long
        /// as findword, so the Substring start is never negative.
        /// </summary>
        private bool get_continue_chasi(string aa, int bb)
        {
            bool is_continue = false;
            string aa_copy = aa;
            int lastnum = aa_copy.Length;
            string findword = "-" + bb.ToString() + "-";
            int findwordlength = findword.Length;
            //차시내용의 맨 마지막 글자들이 -bb-이어야 연속차시가 된다.
            if (lastnum > 3 && aa_copy.Contains(findword) == true && aa_copy.Substring(lastnum - findwordlength) == findword)
            {
                is_continue = true;
            }
            else
            {
                is_continue = false;
            }

            return is_continue;
        }
    }
}
