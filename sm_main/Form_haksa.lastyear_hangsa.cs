/*
 * Copies last year's school events (huhangsa rows plus their hangsasubj detail rows) from a source
 * Access database into a target one, moving each event to a free day of the new calendar. Each
 * event travels as a string of six fields joined by "レ": huno, shmd, nayoung, huchasi, huyear,
 * huha. For each entry, a date finder picks an anchor day from sm_md or basesmmd and searches
 * outward up to 49 days for a day that passes the conflict checks. An inserter then copies the
 * matching rows with the new day's values. Names that find no day are collected and returned, and
 * may be shown in one popup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.kjuclass;

namespace sm_main
{
    public partial class Form_haksa : Form
    {
        /// <summary>
        /// Runs the per-event pipeline over naee_old and returns the names of events that could not
        /// be placed. Both connections are opened once for the preparatory reads, then closed and
        /// reopened around each event. After all events are processed, set_all_ilsu_nae_sm_md runs
        /// once on the target.
        /// </summary>
        public List<string> load_lastyear_hangsa_new(List<string> naee_old, bool del_jungbok, bool noinputmessage, danchuck_fix_joung danjj, string fromdb, string todb)
        {
            panel_progress.Visible = true;
            label_progressbar.Visible = true;
            label_progressbar.Text = "작년 행사를 가져오고 있습니다.";
            // One progress step per entry, so the bar reaches Maximum exactly when the loop ends;
            // an empty list leaves Maximum at 0 and the loop body never runs.
            progressBar1.Maximum = naee_old.Count;
            progressBar1.Value = 0;

            string Conn_string_f = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fromdb;
            OleDbConnection Conn_f = new OleDbConnection(Conn_string_f);
            Conn_f.Open();

            string Conn_string_t = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb;
            OleDbConnection Conn_t = new OleDbConnection(Conn_string_t);
            Conn_t.Open();

            List<string> input_hangsa = new List<string>();
            List<string> input_new_hangsa_huno = new List<string>();
            List<string> Note_message_error = new List<string>();
            // Both dictionaries are keyed "grade digit.month-day", e.g. "3.4.15"; dic_hangsa maps
            // to the event's huchasi and dic_dan to the periods the dan row lacks.
            Dictionary<string, string> dic_hangsa = new Dictionary<string, string>();
            Dictionary<string, string> dic_dan = new Dictionary<string, string>();

            //삭제할 행사는 정보에서 리스트를 하나 가져온다.
            if (del_jungbok)
            {
                // Names of events already in the target with huha '4' or '6'. The list is filled
                // only when del_jungbok is set, otherwise it is passed on empty.
                OleDbCommand DBcom_01 = new OleDbCommand("Select nayoung From huhangsa Where huha in ('4', '6')", Conn_t);
                OleDbDataReader DBread_01 = DBcom_01.ExecuteReader();
                while (DBread_01.Read())
                {
                    input_new_hangsa_huno.Add(DBread_01[0].ToString());
                }
                DBread_01.Close();
            }

            // stno_old later decides which basesmmd row anchors "방학식" and "개학식" events. If several
            // abase '4' rows exist, the last one read wins; if none exist, it stays 0.
            int stno_old = 0;
            OleDbCommand DBcom_st = new OleDbCommand("Select baseno From basesmmd Where abase = '4'", Conn_f);
            OleDbDataReader DBread_st = DBcom_st.ExecuteReader();
            while (DBread_st.Read())
            {
                stno_old = DBread_st.GetInt32(0);
            }
            DBread_st.Close();


            // Covers the six grade columns y1 to y6; a row flagged in several columns produces one
            // key per column.
            foreach (string ynum in new string[] { "1", "2", "3", "4", "5", "6" })
            {
                OleDbCommand DBcom_02 = new OleDbCommand("Select shmd, huchasi From huhangsa Where y" + ynum + " = '1'", Conn_t);
                DBread_st = DBcom_02.ExecuteReader();
                while (DBread_st.Read())
                {
                    // Dictionary.Add throws on a repeated key, so within one grade column each
                    // shmd must appear only once in huhangsa, and each md only once in dan.
                    dic_hangsa.Add(ynum + "." + DBread_st[0].ToString(), DBread_st[1].ToString());
                }
                DBread_st.Close();

                OleDbCommand DBcom_03 = new OleDbCommand("Select md, chasi From dan Where y" + ynum + " = '1'", Conn_t);
                DBread_st = DBcom_03.ExecuteReader();
                while (DBread_st.Read())
                {
                    // conv_notchasi stores the complement of the row's periods, not the periods
                    // themselves.
                    dic_dan.Add(ynum + "." + DBread_st[0].ToString(), conv_notchasi(DBread_st[1].ToString()));
                }
                DBread_st.Close();
            }

            // Closed here and reopened per event below, so each event gets a fresh open/close pair
            // on both files.
            Conn_t.Close();
            Conn_f.Close();


            foreach (string naee in naee_old)
            {
                Conn_f.Open();
                Conn_t.Open();

                // On success, returns "mdnoレatweekレamdレayレhuchasiレhuyear" for the chosen day; on
                // failure, returns the bare event name.
                string insert_oldyear_hangsa_huno = get_convmmdd_lastyear_hangsa_new(naee, stno_old, input_new_hangsa_huno, dic_hangsa, dic_dan, Conn_f, Conn_t);

                // A failure result is ttt[2] from a split on "レ", so it cannot contain the
                // separator; its presence alone marks success.
                if (insert_oldyear_hangsa_huno.Contains("レ"))
                {
                    input_oldhangsa_to_newyear(insert_oldyear_hangsa_huno, naee, Conn_f, Conn_t);
                }
                else
                {
                    Note_message_error.Add(insert_oldyear_hangsa_huno);
                }

                Conn_f.Close();
                Conn_t.Close();

                // Advances even for failed events, keeping the bar in step with the list.
                progressBar1.Value += 1;
                label_progressbar.Text += ".";
            }

            Conn_t.Open();
            // Runs after every insert so it sees the full set of copied events.
            set_all_ilsu_nae_sm_md(Conn_t);
            Conn_t.Close();

            // The popup depends on noinputmessage, but the error list is returned either way, so
            // callers can report failures themselves.
            if (Note_message_error.Count > 0 & noinputmessage)
            {
                string notes = "다음 행사는 일정이 겹치거나 기존 행사와 중복되어 저장을 못했습니다.\r\n";
                foreach (string serrmsg in Note_message_error)
                {
                    notes += "▶ " + serrmsg + "\r\n";
                }

                show_popup_message2(notes, dravalio.schoolmaster.kjuclass.Form1.image_selection.warning_3);
            }

            return Note_message_error;
        }



        #region 작년도 행사를 출력해준다.
        /// <summary>
        /// Returns, in chasiarr order, the entries of chasiarr missing from the comma list cc. For
        /// example, if chasiarr held 1,2,3,4 and cc is "2,4", the result is "1,3"; an empty cc
        /// yields all of chasiarr.
        /// </summary>
        private string conv_notchasi(string cc)
        {
            string returnn = "";
            List<string> todb_chasi_arr = new List<string>(cc.Split(new[] { ',' }));
            foreach (string sss in chasiarr)
            {
                if (!todb_chasi_arr.Contains(sss))
                {
                    returnn += sss + ",";
                }
            }
            return returnn.TrimEnd(new[] { ',' });
        }


        /// <summary>
        /// Opens both files by path, delegates to the connection overload, and closes them
        /// afterwards; the target is opened before the source.
        /// </summary>
        public List<string> load_hangsa_fromdb_todb(
            string fromdb,
            string todb,
            bool dell_todb_yearhangsa,
            bool dell_todb_allyearhangas,
            bool noinputmessage,
            string upyear,
            bool bring_danchuck,
            bool bring_yuilsisu
        )
        {

            string Conn_string_t = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb;
            OleDbConnection Conn_t = new OleDbConnection(Conn_string_t);
            Conn_t.Open();

            string Conn_string_f = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fromdb;
            OleDbConnection Conn_f = new OleDbConnection(Conn_string_f);
            Conn_f.Open();

            List<string> nt = load_hangsa_fromdb_todb(
                Conn_f,
                Conn_t,
                dell_todb_yearhangsa,
                dell_todb_allyearhangas,
                noinputmessage,
                upyear,
                bring_danchuck,
                bring_yuilsisu
            );


            Conn_f.Close();
            Conn_t.Close();

            return nt;
        }

        /// <summary>
        /// Copies one grade's events from Conn_f into Conn_t. The order is: delete earlier copies,
        /// read the source list, adjust dan, place events, then move_hangsa_mmdd, add_danchukchasi2
        /// and, optionally, edit_yuiltime. upyear is spliced into the column name, so it must be a
        /// digit naming an existing y1 to y6 column.
        /// </summary>
        public List<string> load_hangsa_fromdb_todb(
            OleDbConnection Conn_f, 
            OleDbConnection Conn_t,
            bool dell_todb_yearhangsa, 
            bool dell_todb_allyearhangas,
            bool noinputmessage,
            string upyear,
            bool bring_danchuck,
            bool bring_yuilsisu
            )
        {

            // 저번에 가져온 기록을 삭제한다.
            if (dell_todb_allyearhangas)
            {
                // When both delete flags are set, only the all-years delete runs.
                dell_allyear_hangsa(Conn_t, false, true);
            }
            else if (dell_todb_yearhangsa)
            {
                dell_myyear_hangsa(upyear, Conn_t, false, true);
            }

            //삭제할 행사는 정보에서 리스트를 하나 가져온다.
            List<string> input_hangsa_huno = new List<string>();
            // Ordered by huno, so events are placed in calendar order of the source year, and
            // earlier events claim free days first. Each entry is built in the six-field "レ" form
            // the date finder splits.
            OleDbCommand DBcom_01 = new OleDbCommand("Select huno, shmd, nayoung, huchasi, huyear, huha From huhangsa Where huha in ('4', '6') and y" + upyear + " = '1' order by huno", Conn_f);
            OleDbDataReader DBread_01 = DBcom_01.ExecuteReader();
            while (DBread_01.Read())
            {
                input_hangsa_huno.Add(
                    DBread_01[0].ToString() + "レ" +
                    DBread_01[1].ToString() + "レ" +
                    DBread_01[2].ToString() + "レ" +
                    DBread_01[3].ToString() + "レ" +
                    DBread_01[4].ToString() + "レ" +
                    DBread_01[5].ToString()
                    );
            }
            DBread_01.Close();

            //단축수업 차시 2.0 방식으로 수정
            if (bring_danchuck)
            {
                // Runs before events are placed, so the date checks see the adjusted dan rows.
                fix_danchukchasi_yearcopy(Conn_t, Conn_f, upyear); //연간복사
            }

            // Placement goes through load_lastyear_hangsa, not the _new pipeline in this file; its
            // result list is what this method returns.
            List<string> note = load_lastyear_hangsa(input_hangsa_huno, Conn_f, Conn_t, false, noinputmessage);
            move_hangsa_mmdd(Conn_f, Conn_t, false, true, false, upyear);
            add_danchukchasi2(Conn_t);
            if (bring_yuilsisu)
            {
                edit_yuiltime(upyear, Conn_f, Conn_t);
            }

            return note;
        }

        #endregion


        #region
        /// <summary>
        /// String-path wrapper mirroring the one above: opens both files, delegates, closes.
        /// </summary>
        public List<string> haksaonly_fromdb_other_todb(
            string fromdb,
            string todb,
            bool noinputmessage,
            string upyear
        )
        {

            string Conn_string_t = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb;
            OleDbConnection Conn_t = new OleDbConnection(Conn_string_t);
            Conn_t.Open();

            string Conn_string_f = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fromdb;
            OleDbConnection Conn_f = new OleDbConnection(Conn_string_f);
            Conn_f.Open();

            List<string> nt = haksaonly_fromdb_other_todb(
                Conn_f,
                Conn_t,
                noinputmessage,
                upyear
            );

            Conn_f.Close();
            Conn_t.Close();

            return nt;
        }

        /// <summary>
        /// The roles of the two connections are reversed relative to load_hangsa_fromdb_todb.
        /// Earlier copied events are first deleted from Conn_f, the event list is read from Conn_t,
        /// and load_lastyear_hangsa receives Conn_t as its source and Conn_f as its target. So data
        /// flows from the todb file into the fromdb file.
        /// </summary>
        public List<string> haksaonly_fromdb_other_todb(
            OleDbConnection Conn_f,
            OleDbConnection Conn_t,
            bool noinputmessage,
            string upyear
        )
        {

            // 저번에 가져온 기록을 삭제한다.
            dell_allyear_hangsa(Conn_f, false, true);

            //삭제할 행사는 정보에서 리스트를 하나 가져온다.
            List<string> input_hangsa_huno = new List<string>();
            // Same selection as the other overload, but run against Conn_t.
            OleDbCommand DBcom_01 = new OleDbCommand("Select huno, shmd, nayoung, huchasi, huyear, huha From huhangsa Where huha in ('4', '6') and y" + upyear + " = '1' order by huno", Conn_t);
            OleDbDataReader DBread_01 = DBcom_01.ExecuteReader();
            while (DBread_01.Read())
            {
                input_hangsa_huno.Add(
                    DBread_01[0].ToString() + "レ" +
                    DBread_01[1].ToString() + "レ" +
                    DBread_01[2].ToString() + "レ" +
                    DBread_01[3].ToString() + "レ" +
                    DBread_01[4].ToString() + "レ" +
                    DBread_01[5].ToString()
                    );
            }
            DBread_01.Close();

            // Argument order swapped (Conn_t, Conn_f), matching the reversed direction described
            // above.
            List<string> note = load_lastyear_hangsa(input_hangsa_huno, Conn_t, Conn_f, false, noinputmessage);

            //함수 내용 수정함 차시2.0으로
            fix_danchukchasi_yearcopy(Conn_f, Conn_t, upyear); //연간복사
            // The dan fix and the yuil time copy always run here, with no flags.
            add_danchukchasi2(Conn_f);
            // edit_yuiltime is also called with (Conn_t, Conn_f), keeping the reversed direction.
            edit_yuiltime(upyear, Conn_t, Conn_f);

            return note;
        }
        #endregion


        #region
        //작년 행사를 가져와서 저장하는 곳의 미로를 찾아주는 곳
        //정수로 변경함 1001 같이
        private string get_convmmdd_lastyear_hangsa(string nae_old, int stno_old, List<string> input_hangsa,List<string> input_new_hangsa_huno, OleDbConnection Conn_f, OleDbConnection Conn_t)
        {
            // bfindok records whether the name matched one of the six ceremony keywords. It is
            // passed to the day check as danfix, but that check's shown body never reads it.
            bool bfindok = true;

            // Fields: [0] old huno (day number), [1] shmd, [2] nayoung (name), [3] huchasi, [4]
            // huyear.
            string[] ttt = nae_old.Split(new[] { 'レ' });
            int baseno = 0;
            // Throws FormatException if the first field is not an integer.
            int oldmdno = Convert.ToInt32(ttt[0]);

            string return_error_item = ttt[2]; //리턴되는 오류 항목이다.


            //oldmdno로 나눈다. 작년도 입력 자료임

            OleDbCommand DBcom_06 = new OleDbCommand("Select mdno From sm_md Where amd = ?", Conn_t);
            // The default anchor is the target day whose amd equals the old shmd. If no row
            // matches, baseno stays 0, the search below can only reach days 1 to 49, and day 0
            // itself is rejected.
            DBcom_06.Parameters.AddWithValue("@amd", ttt[1]);
            OleDbDataReader DBread_06 = DBcom_06.ExecuteReader();
            if (DBread_06.HasRows)
            {
                DBread_06.Read();
                baseno = DBread_06.GetInt32(0);
            }
            DBread_06.Close();

            // Only the first matching keyword applies, so a name containing both "시업식" and "입학식"
            // is anchored as "시업식".
            if (ttt[2].Contains("시업식"))
            {
                // Takes only the first row read, while the other branches keep the last row read.
                OleDbCommand DBcom_07 = new OleDbCommand("Select baseno From basesmmd Where abase = '1'", Conn_t);
                DBread_06 = DBcom_07.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0);
                    break;
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("입학식"))
            {
                OleDbCommand DBcom_07 = new OleDbCommand("Select baseno From basesmmd Where abase = '8'", Conn_t);
                DBread_06 = DBcom_07.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0);
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("종업식"))
            {
                OleDbCommand DBcom_08 = new OleDbCommand("Select baseno From basesmmd Where abase = '7'", Conn_t);
                DBread_06 = DBcom_08.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0);
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("방학식"))
            {


                // A winter name, or an old day at or after stno_old, selects abase '5' instead of
                // '2'. For example, with stno_old 150, an old day 160 selects '5' and an old day
                // 100 selects '2'.
                string abaseno = "2";

                if (ttt[2].Contains("겨울"))
                {
                    abaseno = "5";
                }
                else if (oldmdno >= stno_old)
                {
                    abaseno = "5";
                }

                OleDbCommand DBcom_09 = new OleDbCommand("Select baseno From basesmmd Where abase = '" + abaseno + "'", Conn_t);
                DBread_06 = DBcom_09.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0) - 1; //방학식은 하루 전날로 입력되게 한다.
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("개학식"))
            {

                // Here the cut-off is stno_old plus 30 and strictly greater. With stno_old 150, an
                // old day 181 selects '6', but day 180 stays on '3'.
                string abaseno = "3";

                if (ttt[2].Contains("겨울"))
                {
                    abaseno = "6";
                }
                else if (oldmdno > (stno_old + 30))
                {
                    abaseno = "6";
                }

                OleDbCommand DBcom_09 = new OleDbCommand("Select baseno From basesmmd Where abase = '" + abaseno + "'", Conn_t);
                DBread_06 = DBcom_09.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0) + 1; //개학식은 하루 뒤로 입력되게 한다.
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("졸업식"))
            {
                OleDbCommand DBcom_08 = new OleDbCommand("Select baseno From basesmmd Where abase = '9'", Conn_t);
                DBread_06 = DBcom_08.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0);
                }
                DBread_06.Close();
            }
            else
            {
                // For other names, the anchor remains the same month-day as last year.
                bfindok = false;
            }


            //50일 오차 허용
            for (int step = 0; step < 50; step++)
            {
                // Checks baseno+step before baseno-step at each step. With baseno 100, the order
                // is 100, 100, 101, 99, 102, 98, and so on, up to 149 and 51; the nearest later
                // day wins ties.
                int incase_basemdno = baseno + step;
                string inputresult = isok_insert_lastyear_hangsa(incase_basemdno, ttt[2], input_hangsa, input_new_hangsa_huno, ttt[2], Conn_t, true, bfindok, nae_old);
                if (inputresult != "")
                {
                    // Appends huchasi and huyear so the inserter can split out the new day's
                    // fields together with the event's identity.
                    return inputresult + "レ" + ttt[3] + "レ" + ttt[4];
                }
                incase_basemdno = baseno - step;
                inputresult = isok_insert_lastyear_hangsa(incase_basemdno, ttt[2], input_hangsa, input_new_hangsa_huno, ttt[2], Conn_t, true, bfindok, nae_old);
                if (inputresult != "")
                {
                    return inputresult + "レ" + ttt[3] + "レ" + ttt[4];
                }
            }
            // Returns the name itself, which the caller reports as an unplaced event.
            return return_error_item; //못찾았으면 기존 이름으로 리턴
        }

        /// <summary>
        /// Returns "" to reject day mdno, or its sm_md row as "mdnoレatweekレamdレayレ". Any search
        /// helper returning something other than "0" rejects the day. Only checkdan is read from
        /// the flags; ahname, input_hangsa, input_new_hangsa_huno and huchasi are not used in this
        /// body.
        /// </summary>
        private string isok_insert_lastyear_hangsa(int mdno, string ahname, List<string> input_hangsa, List<string> input_new_hangsa_huno, string huchasi, OleDbConnection Conn_t, bool checkdan, bool danfix, string nae_old)
        {
            string retun_md = "";
            // Day numbers outside 1 to 365 are rejected before any query, which bounds the outward
            // search.
            if (mdno <= 0)
            {
                return "";
            }
            if (mdno > 365)
            {
                return "";
            }

            string[] ttt = nae_old.Split(new[] { 'レ' });
            string current_ymd = "";

            // If no row exists for mdno, current_ymd stays "" and retun_md stays "", so the method
            // returns "" even if all checks pass.
            OleDbCommand DBcom = new OleDbCommand("Select mdno, atweek, amd, ay, toolnaeyoung, bcolor From sm_md Where mdno = " + mdno.ToString(), Conn_t);
            OleDbDataReader DBread = DBcom.ExecuteReader();
            if (DBread.HasRows)
            {
                DBread.Read();

                retun_md = DBread[0].ToString() + "レ" + DBread[1].ToString() + "レ" + DBread[2].ToString() + "レ" + DBread[3].ToString();

                current_ymd = DBread[2].ToString();
            }
            DBread.Close();

            // The checks run in order and stop at the first conflict: holiday or vacation,
            // same-day event, class conflict, then the shortened-lesson conflict.
            if (search_mmdd_gonghuil_banghak_jungbok(Conn_t, current_ymd) != "0")
            {
                return "";
            }

            if (search_mmdd_hangsa_jungbok(Conn_t, current_ymd, ttt[4], ttt[3]) != "0")
            {
                return "";
            }

            if (search_banh_jungbok_input(Conn_t, current_ymd, ttt[4], ttt[3]) != "0")
            {
                return "";
            }

            //단축수업 혹시 넣을 수 있으니
            if (checkdan && search_danchuk_jungbok_new(Conn_t, current_ymd, ttt[4], ttt[3], danfix) != "0")
            {
                return "";
            }

            return retun_md;
        }




        //정수로 변경함 1001 같이
        private string get_convmmdd_lastyear_hangsa_new(string nae_old, int stno_old, List<string> input_hangsa, Dictionary<string, string> dic_hangsa, Dictionary<string, string> dic_dan, OleDbConnection Conn_f, OleDbConnection Conn_t)
        {
            // Same anchor and search logic as get_convmmdd_lastyear_hangsa, except that "시업식" is
            // anchored differently and each day is tested by isok_insert_lastyear_hangsa_new. Here
            // the event's huchasi (ttt[3]) is passed as the periods to merge into dan.
            bool bfindok = true;

            string[] ttt = nae_old.Split(new[] { 'レ' });
            int baseno = 0;
            int oldmdno = Convert.ToInt32(ttt[0]);

            string return_error_item = ttt[2]; //리턴되는 오류 항목이다.


            //oldmdno로 나눈다. 작년도 입력 자료임

            OleDbCommand DBcom_06 = new OleDbCommand("Select mdno From sm_md Where amd = ?", Conn_t);
            DBcom_06.Parameters.AddWithValue("@amd", ttt[1]);
            OleDbDataReader DBread_06 = DBcom_06.ExecuteReader();
            if (DBread_06.HasRows)
            {
                DBread_06.Read();
                baseno = DBread_06.GetInt32(0);
            }
            DBread_06.Close();

            if (ttt[2].Contains("시업식"))
            {
                // Anchors on the earliest sm_md day with bcolor '1' and an empty toolnaeyoung,
                // instead of a basesmmd row.
                OleDbCommand DBcom_07 = new OleDbCommand("Select mdno From sm_md Where bcolor = '1' and toolnaeyoung = '' order by mdno", Conn_t);
                DBread_06 = DBcom_07.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0);
                    break;
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("입학식"))
            {
                OleDbCommand DBcom_07 = new OleDbCommand("Select baseno From basesmmd Where abase = '8'", Conn_t);
                DBread_06 = DBcom_07.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0);
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("종업식"))
            {
                OleDbCommand DBcom_08 = new OleDbCommand("Select baseno From basesmmd Where abase = '7'", Conn_t);
                DBread_06 = DBcom_08.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0);
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("방학식"))
            {


                string abaseno = "2";

                if (ttt[2].Contains("겨울"))
                {
                    abaseno = "5";
                }
                else if (oldmdno >= stno_old)
                {
                    abaseno = "5";
                }

                OleDbCommand DBcom_09 = new OleDbCommand("Select baseno From basesmmd Where abase = '" + abaseno + "'", Conn_t);
                DBread_06 = DBcom_09.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0) - 1; //방학식은 하루 전날로 입력되게 한다.
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("개학식"))
            {

                string abaseno = "3";

                if (ttt[2].Contains("겨울"))
                {
                    abaseno = "6";
                }
                else if (oldmdno > (stno_old + 30))
                {
                    abaseno = "6";
                }

                OleDbCommand DBcom_09 = new OleDbCommand("Select baseno From basesmmd Where abase = '" + abaseno + "'", Conn_t);
                DBread_06 = DBcom_09.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0) + 1; //개학식은 하루 뒤로 입력되게 한다.
                }
                DBread_06.Close();
            }

            else if (ttt[2].Contains("졸업식"))
            {
                OleDbCommand DBcom_08 = new OleDbCommand("Select baseno From basesmmd Where abase = '9'", Conn_t);
                DBread_06 = DBcom_08.ExecuteReader();
                while (DBread_06.Read())
                {
                    baseno = DBread_06.GetInt32(0);
                }
                DBread_06.Close();
            }
            else
            {
                bfindok = false;
            }


            //50일 오차 허용
            for (int step = 0; step < 50; step++)
            {
                int incase_basemdno = baseno + step;
                // bfindok is passed as danfix, so only ceremony names may rewrite dan rows; other
                // names reject days whose dan rows lack the event's periods.
                string inputresult = isok_insert_lastyear_hangsa_new(incase_basemdno, ttt[2], input_hangsa, dic_hangsa, dic_dan, ttt[3], Conn_t, true, bfindok, nae_old);
                if (inputresult != "")
                {
                    return inputresult + "レ" + ttt[3] + "レ" + ttt[4];
                }
                incase_basemdno = baseno - step;
                inputresult = isok_insert_lastyear_hangsa_new(incase_basemdno, ttt[2], input_hangsa, dic_hangsa, dic_dan, ttt[3], Conn_t, true, bfindok, nae_old);
                if (inputresult != "")
                {
                    return inputresult + "レ" + ttt[3] + "レ" + ttt[4];
                }
            }
            return return_error_item; //못찾았으면 기존 이름으로 리턴
        }

        /// <summary>
        /// Decides whether day mdno can take the event and returns its sm_md row, or "" to reject
        /// it. This body does not read the dictionaries or input_hangsa. The shortened-lesson step
        /// may update dan rows as a side effect.
        /// </summary>
        private string isok_insert_lastyear_hangsa_new(int mdno, string ahname, List<string> input_hangsa, Dictionary<string, string> dic_hangsa, Dictionary<string, string> dic_dan, string huchasi, OleDbConnection Conn_t, bool checkdan, bool danfix, string nae_old)
        {
            string retun_md = "";
            if (mdno <= 0)
            {
                return "";
            }
            if (mdno > 365)
            {
                return "";
            }

            bool gan_jungbok_no_check = false;

            // Exact equality, so a name that merely contains "입학식" takes the normal path instead.
            if (ahname == "입학식" | ahname == "시업식" | ahname == "종업식" | ahname == "졸업식")
            {
                string[] ttt = nae_old.Split(new[] { 'レ' });
                // Builds an entry shaped like a huhangsa row:
                // mdnoレレshmdレnameレhuhaレレhuchasiレhuyear, with empty fields left blank. Both
                // duplicate checks receive it together with huyear as the title.
                string nb_old = mdno.ToString() + "レレ" + ttt[1] + "レ" + ttt[2] + "レ" + ttt[5] + "レレ" + ttt[3] + "レ" + ttt[4];
                string title_old = ttt[4];

                if (search__hangsa_jungbok(Conn_t, nb_old, title_old) != "0")
                {
                    return "";
                }
                if (search_huupil_jungbok(Conn_t, nb_old, title_old) != "0")
                {
                    return "";
                }
                // Ceremonies that pass the duplicate checks may land on any day, without the
                // bcolor and toolnaeyoung test below.
                gan_jungbok_no_check = true;
            }

            OleDbCommand DBcom = new OleDbCommand("Select mdno, atweek, amd, ay, toolnaeyoung, bcolor From sm_md Where mdno = " + mdno.ToString(), Conn_t);
            OleDbDataReader DBread = DBcom.ExecuteReader();
            if (DBread.HasRows)
            {
                DBread.Read();

                if (gan_jungbok_no_check)
                {
                    retun_md = DBread[0].ToString() + "レ" + DBread[1].ToString() + "レ" + DBread[2].ToString() + "レ" + DBread[3].ToString();
                }
                else
                {
                    // Other events accept only a day with bcolor '1' and an empty toolnaeyoung.
                    if (DBread[5].ToString() == "1" & DBread[4].ToString() == "")
                    {
                        retun_md = DBread[0].ToString() + "レ" + DBread[1].ToString() + "レ" + DBread[2].ToString() + "レ" + DBread[3].ToString();
                    }
                }
            }
            DBread.Close();

            //단축수업 혹시 넣을 수 있으니 (단축 차시를 넣어준다)
            if (checkdan)
            {

                // Each dan row on that day is compared with the event's comma-separated periods in
                // huchasi.
                OleDbCommand DBcom_to2 = new OleDbCommand("Select mdno, chasi, sno From dan Where mdno = " + mdno.ToString(), Conn_t);
                OleDbDataReader DBread_to2 = DBcom_to2.ExecuteReader();
                while (DBread_to2.Read())
                {
                    string orgchasi = DBread_to2[1].ToString();
                    bool isok = false;

                    string[] inputchasi = huchasi.Split(new[] { ',' });
                    for (int i = 0; i < inputchasi.Length; i++)
                    {
                        // Missing periods are appended to orgchasi. With danfix false, the first
                        // missing period rejects the day.
                        if (!orgchasi.Contains(inputchasi[i]))
                        {
                            orgchasi = orgchasi + "," + inputchasi[i];
                            isok = true;
                            if (!danfix)
                            {
                                // The reader must be closed before returning, because an open
                                // reader blocks further commands on the same connection.
                                DBread_to2.Close();
                                return ""; //못넣는 넣는 날짜만 살펴본대
                            }
                        }
                    }

                    // Writes the merged period list back to that dan row by its sno.
                    if (isok & danfix)
                    {
                        OleDbCommand DBcom_toaa = new OleDbCommand("update dan set chasi = ? where sno = " + DBread_to2[2].ToString(), Conn_t);
                        DBcom_toaa.Parameters.AddWithValue("@chasi", orgchasi);
                        DBcom_toaa.ExecuteNonQuery();
                    }
                }
                DBread_to2.Close();
            }

            return retun_md;
        }
        #endregion

        /// <summary>
        /// nae_input is the date finder's success string: [0] new day number, [1] atweek, [2] amd,
        /// [3] ay. old_nae is the six-field source entry. Every source row with the same shmd,
        /// name, huchasi and huyear is copied, so duplicates in the source are copied as
        /// duplicates.
        /// </summary>
        private void input_oldhangsa_to_newyear(string nae_input, string old_nae, OleDbConnection Conn_f, OleDbConnection Conn_t)
        {
            string[] tt_new = nae_input.Split(new[] { 'レ' }); //입력하는 날짜 정보
            string[] tt_old = old_nae.Split(new[] { 'レ' }); //가져오는 자료 자료

            OleDbCommand DBcom_old_new = new OleDbCommand("Select huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil From huhangsa Where shmd = ? and nayoung = ? and huchasi = ? and huyear = ?", Conn_f);
            DBcom_old_new.Parameters.AddWithValue("@shmd", tt_old[1]);
            DBcom_old_new.Parameters.AddWithValue("@nayoung", tt_old[2]);
            DBcom_old_new.Parameters.AddWithValue("@huchasi", tt_old[3]);
            DBcom_old_new.Parameters.AddWithValue("@huyear", tt_old[4]);
            OleDbDataReader DBread_old_new = DBcom_old_new.ExecuteReader();
            while (DBread_old_new.Read())
            {
                //자유선택 봉사 이면 자율로 변경
                string change_name = DBread_old_new[5].ToString();

                // If ayear is "1" to "4", or the row's huyear mentions none of 3 to 6, every "안"
                // and "봉" in husubj becomes "자". This replaces single characters, so it also
                // affects other words containing them.
                if (ayear == "1" | ayear == "2" | ayear == "3" | ayear == "4")
                {
                    change_name = change_name.Replace("안", "자").Replace("봉", "자"); //밖에 자율도 함꼐 수정되네
                }
                else if (!DBread_old_new[7].ToString().Contains("3") & !DBread_old_new[7].ToString().Contains("4") & !DBread_old_new[7].ToString().Contains("5") & !DBread_old_new[7].ToString().Contains("6"))
                {
                    change_name = change_name.Replace("안", "자").Replace("봉", "자"); //밖에 자율도 함꼐 수정되네
                }

                // The new day number is spliced into the text as huno; the rest is bound
                // positionally, so the parameter order must match the column list.
                OleDbCommand DBcom_new = new OleDbCommand("insert into huhangsa (huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil) values(" + tt_new[0] + ", ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Conn_t);
                DBcom_new.Parameters.AddWithValue("@huweek", tt_new[1]);
                DBcom_new.Parameters.AddWithValue("@shmd", tt_new[2]);
                DBcom_new.Parameters.AddWithValue("@nayoung", DBread_old_new[3].ToString());
                DBcom_new.Parameters.AddWithValue("@huha", DBread_old_new[4].ToString());
                DBcom_new.Parameters.AddWithValue("@husubj", change_name);
                DBcom_new.Parameters.AddWithValue("@huchasi", DBread_old_new[6].ToString());
                DBcom_new.Parameters.AddWithValue("@huyear", DBread_old_new[7].ToString());
                DBcom_new.Parameters.AddWithValue("@y1", DBread_old_new[8].ToString());
                DBcom_new.Parameters.AddWithValue("@y2", DBread_old_new[9].ToString());
                DBcom_new.Parameters.AddWithValue("@y3", DBread_old_new[10].ToString());
                DBcom_new.Parameters.AddWithValue("@y4", DBread_old_new[11].ToString());
                DBcom_new.Parameters.AddWithValue("@y5", DBread_old_new[12].ToString());
                DBcom_new.Parameters.AddWithValue("@y6", DBread_old_new[13].ToString());
                // The new yuil comes from the target day's ay field, not from the source row.
                DBcom_new.Parameters.AddWithValue("@yuil", tt_new[3]);
                DBcom_new.ExecuteNonQuery();
            }
            DBread_old_new.Close();

            OleDbCommand DBcom_old_new_D = new OleDbCommand("Select ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno, sp_t, ayoung, w_nae From hangsasubj Where ahmd = ? and ahname = ? and huchasi = ? and huyear = ?", Conn_f);
            DBcom_old_new_D.Parameters.AddWithValue("@ahmd", tt_old[1]);
            DBcom_old_new_D.Parameters.AddWithValue("@ahname", tt_old[2]);
            DBcom_old_new_D.Parameters.AddWithValue("@huchasi", tt_old[3]);
            DBcom_old_new_D.Parameters.AddWithValue("@huyear", tt_old[4]);
            OleDbDataReader DBread_old_new_D = DBcom_old_new_D.ExecuteReader();
            while (DBread_old_new_D.Read())
            {
                //자유선택 봉사 이면 자율로 변경
                string change_name = DBread_old_new_D[2].ToString();

                // Unlike huhangsa, the ayear branch here replaces the whole words "봉사" and "안전"
                // with "자율", while the other branch still replaces single characters.
                if (ayear == "1" | ayear == "2" | ayear == "3" | ayear == "4")
                {
                    change_name = change_name.Replace("봉사", "자율").Replace("안전", "자율");
                }
                else if (!DBread_old_new_D[12].ToString().Contains("3") & !DBread_old_new_D[12].ToString().Contains("4") & !DBread_old_new_D[12].ToString().Contains("5") & !DBread_old_new_D[12].ToString().Contains("6"))
                {
                    change_name = change_name.Replace("안", "자").Replace("봉", "자"); //밖에 자율도 함꼐 수정되네
                }


                // ano and mdno are spliced in as literals: ano is built by set_ano from the new
                // amd and the row's ahchasi, and mdno is the new day number. ahmd becomes the new
                // amd, and the other columns are copied unchanged.
                OleDbCommand DBcom_new_D = new OleDbCommand("insert into hangsasubj (ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno, sp_t, ayoung, w_nae) values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, "
                    + set_ano(tt_new[2], DBread_old_new_D[1].ToString()) + ", " + tt_new[0] + ", ?, ?, ?)", Conn_t);
                DBcom_new_D.Parameters.AddWithValue("@ahmd", tt_new[2]);
                DBcom_new_D.Parameters.AddWithValue("@ahchasi", DBread_old_new_D[1].ToString());
                DBcom_new_D.Parameters.AddWithValue("@ahsubj", change_name);
                DBcom_new_D.Parameters.AddWithValue("@ahsubjcon", DBread_old_new_D[3].ToString());
                DBcom_new_D.Parameters.AddWithValue("@ahname", DBread_old_new_D[4].ToString());
                DBcom_new_D.Parameters.AddWithValue("@y1", DBread_old_new_D[5].ToString());
                DBcom_new_D.Parameters.AddWithValue("@y2", DBread_old_new_D[6].ToString());
                DBcom_new_D.Parameters.AddWithValue("@y3", DBread_old_new_D[7].ToString());
                DBcom_new_D.Parameters.AddWithValue("@y4", DBread_old_new_D[8].ToString());
                DBcom_new_D.Parameters.AddWithValue("@y5", DBread_old_new_D[9].ToString());
                DBcom_new_D.Parameters.AddWithValue("@y6", DBread_old_new_D[10].ToString());
                DBcom_new_D.Parameters.AddWithValue("@huchasi", DBread_old_new_D[11].ToString());
                DBcom_new_D.Parameters.AddWithValue("@huyear", DBread_old_new_D[12].ToString());
                DBcom_new_D.Parameters.AddWithValue("@sp_t", DBread_old_new_D[15].ToString());
                DBcom_new_D.Parameters.AddWithValue("@ayoung", DBread_old_new_D[16].ToString());
                DBcom_new_D.Parameters.AddWithValue("@w_nae", DBread_old_new_D[17].ToString());
                DBcom_new_D.ExecuteNonQuery();
            }
            DBread_old_new_D.Close();
        }

        /// <summary>
        /// Builds an ano from a "first.second" date text and a period. A first part of "1" or "2"
        /// becomes "101" or "102", and a one-digit second part gets a leading zero. For example,
        /// ("3.5", "2") gives "3052" and ("1.15", "3") gives "101153". aa must contain '.',
        /// otherwise ano1[1] is out of range.
        /// </summary>
        private string set_ano(string aa, string bb)
        {
            string ano;
            string[] ano1 = aa.Split(new[] { '.' });
            string str1 = ano1[0];
            string str2 = ano1[1];
            if (str1 == "1")
            {
                str1 = "101";
            }
            if (str1 == "2")
            {
                str1 = "102";
            }
            if (str2.Length == 1)
            {
                ano = str1 + "0" + str2 + bb;
            }
            else
            {
                ano = str1 + str2 + bb;
            }
            return ano;
        }

        //0    1      2    3         4       5     6     7     8     9    10    11    12   13    14
        //=====0
        //huno, huweek, shmd, nayoung, huha, husubj, huchasi, huyear, y1, y2, y3, y4, y5, y6, yuil
        //===== 1
        //ahmd, ahchasi, ahsubj, ahsubjcon, ahname, y1, y2, y3, y4, y5, y6, huchasi, huyear, ano, mdno

        public bool get_lastyear_yuilsisu(string todb)
        {
            // download_lastyear_hangsa must succeed first; it is expected to leave the file
            // checked below.
            if (!download_lastyear_hangsa())
            {
                return false;
            }

            // A file path relative to the working directory, used directly in SQL rather than as a
            // connection string.
            string Conn_string_f = @".\lastyear\sm_md.mdb";
            if (!File.Exists(Conn_string_f))
            {
                show_popup_message("작년도 파일을 가져오는 데 실패했습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.warning_2);
                return false;
            }

            string Conn_string_t = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb;
            OleDbConnection Conn_t = new OleDbConnection(Conn_string_t);
            Conn_t.Open();

            // The target's yuiltime table must exist for the drop, and must be gone before SELECT
            // INTO can recreate it.
            OleDbCommand DBcom_01 = new OleDbCommand("drop table yuiltime", Conn_t);
            DBcom_01.ExecuteNonQuery();

            // Jet's IN clause reads the table from the external file, so the new yuiltime is a
            // full copy of last year's table, with its rows.
            OleDbCommand DBcom_02 = new OleDbCommand("select * into yuiltime from yuiltime in '" + Conn_string_f + "'", Conn_t);
            DBcom_02.ExecuteNonQuery();

            Conn_t.Close();

            return true;
        }

        /// <summary>
        /// For each grade digit, lists target event names (huha '4' or '6') that have no equal name
        /// in the source, as "gradeレname". A repeated target name is reported once per occurrence.
        /// </summary>
        public List<string> isthere_notsame_hangsa(OleDbConnection Conn_f, OleDbConnection Conn_t, string ayear_arr)
        {
            List<string> listret = new List<string>();

            // An empty selection means all six grades; otherwise digits are comma-separated and
            // spliced into the y column name.
            if (ayear_arr == "")
            {
                ayear_arr = "1,2,3,4,5,6";
            }

            foreach (string thisayear in ayear_arr.Split(new char[] { ',' }))
            {
                List<string> fhangsa_arr = new List<string>(100);
                // The same query text runs on both connections, so the comparison covers the same
                // huha and grade filter on each side.
                string sql = "Select nayoung From huhangsa Where huha in ('4', '6') and y" + thisayear + " = '1'";
                OleDbCommand Dom_02 = new OleDbCommand(sql, Conn_f);
                OleDbDataReader DBread_02 = Dom_02.ExecuteReader();
                while (DBread_02.Read())
                {
                    fhangsa_arr.Add(DBread_02[0].ToString());
                }
                DBread_02.Close();

                OleDbCommand Dom_03 = new OleDbCommand(sql, Conn_t);
                DBread_02 = Dom_03.ExecuteReader();
                while (DBread_02.Read())
                {
                    string thangsa = DBread_02[0].ToString();
                    if (!fhangsa_arr.Contains(thangsa))
                    {
                        listret.Add(thisayear + "レ" + thangsa);
                        // Also shows a modal box for each mismatch, in addition to returning it.
                        MessageBox.Show(thisayear + "レ" + thangsa);
                    }
                }
                DBread_02.Close();
            }

            return listret;
        }




    }
}
