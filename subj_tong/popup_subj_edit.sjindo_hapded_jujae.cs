/*
 * Handles the subject-editing popup's work on its Access tables and its two grids: inserting and
 * deleting ordered rows in per-subject tables, copying the date, weekday and period of
 * topic-integrated lessons into tongnae, and the menu and button handlers that open the edit and
 * registration dialogs. Most database operations come in pairs: one overload opens its own
 * connection from ConStr or ConStr2 and closes it, and the other runs on a connection the caller
 * has already opened. SQL text is built by concatenation, with single quotes in text values
 * doubled. The stok flag, anoc, hakgi, comboBox1 and both grids are form state these methods read
 * and change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.loading_form;

using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.edjindo2_form;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.web_hamsu;


using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.apply_changche_jindo_fill;
using dravalio.schoolmaster.db_out_in;
using dravalio.schoolmaster.tonghap_grid;


namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {
        #region comment
        /// <summary>
        /// Opens a connection on ConStr for one insert and closes it afterwards. An empty nae
        /// returns before any connection is opened.
        /// </summary>
        public void insert_sjindo_hapded(string nae)
        {
            if (nae == "") return;

            OleDbConnection ConnSj = new OleDbConnection(ConStr);
            ConnSj.Open();

            insert_sjindo_hapded(nae, ConnSj);

            ConnSj.Close();
        }
        /// <summary>
        /// Inserts one row into the table named in nae, at a position worked out from neighbouring
        /// subjects, and then renumbers sno across the whole table. Returns without writing if an
        /// equal row already exists.
        /// </summary>
        public void insert_sjindo_hapded(string nae, OleDbConnection ConnSj)
        {
            if (nae == "") return;

            //산출한 합계nae로 삽입하는 함수

            string[] arr = { };
            string[] arr_info = { };
            string[] arr_sgpspl = { };
            string adandan = "";
            string subj1 = "";
            string subj2 = "";
            string subj_ayoung = "";

            // nae holds two parts split on 'ロ', each split on 'レ'. The first part holds table,
            // ssub, sdan, sgs, sgt, sjun, stjun, ayoung, sp_t and sp3 at indexes 0 to 9. The
            // second part holds a flag, subj1 and subj2.
            arr = nae.Split(new char[] { 'ロ' });
            arr_info = arr[0].Split(new char[] { 'レ' });
            arr_sgpspl = arr[1].Split(new char[] { 'レ' });

            // Too few fields ends the call with nothing written.
            if (arr_info.Length < 8 || arr_sgpspl.Length < 3) return;

            adandan = arr_info[2].Replace("'", "''");
            subj1 = arr_sgpspl[1].Replace("'", "''");
            subj2 = arr_sgpspl[2].Replace("'", "''");
            subj_ayoung = arr_info[7].Replace("'", "''");

            //현재 검색하여 ret에 순번이 있으면 return;
            bool ret = false;
            // A row with the same ssub and sdan counts as a duplicate. In table "통" the ayoung
            // value must also match. Any matching row ends the insert.
            string str = "Select sno From " + arr_info[0] + " Where ssub = '" + arr_info[1].Replace("'", "''") + "' and sdan = '" + adandan + "'";
            if (arr_info[0] == "통") str = "Select sno From " + arr_info[0] + " Where ssub = '" + arr_info[1].Replace("'", "''") + "' and sdan = '" + adandan + "' and ayoung = '" + subj_ayoung + "'";
            OleDbCommand objCmd_s_no22 = new OleDbCommand(str, ConnSj);
            OleDbDataReader readerNo2 = objCmd_s_no22.ExecuteReader();
            while (readerNo2.Read())
            {
                ret = true; break;
            }
            readerNo2.Close();
            if (ret) return;


            //sgpspl을 가지고 삽입하는 로직 재구현
            //sgpspl이 1이면 sno = 0 리턴, else 앞과목으로 정한다. 앞과목은 위치를 검색해 수정한다.
            //앞과목의 위치를 찾아 그다음 위치로 넘기며, 뒤로 미는 작업을 진행 마지막에 삽입한다.
            int iselectno = -9; string subj1re; string subj2re;
            // A flag of "1" places the new row at the very front: every existing row gets shifted,
            // because every sno is greater than 0.
            if (arr_sgpspl[0] == "1")
            {
                iselectno = 0;
            }
            if (iselectno == -9)
            {
                // iselectno is the sno after which the new row goes. A match on subj1 in the same
                // section puts the new row right after subj1.
                str = "Select sno From " + arr_info[0] + " Where ssub = '" + subj1 + "' and sdan = '" + adandan + "'";
                OleDbCommand objCmd_s_no = new OleDbCommand(str, ConnSj);
                readerNo2 = objCmd_s_no.ExecuteReader();
                while (readerNo2.Read())
                {
                    iselectno = readerNo2.GetInt32(0); break;
                }
                readerNo2.Close();

                if (iselectno == -9)
                {
                    // A match on subj2 uses its sno minus one, so the new row lands right before
                    // subj2. For example, subj2 at sno 7 gives 6.
                    str = "Select sno From " + arr_info[0] + " Where ssub = '" + subj2 + "' and sdan = '" + adandan + "'";
                    OleDbCommand objCmd_s_noa = new OleDbCommand(str, ConnSj);
                    readerNo2 = objCmd_s_noa.ExecuteReader();
                    while (readerNo2.Read())
                    {
                        iselectno = readerNo2.GetInt32(0) - 1; break;
                    }
                    readerNo2.Close();

                    //과목1 과목2 모두 연속되는 과목의 앞 순번을 리턴할 수 있도록 한다
                    if (iselectno == -9)
                    {
                        // When neither name matches exactly, the string returned by
                        // ContinueNameHelper.get_continue_nae(subj1) is tried as a substring of
                        // ssub. A hit puts the new row after that row.
                        subj1re = ContinueNameHelper.get_continue_nae(subj1);
                        str = "Select sno From " + arr_info[0] + " Where ssub  like '%" + subj1re + "%' and sdan = '" + adandan + "'";
                        OleDbCommand objCmd_s_no1 = new OleDbCommand(str, ConnSj);
                        readerNo2 = objCmd_s_no1.ExecuteReader();
                        while (readerNo2.Read())
                        {
                            iselectno = readerNo2.GetInt32(0); break;
                        }
                        readerNo2.Close();
                        //subj1이 충분히 완결되지 않으면 subj2를 가지고 순번을 다시 정할 수 있다.
                        if (iselectno == -9)
                        {
                            // Same substring fallback for subj2, again placing the new row before
                            // the row found.
                            subj2re = ContinueNameHelper.get_continue_nae(subj2);
                            str = "Select sno From " + arr_info[0] + " Where ssub  like '%" + subj2re + "%' and sdan = '" + adandan + "'";
                            OleDbCommand objCmd_s_noAa = new OleDbCommand(str, ConnSj);
                            readerNo2 = objCmd_s_noAa.ExecuteReader();
                            while (readerNo2.Read())
                            {
                                iselectno = readerNo2.GetInt32(0) - 1; break;
                            }
                            readerNo2.Close();

                            if (iselectno == -9)
                            {
                                // Last fallback: the first sno the reader returns for the section,
                                // with no ordering applied. The new row goes after it.
                                str = "Select sno From " + arr_info[0] + " Where sdan = '" + adandan + "'";
                                OleDbCommand objCmd_s_noAaa = new OleDbCommand(str, ConnSj);
                                readerNo2 = objCmd_s_noAaa.ExecuteReader();
                                while (readerNo2.Read())
                                {
                                    iselectno = readerNo2.GetInt32(0); break;
                                }
                                readerNo2.Close();
                            }
                        }
                    }
                }
            }


            // A subj2 row at sno 0 yields -1 from the minus-one rule. That value is treated like
            // the front position.
            if (iselectno == -1) iselectno = 0;

            int new_no = 0;
            // This is still -9 only when the table has no row for the section at all. The row is
            // then appended with sno one past the current row count, and no renumbering follows.
            if (iselectno < 0)
            {
                str = "Select count(sno) From " + arr_info[0];
                OleDbCommand objCmd_s_no = new OleDbCommand(str, ConnSj);
                new_no = (int)objCmd_s_no.ExecuteScalar() + 1;

                str = "insert into " + arr_info[0] + "(sno, sdan, ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3) values(" + new_no.ToString() + ", '" + adandan + "', '" + arr_info[1].Replace("'", "''") + "', '" + arr_info[3].Replace("'", "''") + "', '" + arr_info[4].Replace("'", "''") + "', '" + arr_info[5].Replace("'", "''") + "' , '" + arr_info[6].Replace("'", "''") + "', '" + arr_info[7].Replace("'", "''") + "', '" + arr_info[8].Replace("'", "''") + "', '" + arr_info[9].Replace("'", "''") + "')";

                OleDbCommand objCmd = new OleDbCommand(str, ConnSj); objCmd.ExecuteNonQuery();
                return;
            }

            // Every row after the insertion point is moved to 2000, 2001, … in its current order.
            // This frees the range in which the new row, at 1000, sorts directly after the rows
            // that stay.
            int cnt = 2000; int cnt2 = 1;
            str = "Select sno From " + arr_info[0] + " Where sno >" + iselectno.ToString() + " order by sno";
            OleDbCommand objCmd2 = new OleDbCommand(str, ConnSj);
            OleDbDataReader reader = objCmd2.ExecuteReader();
            while (reader.Read())
            {
                str = "update " + arr_info[0] + " set sno = " + cnt.ToString() + " where sno = " + reader[0].ToString();
                OleDbCommand objCmd = new OleDbCommand(str, ConnSj); objCmd.ExecuteNonQuery();
                cnt++;
            }
            reader.Close();


            // Placeholder sno 1000. Example: rows 1 to 5 with iselectno 3 become 1, 2, 3, 1000,
            // 2000, 2001. This order holds only while every row left in place has sno below 1000.
            str = "insert into " + arr_info[0] + "(sno, sdan, ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3) values(1000, '" + adandan + "', '" + arr_info[1].Replace("'", "''") + "', '" + arr_info[3].Replace("'", "''") + "', '" + arr_info[4].Replace("'", "''") + "', '" + arr_info[5].Replace("'", "''") + "' , '" + arr_info[6].Replace("'", "''") + "', '" + arr_info[7].Replace("'", "''") + "', '" + arr_info[8].Replace("'", "''") + "', '" + arr_info[9].Replace("'", "''") + "')";
            OleDbCommand objCmd3 = new OleDbCommand(str, ConnSj); objCmd3.ExecuteNonQuery();

            cnt2 = 1;
            // Final pass: rows are numbered 1, 2, 3, … in sno order, keyed by sno2 because sno
            // values are changing. The example above ends as 1 to 6, and the new row is 4.
            str = "Select sno2 From " + arr_info[0] + " order by sno";
            OleDbCommand objCmd4 = new OleDbCommand(str, ConnSj);
            reader = objCmd4.ExecuteReader();
            while (reader.Read())
            {
                str = "update " + arr_info[0] + " set sno = " + cnt2.ToString() + " where sno2 = " + reader[0].ToString();
                OleDbCommand objCmd = new OleDbCommand(str, ConnSj); objCmd.ExecuteNonQuery();
                cnt2++;
            }
            reader.Close();
        }
        /// <summary>
        /// Opens a connection on ConStr for one delete and closes it afterwards. An empty nae does
        /// nothing.
        /// </summary>
        public void delete_sjindo_hapded(string nae)
        {
            if (nae == "") return;
            OleDbConnection ConnSj = new OleDbConnection(ConStr);
            ConnSj.Open();

            delete_sjindo_hapded(nae, ConnSj);

            ConnSj.Close();
        }
        /// <summary>
        /// Deletes the row that nae identifies, then closes the gap in sno. nae uses the same
        /// format as for inserting, and the same length check applies even though only table, ssub,
        /// sdan and ayoung are read.
        /// </summary>
        public void delete_sjindo_hapded(string nae, OleDbConnection ConnSj)
        {
            if (nae == "") return;

            //산출한 합계nae 기준으로 한 행을 삭제하는 함수

            string[] arr = { };
            string[] arr_info = { };
            string[] arr_sgpspl = { };
            string adandan = "";
            string sno2arr = "";

            string subj_ayoung = "";
            arr = nae.Split(new char[] { 'ロ' });
            arr_info = arr[0].Split(new char[] { 'レ' });
            arr_sgpspl = arr[1].Split(new char[] { 'レ' });

            if (arr_info.Length < 8 || arr_sgpspl.Length < 3) return;

            adandan = arr_info[2].Replace("'", "''");
            subj_ayoung = arr_info[7].Replace("'", "''");

            // Only the first matching row's sno2 is taken. If nothing matches, sno2arr stays empty
            // and the method returns without deleting.
            string str = "Select sno2 From " + arr_info[0] + " Where ssub = '" + arr_info[1].Replace("'", "''") + "' and sdan = '" + adandan + "'";
            if (arr_info[0] == "통") str = "Select sno2 From " + arr_info[0] + " Where ssub = '" + arr_info[1].Replace("'", "''") + "' and sdan = '" + adandan + "' and ayoung = '" + subj_ayoung + "'";
            OleDbCommand objCmd_s_no22 = new OleDbCommand(str, ConnSj);
            OleDbDataReader readerNo2 = objCmd_s_no22.ExecuteReader();
            while (readerNo2.Read())
            {
                sno2arr = readerNo2[0].ToString(); break;
            }
            readerNo2.Close();
            if (sno2arr == "") return;

            // After the delete, sno is rewritten as 1, 2, 3, … in sno order. Example: rows 1, 2,
            // 4, 5 become 1, 2, 3, 4.
            str = "delete From " + arr_info[0] + " where sno2 = " + sno2arr;
            OleDbCommand objCmd_s_no = new OleDbCommand(str, ConnSj); objCmd_s_no.ExecuteNonQuery();

            int cnt2 = 1;
            str = "Select sno2 From " + arr_info[0] + " order by sno";
            OleDbCommand objCmd4 = new OleDbCommand(str, ConnSj);
            readerNo2 = objCmd4.ExecuteReader();
            while (readerNo2.Read())
            {
                str = "update " + arr_info[0] + " set sno = " + cnt2.ToString() + " where sno2 = " + readerNo2[0].ToString();
                OleDbCommand objCmd = new OleDbCommand(str, ConnSj); objCmd.ExecuteNonQuery();
                cnt2++;
            }
            readerNo2.Close();
        }

        /// <summary>
        /// Deletes every row of table sub whose sp_i equals spi, then renumbers. spi goes into the
        /// SQL unquoted, so it must be numeric text.
        /// </summary>
        public void delete_sjindo_selected_spi(string spi, string sub, OleDbConnection ConnSj)
        {
            if (spi == "") return;

            //sp_i로 지우는 코드

            string str = "delete From " + sub + " where sp_i = " + spi;
            OleDbCommand objCmd_s_no = new OleDbCommand(str, ConnSj);
            objCmd_s_no.ExecuteNonQuery();

            int cnt2 = 1;
            // Renumbering is keyed on the old sno itself. Each new number is no larger than the
            // old one, and old numbers rise in the loop, so an update never lands on a row not yet
            // visited, provided sno values are distinct.
            str = "Select sno From " + sub + " order by sno";
            OleDbCommand objCmd4 = new OleDbCommand(str, ConnSj);
            OleDbDataReader readerNo2 = objCmd4.ExecuteReader();
            while (readerNo2.Read())
            {
                str = "update " + sub + " set sno = " + cnt2.ToString() + " where sno = " + readerNo2[0].ToString();
                OleDbCommand objCmd = new OleDbCommand(str, ConnSj); objCmd.ExecuteNonQuery();
                cnt2++;
            }
            readerNo2.Close();
        }
        #endregion


        /// <summary>
        /// Checks that at least one index is valid and has a column-6 key in dataGridView2. It also
        /// returns early when both rows are ones is_hangsa_dv2 reports true for. Only then does it
        /// open a ConStr connection.
        /// </summary>
        public void adjust_jujae_mmdd_gridviewcell(int view_idx1, int view_idx2)
        {
            if (view_idx1 < 0 && view_idx2 < 0) return;


            string spi1 = ""; string spi2 = "";

            if (view_idx1 >= 0) spi1 = dataGridView2[6, view_idx1].FormattedValue.ToString();
            if (view_idx2 >= 0) spi2 = dataGridView2[6, view_idx2].FormattedValue.ToString();

            if (spi1 == "" && spi2 == "") return;

            if (is_hangsa_dv2(view_idx1) && is_hangsa_dv2(view_idx2)) return;

            OleDbConnection ConnY = new OleDbConnection(ConStr);
            ConnY.Open();

            adjust_jujae_mmdd_gridviewcell(view_idx1, view_idx2, ConnY);

            ConnY.Close();
          }
        /// <summary>
        /// Writes the date, weekday, period and column-5 value of up to two dataGridView2 rows into
        /// the tongnae rows whose seno is their column-6 key. It then reloads the data and
        /// reselects a row in dataGridView1.
        /// </summary>
        public void adjust_jujae_mmdd_gridviewcell(int view_idx1, int view_idx2, OleDbConnection Conn)
        {
            if (view_idx1 < 0 && view_idx2 < 0) return;

            // Rows that is_hangsa_dv2 reports true for are dropped by setting their index to -1.
            if (is_hangsa_dv2(view_idx1)) view_idx1 = -1;
            if (is_hangsa_dv2(view_idx2)) view_idx2 = -1;

            string spi1 = ""; string spi2 = "";

            if (view_idx1 >= 0) spi1 = dataGridView2[6, view_idx1].FormattedValue.ToString();
            if (view_idx2 >= 0) spi2 = dataGridView2[6, view_idx2].FormattedValue.ToString();

            if (spi1 == "" && spi2 == "") return;

            // Two equal indexes would write the same row twice, so the second is dropped. spi2 has
            // already been read and is still used for reselection.
            if (view_idx1 == view_idx2) view_idx2 = -1;

            if (view_idx1 >= 0 && spi1 != "")
            {
                string mmddkd = dataGridView2[0, view_idx1].FormattedValue.ToString();
                string sgno = dataGridView2[5, view_idx1].FormattedValue.ToString();
                string mmdd = mmddkd.Split(new char[] { '(' })[0];      //6/30(목)→6/30
                string yuil = dataGridView2[7, view_idx1].FormattedValue.ToString();
                // Column 0 must contain '-', because the text after the first '-' is the period
                // passed to fix_chasi_m1. Without it the index [1] throws.
                string gyosi = fix_chasi_m1(mmddkd.Split(new char[] { '-' })[1]);

                string str = "update tongnae set sgno = '" + sgno.Replace("'", "''") + "', mmdd ='" + mmdd.Replace("'", "''") + "', yuil = '" + yuil.Replace("'", "''") + "', gyosi = '" + gyosi.Replace("'", "''") + "'  where seno = " + spi1;
                OleDbCommand cmdO = new OleDbCommand(str, Conn); cmdO.ExecuteNonQuery();
            }
            if (view_idx2 >= 0 && spi2 != "")
            {
                string mmddkd = dataGridView2[0, view_idx2].FormattedValue.ToString();
                string sgno = dataGridView2[5, view_idx2].FormattedValue.ToString();
                string mmdd = mmddkd.Split(new char[] { '(' })[0];      //6/30(목)→6/30
                string yuil = dataGridView2[7, view_idx2].FormattedValue.ToString();
                string gyosi = fix_chasi_m1(mmddkd.Split(new char[] { '-' })[1]);

                string str = "update tongnae set sgno = '" + sgno.Replace("'", "''") + "', mmdd ='" + mmdd.Replace("'", "''") + "', yuil = '" + yuil.Replace("'", "''") + "', gyosi = '" + gyosi.Replace("'", "''") + "'  where seno = " + spi2;
                OleDbCommand cmdO = new OleDbCommand(str, Conn); cmdO.ExecuteNonQuery();
            }

            // The reload rebuilds dataGridView1, so selection is restored afterwards. Column 4 is
            // selected on the first row whose column 6 equals spi2.
            load_data_subj_tong(anoc, hakgi, Conn);
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1[6, i].FormattedValue.ToString() == spi2)
                {
                    dataGridView1[4, i].Selected = true; break;
                }
            }
        }
        public void adjust_jujae_mmdd_gridviewcell()
        {
            OleDbConnection ConnY = new OleDbConnection(ConStr);
            ConnY.Open();

            adjust_jujae_mmdd_gridviewcell(ConnY);

            ConnY.Close();
        }
        /// <summary>
        /// Same write as the two-row overload, applied to every dataGridView2 row that has a
        /// column-6 key and is not reported by is_hangsa_dv2. It ends with one reload.
        /// </summary>
        public void adjust_jujae_mmdd_gridviewcell(OleDbConnection Conn)
        {
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                string spi2 = dataGridView2[6, i].FormattedValue.ToString();

                if (spi2 != "" && !is_hangsa_dv2(i))
                {
                    string mmddkd = dataGridView2[0, i].FormattedValue.ToString();
                    string sgno = dataGridView2[5, i].FormattedValue.ToString();
                    string mmdd = mmddkd.Split(new char[] { '(' })[0];      //6/30(목)→6/30
                    string yuil = dataGridView2[7, i].FormattedValue.ToString();
                    string gyosi = fix_chasi_m1(mmddkd.Split(new char[] { '-' })[1]);

                    string str = "update tongnae set sgno = '" + sgno.Replace("'", "''") + "', mmdd ='" + mmdd.Replace("'", "''") + "', yuil = '" + yuil.Replace("'", "''") + "', gyosi = '" + gyosi.Replace("'", "''") + "'  where seno = " + spi2;
                    OleDbCommand cmdO = new OleDbCommand(str, Conn); cmdO.ExecuteNonQuery();
                }
            }

            load_data_subj_tong(anoc, hakgi, Conn);
        }
        /// <summary>
        /// sj1.mdb and sj2.mdb are opened by relative path, so they resolve against the process's
        /// current directory.
        /// </summary>
        public void adjust_allsubj_jujae_mmdd_by_db(string ahakgi)
        {
            OleDbConnection ConnSj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
            ConnSj1.Open();

            OleDbConnection ConnSj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
            ConnSj2.Open();

            adjust_allsubj_jujae_mmdd_by_db(ahakgi, ConnSj1, ConnSj2);

            ConnSj1.Close();
            ConnSj2.Close();
        }
        /// <summary>
        /// Rebuilds date, weekday and period in tongnae from year_table for each subject table.
        /// ahakgi "0" covers both semester databases, "1" and "2" one each, and any other value
        /// neither, though the ConStr2 connection is still opened.
        /// </summary>
        public void adjust_allsubj_jujae_mmdd_by_db(string ahakgi, OleDbConnection Conn_1hak, OleDbConnection Conn_2hak)
        {
            bool hak1 = false;
            bool hak2 = false;

            if (ahakgi == "0")
            {
                hak1 = hak2 = true;
            }
            else if (ahakgi == "1") hak1 = true;
            else if (ahakgi == "2") hak2 = true;

            OleDbConnection Conn = new OleDbConnection(ConStr2);
            Conn.Open();

            string mmdd = "";
            string yuil = "";
            string gyosi = "";
            string sgno = "";

            // Each name in subjarr_tong is used as a table name. Rows need a non-null sp_i and a
            // non-empty sgno.
            foreach (string ssub in subjarr_tong)
            {
                if (hak1)
                {
                    string str = "Select sp_i, sgno From " + ssub + " Where sp_i is not null and sgno <> ''";
                    OleDbCommand objser = new OleDbCommand(str, Conn_1hak);
                    OleDbDataReader readerser = objser.ExecuteReader();
                    while (readerser.Read())
                    {
                        string sp_i = readerser[0].ToString();
                        sgno = readerser[1].ToString();

                        // year_table is read over the ConStr2 connection, while the tongnae update
                        // goes to the same semester database as the subject table.
                        str = "Select adate, aday, achasi From year_table Where anow = '" + sgno.Replace("'", "''") + "'";
                        OleDbCommand objala = new OleDbCommand(str, Conn);
                        OleDbDataReader readYear =  objala.ExecuteReader();
                        // If year_table has no row for this sgno, the entry is skipped.
                        if (!readYear.Read()) { readYear.Close(); continue; }
                        mmdd = readYear[0].ToString();
                        yuil = readYear[1].ToString();
                        gyosi = readYear[2].ToString();
                        readYear.Close();

                        // sp_i is placed unquoted as the seno key of tongnae.
                        str = "update tongnae set sgno = '" + sgno.Replace("'", "''") + "', mmdd ='" + mmdd.Replace("'", "''") + "', yuil = '" + yuil.Replace("'", "''") + "', gyosi = '" + gyosi.Replace("'", "''") + "'  where seno = " + sp_i;
                        OleDbCommand cmdO = new OleDbCommand(str, Conn_1hak); cmdO.ExecuteNonQuery();
                    }
                    readerser.Close();
                }

                if (hak2)
                {
                    string str = "Select sp_i, sgno From " + ssub + " Where sp_i is not null and sgno <> ''";
                    OleDbCommand objser = new OleDbCommand(str, Conn_2hak);
                    OleDbDataReader readerser = objser.ExecuteReader();
                    while (readerser.Read())
                    {
                        string sp_i = readerser[0].ToString();
                        sgno = readerser[1].ToString();

                        str = "Select adate, aday, achasi From year_table Where anow = '" + sgno.Replace("'", "''") + "'";
                        OleDbCommand objala = new OleDbCommand(str, Conn);
                        OleDbDataReader readYear =  objala.ExecuteReader();
                        if (!readYear.Read()) { readYear.Close(); continue; }
                        mmdd = readYear[0].ToString();
                        yuil = readYear[1].ToString();
                        gyosi = readYear[2].ToString();
                        readYear.Close();

                        str = "update tongnae set sgno = '" + sgno.Replace("'", "''") + "', mmdd ='" + mmdd.Replace("'", "''") + "', yuil = '" + yuil.Replace("'", "''") + "', gyosi = '" + gyosi.Replace("'", "''") + "'  where seno = " + sp_i;
                        OleDbCommand cmdO = new OleDbCommand(str, Conn_2hak); cmdO.ExecuteNonQuery();
                    }
                    readerser.Close();
                }
            }

            Conn.Close();
       }
        /// <summary>
        /// Selects in dataGridView1 the row whose Column9 equals Column6 of dataGridView2's first
        /// selected cell. stok is held false during the change and then given back its earlier
        /// value. Throws if dataGridView2 has no selected cell.
        /// </summary>
        private void select_jujae_selected_sell()
        {
            bool stok1 = stok;
            stok = false;

            int rowidx = dataGridView2.SelectedCells[0].RowIndex;
            string sgno = dataGridView2["Column6", rowidx].FormattedValue.ToString();
            if (sgno != "")
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1["Column9", i].FormattedValue.ToString() == sgno)
                    {
                        dataGridView1[4, i].Selected = true;
                        break;
                    }
                }
            }

            stok = stok1;
        }
        /// <summary>
        /// Same search as above for a given sgno, without touching stok. Nothing is selected if
        /// sgno is empty or not found.
        /// </summary>
        private void select_jujae_sell(string sgno)
        {
            if (sgno != "")
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1["Column9", i].FormattedValue.ToString() == sgno)
                    {
                        dataGridView1[4, i].Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes subj into column 1 of the first dataGridView2 row whose column 6 equals sp_i.
        /// Later matching rows are left unchanged.
        /// </summary>
        private void edit_gridview2_subj_by_spi(string sp_i, string subj)
        {
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (dataGridView2[6, i].FormattedValue.ToString() == sp_i)
                {
                    dataGridView2[1, i].Value = subj; break;
                }
            }
        }
        /// <summary>
        /// Same as above, matched on column 5 instead of column 6.
        /// </summary>
        private void edit_gridview2_subj_by_anow(string anow, string subj)
        {
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (dataGridView2[5, i].FormattedValue.ToString() == anow)
                {
                    dataGridView2[1, i].Value = subj; break;
                }
            }
        }



        private void 진도표수정ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_jujae_chasi();
        }
        /// <summary>
        /// Opens pop_edit_nae for dataGridView1's selected row. On OK it records an undo point,
        /// calls setting_con_chasi_fix for the row's subject and section, and reloads both
        /// databases.
        /// </summary>
        private void edit_jujae_chasi()
        {
            int rowidx = dataGridView1.SelectedCells[0].RowIndex;
            int colidx = dataGridView1.SelectedCells[0].ColumnIndex;

            // Rows painted with either hangsa colour go to the event editor instead.
            if (dataGridView1.Rows[rowidx].DefaultCellStyle.BackColor == hangsa_color || dataGridView1.Rows[rowidx].DefaultCellStyle.BackColor == hangsa_color_junil)
            {
                this.edit_jujae_chasi_hangsa();
                return;
            }

            stok = false;

            string subj = dataGridView1[subjectColumn.Name, rowidx].FormattedValue.ToString();
            string sub = fix_subjsave(subj);
            string spi = dataGridView1[ayoungColumn.Name, rowidx].FormattedValue.ToString();
            string sgno = dataGridView1["Column9", rowidx].FormattedValue.ToString();
            string seno = dataGridView1[senoColumn.Name, rowidx].FormattedValue.ToString();
            string mmddkd = dataGridView1[0, rowidx].FormattedValue.ToString() + "교시";
            string sojujae = dataGridView1[1, rowidx].FormattedValue.ToString();
            int clickindex = conv_jujae_gridview_click_select(colidx);
            string dae_nae = comboBox1.Text;
            string com_chasi = dataGridView1[sectionColumn.Name, rowidx].FormattedValue.ToString();



            // Distinct column-1 values, in first-seen order, become the dialog's list of
            // sub-topics.
            List<string> list = new List<string>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string sojn = dataGridView1[1, i].FormattedValue.ToString();
                if (!list.Contains(sojn)) list.Add(sojn);
            }

            // A row without an ayoung value cannot be edited. stok is set back before returning,
            // and no backup is taken.
            if (spi == "") { stok = true; return; }

            // backup_bin_temp runs before the dialog whether or not it is confirmed.
            // backup_db_undoredo(true) runs only on OK.
            backup_bin_temp();

            pop_edit_nae po_nae;
            po_nae = new pop_edit_nae();
            po_nae.Ayear = ayear;
            po_nae.Hakgi = hakgi;
            po_nae.Sno = spi; po_nae.Subj = subj; po_nae.Mmdd = mmddkd; po_nae.Clickindex = clickindex; po_nae.Sgno = sgno;
            po_nae.Ee_loaddb_bysgno = true;
            po_nae.Ee_daejujae = dae_nae;
            po_nae.Ee_sojujae_list = list;
            po_nae.Ee_sojujae = sojujae;
            po_nae.Ee_com_jj = "1";
            po_nae.Ee_seno = seno;
            // The dialog gets the list from get_subjchilist_fromgridview only when fix_subjsave of
            // the subject is not "창".
            if (sub != "창")
            {
                po_nae.Ee_sungchi = get_subjchilist_fromgridview(subj) ;
            }
            if (po_nae.ShowDialog() == DialogResult.OK)
            {
                backup_db_undoredo(true);

                OleDbConnection ConnS = new OleDbConnection(ConStr);
                ConnS.Open();


                OleDbConnection ConnY = new OleDbConnection(ConStr2);
                ConnY.Open();


                setting_con_chasi_fix(sub, com_chasi, ConnS);
                reload_data_sj(true, ConnY, ConnS);

                ConnS.Close();
                ConnY.Close();
                db_changed = true; printapply = true;
            }

            // stok is set to true here, not restored to an earlier value.
            stok = true;
        }
        /// <summary>
        /// Editor for event rows. A row in hangsa_color_junil gets every field written back to
        /// tong_h, and any other event row gets only its sub-topic.
        /// </summary>
        private void edit_jujae_chasi_hangsa()
        {
            stok = false;

            int rowidx = dataGridView1.SelectedCells[0].RowIndex;
            int colidx = dataGridView1.SelectedCells[0].ColumnIndex;
            bool ret = false; //행사이다
            if (dataGridView1.Rows[rowidx].DefaultCellStyle.BackColor == hangsa_color_junil) ret = true;


            string subj = dataGridView1[2, rowidx].FormattedValue.ToString();
            string sub = fix_subjsave(subj);
            string com_chasi = dataGridView1[sectionColumn.Name, rowidx].FormattedValue.ToString(); //행사주제
            string com_chasi2 = dataGridView1[titleColumn.Name, rowidx].FormattedValue.ToString(); //진도내용
            string seno = dataGridView1[senoColumn.Name, rowidx].FormattedValue.ToString();
            string spi = dataGridView1[8, rowidx].FormattedValue.ToString();
            string sojujae = dataGridView1[topicColumn.Name, rowidx].FormattedValue.ToString();
            string dae_nae = comboBox1.Text;

            List<string> list = new List<string>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string sojn = dataGridView1[1, i].FormattedValue.ToString();
                if (!list.Contains(sojn)) list.Add(sojn);
            }

            int rowidx2 = dataGridView2.SelectedCells[0].RowIndex;
            int colidx2 = dataGridView2.SelectedCells[0].ColumnIndex;

            // The event's number and date are read from dataGridView2's selected row, which a
            // click in either grid keeps on the same event as dataGridView1's.
            string sgno = dataGridView2[4, rowidx2].FormattedValue.ToString(); //행사번호

            backup_bin_temp();

            pop_edit_nae po_nae;
            po_nae = new pop_edit_nae();
            po_nae.Is_junil_hangsa = ret;
            po_nae.Hakgi = hakgi;
            // The dialog's Sno gets the event number from dataGridView2, and Sgno gets
            // dataGridView1's column 8.
            po_nae.Sno = sgno; po_nae.Subj = subj; po_nae.Mmdd = dataGridView2[0, rowidx2].FormattedValue.ToString() + "교시"; po_nae.Clickindex = conv_jujae_gridview_click_select(colidx);
            po_nae.Sgno = spi;
            po_nae.Ee_sojujae_list = list;
            po_nae.Ee_sojujae = sojujae;
            po_nae.Ee_daejujae = dae_nae;

            po_nae.Is_hangsa = true;
            po_nae.nae = com_chasi2;
            po_nae.dan = com_chasi;
            po_nae.Seno = seno;
            po_nae.Ee_load_data = true;
            po_nae.Ayear = ayear;
            po_nae.Ee_com_jj = "1";
            if (sub != "창")
            {
                po_nae.Ee_sungchi = get_subjchilist_fromgridview(subj);
            }
            po_nae.Ee_jin_no = true;
            if (po_nae.ShowDialog() == DialogResult.OK)
            {
                backup_db_undoredo(true);

                OleDbConnection ConnS = new OleDbConnection(ConStr);
                ConnS.Open();

                // Both updates key tong_h on seno from dataGridView1's senoColumn.
                if (ret)
                {
                    string str = "update tong_h set ssub = '" + po_nae.nae.Replace("'", "''") + "', sdan = '" + po_nae.dan.Replace("'", "''") + "', so_title = '" + po_nae.Ee_sojujae.Replace("'", "''") + "', sgs = '" + po_nae.page1.Replace("'", "''") + "', sgt = '" + po_nae.page2.Replace("'", "''") + "', sjun = '" + po_nae.Junbimul.Replace("'", "''") + "', stjun = '" + po_nae.Bigo.Replace("'", "''") + "', sp_t = '" + po_nae.Sp_t.Replace("'", "''") + "', sp3 = '" + po_nae.Sungchi.Replace("'", "''") + "'  where seno = " + seno;
                    OleDbCommand cmdO = new OleDbCommand(str, ConnS); cmdO.ExecuteNonQuery();
                }
                else
                {
                    string str = "update tong_h set so_title = '" + po_nae.Ee_sojujae.Replace("'", "''") + "' where seno = " + seno;
                    OleDbCommand cmdO = new OleDbCommand(str, ConnS); cmdO.ExecuteNonQuery();
                }

                OleDbConnection ConnY = new OleDbConnection(ConStr2);
                ConnY.Open();

                reload_data_sj(true, ConnY, ConnS);

                ConnS.Close();
                ConnY.Close();

                db_changed = true; printapply = true;
            }

            stok = true;
        }
        /// <summary>
        /// Maps a dataGridView1 column index to the dialog's Clickindex. For example, column 2
        /// gives 3 and column 3 gives 2. Columns 4, 5 and 11 give 3, 5 and 11, and any other column
        /// gives 3.
        /// </summary>
        private int conv_jujae_gridview_click_select(int cc)
        {
            if (cc == 2) return 3;
            else if (cc == 3) return 2;
            else if (cc == 4) return 3;
            else if (cc == 5) return 5;
            else if (cc == 11) return 11;
            return 3;
        }

        /// <summary>
        /// Opens ConStr and ConStr2 connections around the overload and closes both afterwards.
        /// </summary>
        private void set_gojung_jindo(string sub, string sgno, bool gojung)
        {
            OleDbConnection ConnS = new OleDbConnection(ConStr);
            ConnS.Open();

            OleDbConnection ConnY = new OleDbConnection(ConStr2);
            ConnY.Open();

            set_gojung_jindo(sub, sgno, gojung, ConnY, ConnS);

            ConnS.Close();
            ConnY.Close();
        }
        /// <summary>
        /// Marks or clears a fixed entry in two places. Column sp1 of the subject's table is set to
        /// "g" or "", and so is sjg of year_table for the same sgno. An empty sub writes nothing.
        /// </summary>
        private void set_gojung_jindo(string sub, string sgno, bool gojung, OleDbConnection Conny, OleDbConnection Conn)
        {
            if (sub == "") return;
            string subnon = fix_subjsave(sub);

            string set_s = "";

            if (gojung) set_s = "g";

            string str = "update " + subnon + " set sp1 ='" + set_s + "' where sgno = '" + sgno.Replace("'", "''") + "'";
            OleDbCommand cmdO = new OleDbCommand(str, Conn);
            cmdO.ExecuteNonQuery();

            sgno = sgno.Replace("'", "''");
            // set_jujaetonghap_yeartable writes "j" to this same sjg column. Either method
            // clearing it writes "", so the most recent call decides the value.
            str = "update year_table set sjg ='" + set_s + "' where anow = '" + sgno + "'";
            cmdO = new OleDbCommand(str, Conny);
            cmdO.ExecuteNonQuery();
        }

        private void set_jujaetonghap_yeartable(string sgno, bool gojung)
        {
            OleDbConnection ConnY = new OleDbConnection(ConStr2);
            ConnY.Open();

            set_jujaetonghap_yeartable(sgno, gojung, ConnY);

            ConnY.Close();
        }
        /// <summary>
        /// Sets year_table.sjg to "j" when gojung is true and to "" otherwise, for rows whose anow
        /// equals sgno.
        /// </summary>
        private void set_jujaetonghap_yeartable(string sgno, bool gojung, OleDbConnection Conny)
        {
            string set_s = "";

            if (gojung) set_s = "j";

            sgno = sgno.Replace("'", "''");
            string str = "update year_table set sjg ='" + set_s + "' where anow = '" + sgno + "'";
            OleDbCommand cmdO = new OleDbCommand(str, Conny);
            cmdO.ExecuteNonQuery();
        }


        /// <summary>
        /// Records an undo point before opening the topic-integration grid, whether or not that
        /// dialog changes anything. Only a reported change triggers the reload below.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            backup_db_undoredo();

            tonghap_grid.Form1 popup = new tonghap_grid.Form1();
            popup.ShowDialog();

            bool dbchanged = popup.Dbchanged;
            bool dell_dajujae = popup.Ee_dajuae_dell;
            int index = comboBox1.SelectedIndex;

            if (dbchanged)
            {
                // When the dialog reports its big-topic delete flag, apply_alldata.Form1 is shown
                // modally under a wait cursor before the reload.
                if (dell_dajujae)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    dravalio.schoolmaster.apply_alldata.Form1 fm = new dravalio.schoolmaster.apply_alldata.Form1(508);
                    fm.ShowDialog();
                }


                // anoc, comboBox1 and bigTitleAnoList are cleared so that reload_data_sj(true)
                // fills them again.
                anoc = "";
                comboBox1.Items.Clear();
                bigTitleAnoList.Clear();


                reload_data_sj(true);

                // Index 0 or an index past the new list falls to the else branch. There
                // daejujae_select_index is used, reset to 0 when out of range, and anoc is read
                // from bigTitleAnoList while stok is held false. The first branch sets only
                // SelectedIndex.
                if (index > 0 && comboBox1.Items.Count > index)
                {
                    comboBox1.SelectedIndex = index;
                }
                else if (comboBox1.Items.Count > 0)
                {
                    bool stok1 = stok;
                    stok = false;

                    if (comboBox1.Items.Count <= daejujae_select_index) daejujae_select_index = 0;
                    comboBox1.SelectedIndex = daejujae_select_index;
                    anoc = bigTitleAnoList[comboBox1.SelectedIndex];

                    stok = stok1;
                }
                db_changed = true; printapply = true;

            }
        }
        /// <summary>
        /// After registering a big topic, either switches comboBox3 to the semester the dialog
        /// returned or refreshes the title list. It then selects the comboBox1 item matching the
        /// new title.
        /// </summary>
        private void reg_dae_jujae()
        {
            pop_reg_subj popup = new pop_reg_subj();
            popup.Hakgi = hakgi;
            if (popup.ShowDialog() == DialogResult.OK)
            {
                if (popup.Hakgi != hakgi)
                {
                    if (popup.Hakgi == "1") comboBox3.SelectedIndex = 0;
                    else comboBox3.SelectedIndex = 1;
                }
                else
                {
                    set_dae_title_items(hakgi);
                }

                string nae = popup.Title;
                for (int i = 0; i < comboBox1.Items.Count; i++)
                {
                    // The first six characters of each item are skipped before comparing with the
                    // title. An item shorter than six characters would make Substring throw.
                    if (comboBox1.Items[i].ToString().Substring(6) == nae)
                    {
                        comboBox1.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// In ee_subjedit_all mode the button only opens view_consj_form. Otherwise a lesson is
        /// added directly.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (ee_subjedit_all)
            {
                this.view_consj_form();
                return;
            }


            // With no big topic listed, one must be registered first. Cancelling shows a message
            // and adds nothing.
            if (comboBox1.Items.Count < 1)
            {
                backup_db_undoredo();

                pop_reg_subj popup = new pop_reg_subj(hakgi);

                if (popup.ShowDialog() == DialogResult.OK)
                {
                    set_dae_title_items(hakgi);
                }
                else
                {
                    show_popup_message("먼저 대주제를 등록하셔야 『주제 통합 학습』으로 선정할 수 있습니다.", kjuclass.Form1.image_selection.Exclamation);
                    return;
                }
            }

            add_jujae_suup_direct();
        }

        /// <summary>
        /// Same big-topic guard as button3_Click, then adds an event time through add_hangsa_time.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            if (comboBox1.Items.Count < 1)
            {
                backup_db_undoredo();

                pop_reg_subj popup = new pop_reg_subj(hakgi);

                if (popup.ShowDialog() == DialogResult.OK)
                {
                    set_dae_title_items(hakgi);
                }
                else
                {
                    show_popup_message("먼저 대주제를 등록하셔야 『주제 통합 학습』으로 선정할 수 있습니다.", kjuclass.Form1.image_selection.Exclamation);
                    return;
                }
            }

            this.add_hangsa_time();
        }
        private void button3_MouseUp(object sender, MouseEventArgs e)
        {

        }


        /// <summary>
        /// Menu path to the same direct add as button3_Click, without the big-topic guard or the
        /// ee_subjedit_all check.
        /// </summary>
        private void  수업일추가ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            add_jujae_suup_direct();
        }




    }
}
