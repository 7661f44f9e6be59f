/*
 * Adds, inserts, edits and deletes rows in per-subject tables (named by fix_subjsave) and keeps
 * them in step with the semester's time slots in year_table and with the tongnae table. Two
 * connections are used side by side: ConStr for the subject tables and tongnae, ConStr2 for
 * year_table and time_table. Editing actions open a dialog and call backup_db_undoredo before
 * writing. They then recalculate the affected subjects with apply_jucha_new and reload the grids.
 * A new row's position comes from get_sj_sno_by_anow, which counts same-subject slots before the
 * chosen anow; insert_new_sj_at then places the row there by renumbering sno. Form state shared
 * across these methods includes the stok flag, which is cleared during rebuilds, db_changed and
 * printapply, which are set after writes, the cached SplitAnoText, and the mmdd lists filled by
 * input_yeartime_mmdd_list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.edjindo2_form;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.db_out_in;
using dravalio.schoolmaster.tonghap_grid;

namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {
        /// <summary>
        /// Builds a theme-integration entry for one time slot. It first checks the tongnae row
        /// count and makes sure a 대주제 exists. It then refreshes the slot lists and lets
        /// pop_jujae_edit choose a slot, subject and content. Finally it writes the chosen row into
        /// the subject table and the tongnae side, recalculates and reselects the slot.
        /// </summary>
        private void add_jujae_suup_direct()
        {
            OleDbConnection Conny = new OleDbConnection(ConStr);
            Conny.Open();

            // The limit blocks only once more than 500 tongnae rows already exist; the cast relies
            // on the scalar coming back as an int.
            if ((int)new OleDbCommand("Select count(seno) From tongnae", Conny).ExecuteScalar() > 500)
            {
                show_popup_message("주제통합에 적용된 시간은 학기당 총 500시간을 초과할 수 없습니다.", kjuclass.Form1.image_selection.error);
                Conny.Close();
                return;
            }
            Conny.Close();

            

            // With no 대주제 in comboBox1 the user must register one first. Cancelling that dialog
            // aborts the whole add.
            if (comboBox1.Items.Count < 1)
            {
                pop_reg_subj pop_bbb = new pop_reg_subj(hakgi);
                if (pop_bbb.ShowDialog() == DialogResult.OK)
                {
                    
                    set_dae_title_items(hakgi);
                }
                else
                {
                    show_popup_message("먼저 대주제를 등록하셔야 『주제 통합 학습』으로 선정할 수 있습니다.", kjuclass.Form1.image_selection.error);
                    return;
                }
            }

            Cursor = Cursors.AppStarting;

            // Distinct values of dataGridView1 column 1 are handed to the dialog as its 소주제
            // choices; first-seen order is kept.
            List<string> sojelist = new List<string>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string sjj = dataGridView1[1, i].FormattedValue.ToString();
                if (!sojelist.Contains(sjj))
                    sojelist.Add(sjj);
            }
            // Must run before the dialog is built, because mmddlist and mmdd_idx_junae are passed
            // into its constructor. mmddlist_anow and mmddlist_subj are read after it closes,
            // indexed the same way.
            input_yeartime_mmdd_list();

            pop_jujae_edit pop = new pop_jujae_edit(true, subj_items_arr, mmddlist, mmdd_idx_junae);
            pop.Dae_title = comboBox1.Text;
            pop.Sojejae_arr = sojelist;
            pop.Ee_hakgi = hakgi;
            pop.Ee_gojunglist = mmdd_idx_gojung;
            pop.Ee_hakja_sungchgijun_a = hakja_sungchigijun_a;
            pop.Ee_hakja_sungchgijun_b = hakja_sungchigijun_b;
            Cursor = Cursors.Default;
            if (pop.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.AppStarting;
                // The undo snapshot is taken before any connection writes, so a later undo
                // restores the state from before this add.
                backup_db_undoredo();

                int mmddidx = pop.Mmddidx;
                string subj_new = pop.Subj[0].ToString();
                string ssubject = pop.So_title;
                string daen = pop.Dan;
                string sjunje = pop.Nae;
                string page_new = pop.Page;
                string page2 = pop.Page2;
                string junbi = pop.Junbimul;
                string bigo_new = pop.Bigo;
                string mmdd = pop.Mmdd;
                // mmdd has the form adate(aday)-N교시 subj built in input_yeartime_mmdd_list. ilsu
                // is the first character after the first '(', and the chasi source is the first
                // character after the first '-'.
                string mmdd1 = mmdd.Split('(')[0];
                string ilsu = mmdd.Split('(')[1][0].ToString();
                string chasi = fix_chasi_m1(mmdd.Split('-')[1][0].ToString());
                string sp_t = pop.Spt;
                string ee_sungchigijun = pop.ee_sungchigijun;
                string bigoedit = pop.Bigoedit;

                string sp_i = "";
                // Mmddidx indexes the parallel lists filled by input_yeartime_mmdd_list, so anow
                // and the slot's current subject come from the same row.
                string anow = mmddlist_anow[mmddidx];

                stok = false;
                Conny = new OleDbConnection(ConStr);
                Conny.Open();

                OleDbConnection Conny2 = new OleDbConnection(ConStr2);
                Conny2.Open();

                string subj = mmddlist_subj[mmddidx];
                // Only when the chosen subject differs from the one already in that slot is the
                // year_table slot rewritten to the new subject.
                if (subj != subj_new)
                {
                    save_changed_yeartime_by_anow(subj_new, anow, Conny2);
                }

                string sub66 = fix_subjsave(subj);
                string sub6 = fix_subjsave(subj_new);

                // Looks for an existing row with the same 단원 and 학습내용. For the 통 table it also
                // requires the same ayoung (first character of the subject); for 창 it requires the
                // same sgs, holding the full name of the subject's first character.
                string com2 = "Select sno From " + sub6 + " where sdan = '" + daen.Replace("'", "''") + "' and ssub = '" + sjunje.Replace("'", "''") + "'";
                if (sub6 == "통")
                {
                    com2 = "Select sno From " + sub6 + " where sdan = '" + daen.Replace("'", "''") + "' and ssub = '" + sjunje.Replace("'", "''") + "' and ayoung = '" + subj_new[0].ToString() + "'";
                }
                else if (sub6 == "창")
                {
                    com2 = "Select sno From " + sub6 + " where sdan = '" + daen.Replace("'", "''") + "' and ssub = '" + sjunje.Replace("'", "''") + "' and sgs = '" + smhamsu.ContinueNameHelper.convert_to_fullname(subj_new[0].ToString(), ayear) + "'";
                }

                string sno0 = "";

                OleDbCommand Comd2 = new OleDbCommand(com2, Conny);
                OleDbDataReader RdRd2 = Comd2.ExecuteReader();
                // Only the first matching sno is used even if several rows match.
                while (RdRd2.Read())
                {
                    sno0 = RdRd2[0].ToString();
                    break;
                }
                RdRd2.Close();

                // On a duplicate, Yes deletes the old row and No keeps both rows. Cancel closes
                // both connections and leaves without writing.
                if (sno0 != "")
                {
                    kjuclass.Form1 popdell = new kjuclass.Form1(kjuclass.Form1.enbutton_new.yesnocancel, true, "입력하신 과목과 단원 및 학습내용이 같은 차시가 이미 존재합니다. 기존 차시를 삭제할까요", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
                    popdell.kju_margin_x = 20;
                    popdell.kju_image_view = true;
                    popdell.kju_image_size = new Size(40, 40);
                    popdell.kju_image = kjuclass.Form1.image_selection.question;
                    popdell.kju_Parent_location = Location;
                    popdell.kju_Parent_size = Size;
                    popdell.kju_X_move = -10;

                    DialogResult result = popdell.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                        com2 = "delete from " + sub6 + " where sno = " + sno0;
                        new OleDbCommand(com2, Conny).ExecuteNonQuery();
                    }
                    else if (result == DialogResult.No)
                    {

                    }
                    else if (result == DialogResult.Cancel)
                    {
                        Conny2.Close();
                        Conny.Close();
                        Cursor = Cursors.Default;
                        return;
                    }

                    popdell.Dispose();
                }


                // The count of same-subject slots before anow becomes the zero-based insert
                // position. For example, two earlier slots give sno 2, and ss is 3 for the tongnae
                // core insert.
                int sno = get_sj_sno_by_anow(subj_new, anow, Conny2);
                int ss = sno + 1;

                // par3 fills ayoung. For 통 it is the subject's first character. For 창 it is the
                // criteria text, which is then cleared so it is not also written as sp3, while sgs
                // receives the full subject name.
                string par3 = "";
                if (sub6 == "통")
                {
                    par3 = subj_new[0].ToString();
                }
                else if (sub6 == "창")
                {
                    page_new = smhamsu.ContinueNameHelper.convert_to_fullname(subj_new, ayear);

                    par3 = ee_sungchigijun;
                    ee_sungchigijun = "";
                }

                // Whatever insert_subj_tong_db_core returns is passed on as sp_i. insert_new_sj_at
                // writes it unquoted, or as null when empty.
                string mmdd2 = insert_subj_tong_db_core(anoc, subj_new, anow, mmdd1, ilsu, chasi, daen, sjunje, ss.ToString(),
                    sp_i, page_new, page2, junbi, bigo_new, par3, sp_t, ssubject, ee_sungchigijun, Conny);
                insert_new_sj_at(subj_new, sno, daen, sjunje, page_new, page2, junbi, bigo_new, par3, sp_t, mmdd2, ee_sungchigijun, anow, "", Conny);

                // Field order for add_nwe_chasi_cc: 단원, sgs, sgt, sjun, stjun, sp_t, sp3, joined
                // by レ.
                string para1 = daen + "レ" + page_new + "レ" + page2 + "レ" + junbi + "レ" + bigo_new + "レ" + sp_t + "レ" + ee_sungchigijun;//실제모드 업데이트
                pop_edit_nae poppp = new pop_edit_nae(1);
                poppp.add_nwe_chasi_cc(subj_new, daen, sjunje, para1, par3, bigoedit, Conny);
                poppp.Dispose();

                Cursor = Cursors.AppStarting;
                // Both the old and the new subject of the slot are recalculated; apply_jucha_new
                // runs once when they are the same.
                apply_jucha_new(sub66, sub6, Conny2, Conny);
                reload_data_sj(true, Conny2, Conny);



                Conny2.Close();
                Conny.Close();

                // The grids are rebuilt by reload_data_sj, so the slot is reselected by its anow
                // value rather than by row index.
                select_cell_gridview2_by_anow(anow, false);
                select_jujae_selected_sell();
                db_changed = true;

                printapply = true;
                stok = true;
                get_all_subj_junggam();

                Cursor = Cursors.Default;
            }

        }




        private string get_hakgi()
        {
            // Takes the first character of comboBox3's text; an empty combo text would throw here.
            return comboBox3.Text[0].ToString();
        }


        /// <summary>
        /// Recalculates each distinct non-empty subject among the two. Passing "" as one of them
        /// limits the work to the other, as the delete handler does. Both names are passed through
        /// fix_subjsave again here.
        /// </summary>
        private void apply_jucha_new(string sub1, string sub2, OleDbConnection Conny, OleDbConnection Conn) //sub1, sub2 : 같은 조건하에서 fix_subjsave되어 있어야 함, Conny은 year_table 연결, Conn은 해당 db연결
        {
            string sub11 = fix_subjsave(sub1);
            string sub22 = fix_subjsave(sub2);

            apply_alldata.Form1 form_apply = new apply_alldata.Form1("1");

            if (sub11 == sub22)
            {
                if (sub11 != "")
                {
                    form_apply.set_jucha_jindo_new_subj(get_hakgi(), sub11, Conny, Conn);
                }
            }
            else
            {
                if (sub11 != "")
                {
                    form_apply.set_jucha_jindo_new_subj(get_hakgi(), sub11, Conny, Conn);
                }
                if (sub22 != "")
                {
                    form_apply.set_jucha_jindo_new_subj(get_hakgi(), sub22, Conny, Conn);
                }
            }

            form_apply.Dispose();

        }

        private void 행사적용수업일추가ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            add_hangsa_time();
        }

        /// <summary>
        /// Opens the 행사 day dialog for the current semester. After OK the subject grid is reloaded
        /// with stok cleared, and the row whose anow equals the dialog's Sgno_select is selected.
        /// </summary>
        private void add_hangsa_time()
        {
            pop_addHangsail pop = new pop_addHangsail(comboBox3.Text[0].ToString(), ayear);
            pop.Anoc = anoc;
            if (pop.ShowDialog() == DialogResult.OK)
            {
                stok = false;
                load_data_subj_tong(anoc, hakgi);
                select_cell_gridview2_by_anow(pop.Sgno_select, false);
                db_changed = true;
                stok = true;
            }
        }

        /// <summary>
        /// Rebuilds five parallel lists for the current semester's slots from year_table, limited
        /// to ailsu 1 or 5 and ordered by ano. It also marks which of those slots are fixed (sjg =
        /// "g") or already used in tongnae. Both index lists are 1-based.
        /// </summary>
        private void input_yeartime_mmdd_list()
        {
            mmddlist.Clear();
            mmddlist_subj.Clear();
            mmddlist_anow.Clear();
            mmdd_idx_junae.Clear();
            mmdd_idx_gojung.Clear();

            OleDbConnection Conn_y = new OleDbConnection(ConStr2);
            Conn_y.Open();

            // Unsaved grid subjects are written to year_table first so the read below sees the
            // edited assignment; db_changed itself is not reset here.
            if (db_changed)
            {
                save_yeartable(Conn_y);
            }


            // The ano boundary between semesters is read once from time_table (row u1 = '2',
            // column st2) and cached. int.Parse throws if that value is not a whole number.
            if (SplitAnoText == "")
            {
                OleDbCommand Comd2 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn_y);
                OleDbDataReader Rd2 = Comd2.ExecuteReader();
                Rd2.Read();

                SplitAnoText = Rd2[0].ToString();
                Rd2.Close();
                SplitAno = int.Parse(SplitAnoText);
            }


            // Semester 2 takes ano at or above the boundary; any other hakgi value takes ano below
            // it.
            string st45 = "Select adate, aday, achasi, asubj, anow, sjg From year_table where ano < " + SplitAnoText + " and  ailsu in ('1', '5') order by ano ";
            if (hakgi == "2")
            {
                st45 = "Select adate, aday, achasi, asubj, anow, sjg From year_table where ano >= " + SplitAnoText + " and ailsu in ('1', '5') order by ano ";
            }

            OleDbCommand Comd = new OleDbCommand(st45, Conn_y);
            OleDbDataReader Rd = Comd.ExecuteReader();

            while (Rd.Read())
            {
                // Each entry reads like adate(aday)-N교시 asubj, where N comes from fix_chasi_p1
                // applied to achasi.
                string ek = fix_chasi_p1(Rd[2].ToString()) + "교시 " + Rd[3].ToString();
                mmddlist.Add(Rd[0].ToString() + "(" + Rd[1].ToString() + ")-" + ek);
                mmddlist_subj.Add(Rd[3].ToString());
                mmddlist_anow.Add(Rd[4].ToString());

                // The index is added after the anow append, so the first slot is recorded as 1,
                // not 0.
                if (Rd[5].ToString() == "g")
                    mmdd_idx_gojung.Add(mmddlist_anow.Count);
            }
            Rd.Close();
            Conn_y.Close();



            // Each tongnae sgno found among the semester's anow values is recorded as its 1-based
            // slot index. sgno values outside this semester are skipped.
            mmdd_idx_junae.Clear();
            OleDbConnection Conny = new OleDbConnection(ConStr);
            Conny.Open();
            OleDbCommand Combb6 = new OleDbCommand("Select sgno From tongnae", Conny);
            OleDbDataReader Rdbb6 = Combb6.ExecuteReader();
            while (Rdbb6.Read())
            {
                int anow_idx = mmddlist_anow.IndexOf(Rdbb6[0].ToString());
                if (anow_idx >= 0)
                    mmdd_idx_junae.Add(anow_idx + 1);
            }
            Rdbb6.Close();
            Conny.Close();

        }


        /// <summary>
        /// Convenience overload that opens and closes its own year_table connection.
        /// </summary>
        public int get_sj_sno_by_anow(string subj, string anow)
        {
            OleDbConnection Conn_y = new OleDbConnection(ConStr2);
            Conn_y.Open();

            int resultvalue = get_sj_sno_by_anow(subj, anow, Conn_y);

            Conn_y.Close();

            return resultvalue;
        }

        /// <summary>
        /// Returns how many slots of the same subject come before the slot anow in the current
        /// semester's ailsu 1/5 slots, ordered by ano. Example: the subject sits at anows a, b, c,
        /// d and anow is c, giving 2. If anow is never reached, the total count is returned.
        /// </summary>
        public int get_sj_sno_by_anow(string subj, string anow, OleDbConnection Conn_y)
        {
            if (SplitAnoText == "")
            {
                OleDbCommand Comd2 = new OleDbCommand("Select st2 From time_table Where u1 = '2' ", Conn_y);
                OleDbDataReader Rd2 = Comd2.ExecuteReader();
                Rd2.Read();

                SplitAnoText = Rd2[0].ToString();
                Rd2.Close();
                SplitAno = int.Parse(SplitAnoText);
            }

            int resultvalue = 0;
            string com2 = "";

            string sub66 = fix_subjsave(subj);

            // 통 and 창 tables gather several asubj values, so every slot is read and counted only
            // when fix_subjsave of its asubj maps to the same table.
            if (sub66 == "통" || sub66 == "창")
            {
                com2 = "Select anow, asubj From year_table Where ano < " + SplitAnoText + " and ailsu in ('1', '5') order by ano";
                if (hakgi == "2")
                {
                    com2 = "Select anow, asubj From year_table Where ano >= " + SplitAnoText + " and ailsu in ('1', '5') order by ano";
                }

                OleDbCommand Comd2 = new OleDbCommand(com2, Conn_y);
                OleDbDataReader Rd2 = Comd2.ExecuteReader();
                while (Rd2.Read())
                {
                    // The slot itself is not counted; the reader is closed before the early
                    // return.
                    if (Rd2[0].ToString() == anow)
                    {
                        Rd2.Close();
                        return resultvalue;
                    }

                    bool istongchang = fix_subjsave(Rd2[1].ToString()) == sub66;
                    if (istongchang)
                    {
                        resultvalue++;
                    }
                }
                Rd2.Close();
            }
            else
            {
                // For other subjects the SQL already filters asubj to the saved name, so every row
                // read before anow counts.
                com2 = "Select anow, asubj From year_table Where ano < " + SplitAnoText + " and asubj = '" + sub66.Replace("'", "''") + "' and ailsu in ('1', '5') order by ano";
                if (hakgi == "2")
                {
                    com2 = "Select anow, asubj From year_table Where ano >= " + SplitAnoText + " and asubj = '" + sub66.Replace("'", "''") + "' and ailsu in ('1', '5') order by ano";
                }

                OleDbCommand Comd2 = new OleDbCommand(com2, Conn_y);
                OleDbDataReader Rd2 = Comd2.ExecuteReader();
                while (Rd2.Read())
                {
                    if (Rd2[0].ToString() == anow)
                    {
                        Rd2.Close();
                        return resultvalue;
                    }

                    resultvalue++;
                }
                Rd2.Close();
            }


            return resultvalue;
        }

        /// <summary>
        /// Inserts a row into the subject table so that it ends up with sno indx+1. Existing rows
        /// must be numbered from 1 and each must carry a unique sno2. Example: indx 2 with rows 1,
        /// 2, 3 gives -6000, -5999, the new -1000, then 3, renumbered to 1, 2, 3 (new), 4.
        /// </summary>
        private void insert_new_sj_at(string subj, int indx, string sdan, string ssub, string sgs, string sgt, string sjun, string stjun, string ayoung, string sp_t, string sp_i, string sp3, string sgno, string sp1, OleDbConnection Conn)
        {
            string sub66 = fix_subjsave(subj);

            // sp_i goes into the SQL unquoted, so it must be a numeric literal; empty becomes SQL
            // null.
            string resultvalue = sp_i;
            if (resultvalue == "")
                resultvalue = "null";

            string com6 = "insert into " + sub66 + " (sno, sdan, ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp_i, sp3, sgno, sp1 ) values("
                + "-1000, '" + sdan.Replace("'", "''") + "', '" + ssub.Replace("'", "''") + "', '" + sgs.Replace("'", "''") + "', '" + sgt.Replace("'", "''") + "', '"
                + sjun.Replace("'", "''") + "', '" + stjun.Replace("'", "''") + "', '" + ayoung.Replace("'", "''") + "', '" + sp_t.Replace("'", "''") + "', "
                + resultvalue + ", '" + sp3.Replace("'", "''") + "', '" + sgno.Replace("'", "''") + "', '" + sp1.Replace("'", "''") + "')";

            new OleDbCommand(com6, Conn).ExecuteNonQuery();


            // The first indx rows move to -6000 upward so they sort ahead of the temporary -1000
            // row while later rows keep their positive sno.
            int aaa = -6000;
            int bbb = 1;
            for (int i = 0; i < indx; i++)
            {
                string com7 = "update " + sub66 + " set sno  = " + aaa.ToString() + " where sno = " + bbb.ToString();
                new OleDbCommand(com7, Conn).ExecuteNonQuery();
                aaa = aaa + 1;
                bbb = bbb + 1;
            }


            // Renumbers every row 1..n in current sno order, using sno2 to address each row while
            // sno values are being rewritten.
            aaa = 1;
            string com3 = "Select sno2 From " + sub66 + " order by sno";
            OleDbCommand Comd = new OleDbCommand(com3, Conn);
            OleDbDataReader Rd = Comd.ExecuteReader();
            while (Rd.Read())
            {
                string com4 = "update " + sub66 + " set sno  = " + aaa.ToString() + " where sno2 = " + Rd[0].ToString();
                new OleDbCommand(com4, Conn).ExecuteNonQuery();
                aaa = aaa + 1;
            }
            Rd.Close();

        }

        /// <summary>
        /// Overwrites the row with the given sno and stores its previous content in the tongnae row
        /// whose seno equals sp_i. If no row has that sno, nothing is changed.
        /// </summary>
        public void edit_sj_at(string subj, string sno, string sdan, string ssub, string sgs, string sgt, string sjun, string stjun, string ayoung, string sp_t, string sp_i, string sp3, OleDbConnection Conn)
        {
            string sub66 = fix_subjsave(subj);

            string com2 = "Select sdan, sgs, sgt, sjun, stjun, ayoung, ssub, sp_t, sp3 From " + sub66 + " where sno = " + sno;
            OleDbCommand Comd3 = new OleDbCommand(com2, Conn);
            OleDbDataReader Rd3 = Comd3.ExecuteReader();

            if (!Rd3.HasRows)
            {
                Rd3.Close();
                return;
            }

            Rd3.Read();
            // Old values are joined in the order sdan, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3.
            // ssub (column 6) is kept apart for w_ssub.
            string eek = Rd3[0].ToString() + "レ" + Rd3[1].ToString() + "レ" + Rd3[2].ToString() + "レ" + Rd3[3].ToString() + "レ" + Rd3[4].ToString() + "レ" + Rd3[5].ToString() + "レ" + Rd3[7].ToString() + "レ" + Rd3[8].ToString();
            string grflak = Rd3[6].ToString();

            Rd3.Close();

            // sp_i is inserted unquoted and without the null substitution used in
            // insert_new_sj_at, so callers must pass a valid numeric literal.
            string com = "update " + sub66 + " set sdan = '" + sdan.Replace("'", "''") + "', ssub = '" + ssub.Replace("'", "''")
                + "', sgs = '" + sgs.Replace("'", "''") + "', sgt = '" + sgt.Replace("'", "''") + "', stjun = '"
                + stjun.Replace("'", "''") + "', sjun = '" + sjun.Replace("'", "''") + "', ayoung = '" + ayoung.Replace("'", "''")
                + "', sp_t= '" + sp_t.Replace("'", "''") + "', sp_i = " + sp_i + ", sp3= '" + sp3.Replace("'", "''")
                + "'  where sno = " + sno;

            new OleDbCommand(com, Conn).ExecuteNonQuery();

            // Runs after the update, but eek and grflak were captured before it, so tongnae
            // receives the pre-edit values.
            new OleDbCommand("update tongnae set w_nae = '" + eek.Replace("'", "''") + "', w_ssub = '"
                + grflak.Replace("'", "''") + "'  where seno = " + sp_i, Conn).ExecuteNonQuery();
        }


        /// <summary>
        /// Selects the first grid row whose column 5 equals anow; with no match nothing is
        /// selected. stok is restored to its previous value rather than forced to true.
        /// </summary>
        private void select_cell_gridview2_by_anow(string anow, bool firstrow_set_nowfirstindex)
        {
            bool original_stok = stok;
            stok = false;
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (dataGridView2[5, i].FormattedValue.ToString() == anow)
                {
                    select_cell_gridview2(i, firstrow_set_nowfirstindex);
                    break;
                }
            }

            stok = original_stok;
        }

        private void select_cell_gridview2(int serow, bool firstrow_set_nowfirstindex)
        {
            select_cell_gridview2(serow, firstrow_set_nowfirstindex, 3);
        }


        /// <summary>
        /// Selects the cell and either applies setting_dv2_firstindex or scrolls so the row sits
        /// five rows below the top. Exceptions from the scroll step are swallowed, and focus
        /// returns to the grid in every case.
        /// </summary>
        private void select_cell_gridview2(int serow, bool firstrow_set_nowfirstindex, int selectcolumnidx)
        {
            dataGridView2[selectcolumnidx, serow].Selected = true;

            try
            {
                if (firstrow_set_nowfirstindex)
                {
                    setting_dv2_firstindex();
                }
                else
                {
                    // Scrolling happens only when more than five rows follow serow. When serow is
                    // below 5 the index is negative and the catch below absorbs the resulting
                    // exception.
                    if (dataGridView2.Rows.Count > serow + 5)
                    {
                        int scrollindex = serow - 5;
                        dataGridView2.FirstDisplayedScrollingRowIndex = scrollindex;
                    }
                }
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                dataGridView2.Focus();
            }
        }


        private void save_yeartable()
        {
            OleDbConnection Conn_y = new OleDbConnection(ConStr2);
            Conn_y.Open();

            save_yeartable(Conn_y);

            Conn_y.Close();
        }

        /// <summary>
        /// Writes each grid row's subject (column 1) to year_table by its anow (column 5), but only
        /// for rows whose Column_ilsu2 is 1, 5 or 4.
        /// </summary>
        private void save_yeartable(OleDbConnection Conny)
        {
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                string checky = dataGridView2["Column_ilsu2", i].FormattedValue.ToString();
                if (checky == "1" || checky == "5" || checky == "4")
                {
                    string ano = dataGridView2[5, i].FormattedValue.ToString();
                    // OleDb placeholders are positional, so the two AddWithValue calls must stay
                    // in the same order as the ? marks.
                    OleDbCommand Comd = new OleDbCommand("update year_table set asubj = ? where anow = ?", Conny);
                    Comd.Parameters.AddWithValue("?", dataGridView2[1, i].FormattedValue.ToString());
                    Comd.Parameters.AddWithValue("?", ano);
                    Comd.ExecuteNonQuery();
                }
            }
        }

        private void 진ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            edit_subj_jindo();
        }


        private void dataGridView2_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Negative indices come from header clicks, which are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                dridview2_sell_edit();
            }
        }

        /// <summary>
        /// Routes a double-click on the slot grid. A row with column 6 filled belongs to a theme
        /// integration and is edited through edit_jujae_chasi, or refused when ee_subjedit_all is
        /// set. Otherwise a click past column 1 inserts when subject, 단원 and 내용 are all blank and
        /// edits when any is filled.
        /// </summary>
        private void dridview2_sell_edit()
        {
            int gv2rowidx = dataGridView2.SelectedCells[0].RowIndex;
            if (gv2rowidx < 0)
                return;

            if (dataGridView2[6, gv2rowidx].FormattedValue.ToString() != "")
            {
                if (ee_subjedit_all)
                {
                    show_popup_message("주제 통합으로 선택된 차시입니다. 내용을 수정하시려면 주제통합메뉴에서 수정하세요.", kjuclass.Form1.image_selection.error);
                    return;
                }

                edit_jujae_chasi();
                return;
            }

            if (dataGridView2.SelectedCells[0].ColumnIndex > 1)
            {
                if (dataGridView2[1, gv2rowidx].FormattedValue.ToString().Trim() == ""
                    && dataGridView2[2, gv2rowidx].FormattedValue.ToString().Trim() == ""
                    && dataGridView2[3, gv2rowidx].FormattedValue.ToString().Trim() == "")
                {
                    insert_subj_jindo();
                }
                else
                {
                    edit_subj_jindo();
                }
            }

        }

        /// <summary>
        /// Edits the selected row's content through pop_edit_nae. Rows without an sno are ignored,
        /// and 행사 rows go to edit_hangsa_jindo. After OK the chasi settings are refreshed and the
        /// grids reloaded with both connections open.
        /// </summary>
        private void edit_subj_jindo()
        {
            int selectrowindex = dataGridView2.SelectedCells[0].RowIndex;
            int selectcellidx = dataGridView2.SelectedCells[0].ColumnIndex;

            string subj = dataGridView2[1, selectrowindex].FormattedValue.ToString();
            string subj_save = fix_subjsave(subj);
            string sno = dataGridView2[4, selectrowindex].FormattedValue.ToString();
            if (sno == "")
            {
                return;
            }

            bool ishangsa = is_hangsa_dv2(selectrowindex);
            if (ishangsa)
            {
                edit_hangsa_jindo();
                return;
            }

            stok = false;

            backup_bin_temp();

            pop_edit_nae pop = new pop_edit_nae();
            pop.Ayear = ayear;
            pop.Hakgi = hakgi;
            pop.Sno = sno;
            pop.Subj = subj;
            pop.Mmdd = dataGridView2[0, selectrowindex].FormattedValue.ToString() + "교시";
            pop.Clickindex = selectcellidx;
            pop.Ee_load_data = true;
            pop.Ee_com_jj = "2";
            // The 창 subject gets no criteria list; other subjects receive the criteria already
            // used in the grid for that subject.
            if (subj_save != "창")
            {
                pop.Ee_sungchi = get_subjchilist_fromgridview(subj);
            }

            if (pop.ShowDialog() == DialogResult.OK)
            {
                // Unlike the add and delete paths, the undo snapshot here is taken after the
                // dialog has closed with OK.
                backup_db_undoredo(true);

                OleDbConnection Conny = new OleDbConnection(ConStr);
                Conny.Open();
                OleDbConnection Conny2 = new OleDbConnection(ConStr2);
                Conny2.Open();

                setting_con_chasi_fix("", "", Conny);
                reload_data_sj(true, Conny2, Conny);
                refresh_yunchasi_form("", Conny, Conny2);

                Conny.Close();
                Conny2.Close();

                db_changed = true;
                printapply = true;
            }
            stok = true;
        }

        /// <summary>
        /// 행사 variant of the edit. It also passes the row's Column6 value as Sgno, and the clicked
        /// column is remapped for the dialog.
        /// </summary>
        private void edit_hangsa_jindo()
        {
            stok = false;
            int selectrowindex = dataGridView2.SelectedCells[0].RowIndex;
            int selectcellidx = dataGridView2.SelectedCells[0].ColumnIndex;

            string subj = dataGridView2[1, selectrowindex].FormattedValue.ToString();
            string subj_save = fix_subjsave(subj);
            string sno = dataGridView2[4, selectrowindex].FormattedValue.ToString();
            string sgno = dataGridView2["Column6", selectrowindex].FormattedValue.ToString();


            if (sno == "")
            {
                return;
            }

            backup_bin_temp();

            pop_edit_nae pop = new pop_edit_nae();
            pop.Hakgi = hakgi;
            pop.Sno = sno;
            pop.Subj = subj;
            pop.Mmdd = dataGridView2[0, selectrowindex].FormattedValue.ToString() + "교시";
            // Column 2 maps to 4 and any other column to 5.
            pop.Clickindex = conv_jindo_gridview2_click_select(selectcellidx);
            pop.Sgno = sgno;
            pop.Is_hangsa = true;
            pop.Ee_load_data = true;
            pop.Ayear = ayear;
            pop.Ee_com_jj = "2";
            if (subj_save != "창")
            {
                pop.Ee_sungchi = get_subjchilist_fromgridview(subj);
            }

            if (pop.ShowDialog() == DialogResult.OK)
            {
                backup_db_undoredo(true);

                reload_data_sj(true);
                refresh_yunchasi_form("");

                db_changed = true;
                printapply = true;
            }
            stok = true;
        }


        /// <summary>
        /// Collects distinct non-empty criteria from Column_sc2 of every grid row whose Column2
        /// equals sub, splitting on line breaks and レ. Example: "가" newline "나レ가" gives 가, 나. When
        /// ee_subjedit_all is set or sub is empty, the list is empty.
        /// </summary>
        private List<string> get_subjchilist_fromgridview(string sub)
        {
            
            List<string> chasisung = new List<string>(100);

            if (!ee_subjedit_all && sub != "")
            {
                for (int i = 0; i < dataGridView2.Rows.Count; i++)
                {
                    string subi = dataGridView2["Column2", i].FormattedValue.ToString();
                    if (subi == sub)
                    {
                        string sungci = dataGridView2["Column_sc2", i].FormattedValue.ToString();

                        if (sungci != "")
                        {
                            string[] split_sgchi = sungci.Replace(Environment.NewLine, "レ").Split('レ');
                            foreach (string isghchi in split_sgchi)
                            {
                                if (isghchi != "" && !chasisung.Contains(isghchi))
                                    chasisung.Add(isghchi);
                            }
                        }
                    }
                }

                // For subjects A and B the stored criteria lists are appended without the
                // duplicate check, then everything is sorted.
                if (sub == "A")
                {
                    foreach (string isghchi in hakja_sungchigijun_a)
                    {
                        chasisung.Add(isghchi);
                    }
                }
                else if (sub == "B")
                {
                    foreach (string isghchi in hakja_sungchigijun_b)
                    {
                        chasisung.Add(isghchi);
                    }
                }

                chasisung.Sort();
            }

            return chasisung;
        }

        /// <summary>
        /// Distinct Column_2 values of dataGridView1 in first-seen order.
        /// </summary>
        private List<string> get_sojujaelist()
        {
            List<string> sojelist = new List<string>();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string sjj = dataGridView1["Column_2", i].FormattedValue.ToString();
                if (!sojelist.Contains(sjj))
                    sojelist.Add(sjj);
            }

            return sojelist;
        }



        /// <summary>
        /// Only column 2 maps to 4; every other column, including negative ones, maps to 5.
        /// </summary>
        private int conv_jindo_gridview2_click_select(int cc)
        {
            if (cc == 2)
            {
                return 4;
            }
            else
            {
                return 5;
            }
        }


        /// <summary>
        /// Deletes the selected row from its subject table. It first confirms that the grid still
        /// matches the database, then asks for the deletion mode, logs it through add_dell_chasi_cc
        /// and recalculates only that subject.
        /// </summary>
        private void 선택한진도삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int selectrowindex = dataGridView2.SelectedCells[0].RowIndex;
            string subj = dataGridView2[1, selectrowindex].FormattedValue.ToString();
            string subj_save = fix_subjsave(subj);
            string sno = dataGridView2[4, selectrowindex].FormattedValue.ToString();
            string sdan = dataGridView2[2, selectrowindex].FormattedValue.ToString();
            string snae = dataGridView2[3, selectrowindex].FormattedValue.ToString();
            if (sno == "")
            {
                return;
            }

            
            
            string mmdd = dataGridView2[5, selectrowindex].FormattedValue.ToString();

            string sqdan = "";
            string sqsub = "";
            OleDbConnection Conny = new OleDbConnection(ConStr);
            Conny.Open();

            



            OleDbConnection Conny2 = new OleDbConnection(ConStr2);
            Conny2.Open();



            string com3 = "Select sgs, sgt, sjun, stjun, sdan, ssub From " + subj_save + " Where sno = " + sno;
            OleDbCommand Comd3 = new OleDbCommand(com3, Conny);
            OleDbDataReader Rd3 = Comd3.ExecuteReader();
            if (Rd3.HasRows)
            {
                Rd3.Read();

                sqdan = Rd3[4].ToString();
                sqsub = Rd3[5].ToString();
            }
            Rd3.Close();

            // sqdan and sqsub stay empty when no row has that sno, so a mismatch is reported
            // unless the grid cells are empty as well. On a mismatch the grids are reloaded and
            // nothing is deleted.
            bool delok = sqdan == sdan && sqsub == snae;
            if (!delok)
            {
                show_popup_message("진도표의 데이터가 불일치하여 조절하였습니다. 다시 삭제 작업을 클릭 하시기 바랍니다.", kjuclass.Form1.image_selection.error);
                load_data_subj_tong(anoc, hakgi, Conny);
                load_data_sj(null, Conny);
                Conny.Close();
                Conny2.Close();
                return;
            }

            string com7 = "";

            pop_edit_nae pop = new pop_edit_nae(1);
            bool isaddedchasi = pop.is_added_chasi_cc(subj_save, sno, Conny);
            // For 창, A and B the flag is forced on regardless of is_added_chasi_cc; it sets
            // iuu_disenable on the delete dialog.
            if (subj_save == "창" || subj_save == "A" || subj_save == "B")
                isaddedchasi = true;

            pop_dell_nae pop1 = new pop_dell_nae();
            pop1.nae = "◈ " + sdan + " ☞ " + snae;
            pop1.iuu_disenable = isaddedchasi;
            // The chosen mode string pop1.iuu is passed as com7 to add_dell_chasi_cc; cancelling
            // closes both connections and disposes both dialogs.
            if (pop1.ShowDialog() == DialogResult.OK)
            {
                com7 = pop1.iuu;
            }
            else
            {
                Conny.Close();
                Conny2.Close();

                pop1.Dispose();
                pop.Dispose();

                return;
            }
            pop1.Dispose();
            

            Cursor = Cursors.WaitCursor;

            backup_db_undoredo();

            

            // The deletion is recorded before the row is removed, while the sno still addresses
            // it.
            pop.add_dell_chasi_cc(subj_save, sno, com7, false, Conny);
            pop.Dispose();

            string com4 = "delete from " + subj_save + " where sno = " + sno;
            OleDbCommand Comd4 = new OleDbCommand(com4, Conny);
            Comd4.ExecuteNonQuery();


            // Passing "" makes apply_jucha_new recalculate only the deleted row's subject.
            apply_jucha_new(subj_save, "", Conny2, Conny);
            reload_data_sj(true, Conny2, Conny);
            refresh_yunchasi_form("", Conny, Conny2);

            Conny.Close();
            Conny2.Close();

            Cursor = Cursors.Default;
        }

        private void 선택한시간에새차시삽입ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            insert_subj_jindo();
        }

        /// <summary>
        /// Inserts a new row at the selected slot with pop_insert_newSj. The slot's year_table
        /// subject is set to the chosen one, the row is placed at that subject's position for the
        /// slot, and both the new and the previous subject are recalculated.
        /// </summary>
        private void insert_subj_jindo()
        {
            stok = false;

            int selectrowindex = dataGridView2.SelectedCells[0].RowIndex;
            string mmdd = dataGridView2[0, selectrowindex].FormattedValue.ToString();
            string subj = dataGridView2[1, selectrowindex].FormattedValue.ToString();//선택한 것의 과목명
            string sno = dataGridView2[4, selectrowindex].FormattedValue.ToString();
            string anow = dataGridView2[5, selectrowindex].FormattedValue.ToString();


            OleDbConnection Conny = new OleDbConnection(ConStr);
            Conny.Open();

            OleDbConnection Conny2 = new OleDbConnection(ConStr2);
            Conny2.Open();


            pop_insert_newSj pop_n = new pop_insert_newSj(mmdd, ayear, Conny, subj);

            pop_n.Ee_hakgi = hakgi;
            pop_n.Ee_hakja_sungchi_a = hakja_sungchigijun_a;
            pop_n.Ee_hakja_sungchi_b = hakja_sungchigijun_b;
            if (pop_n.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;

                backup_db_undoredo();
                string subj_new = pop_n.Select_subj;
                string subj_new_save = fix_subjsave(subj_new);

                string Nae = pop_n.Select_nae;
                string sub = fix_subjsave(subj);

                string ee_mode = pop_n.Ee_iuu;

                // Unlike add_jujae_suup_direct, the slot's year_table subject is rewritten even
                // when it is unchanged.
                save_changed_yeartime_by_anow(subj_new, anow, Conny2);

                // Position is counted after the slot is saved, so the count comes from the updated
                // year_table.
                int sng = get_sj_sno_by_anow(subj_new, anow, Conny2);


                // Select_nae must split into at least 15 レ fields. 0, 1, 4-7 and 11-14 fill sdan,
                // ssub, sgs, sgt, sjun, stjun, ayoung, sp_t, sp_i and sp3, and sgno is the slot's
                // anow.
                string[] Naes = Nae.Split('レ');
                insert_new_sj_at(subj_new, sng, Naes[0], Naes[1], Naes[4], Naes[5], Naes[6], Naes[7], Naes[11], Naes[12], Naes[13], Naes[14], anow, "", Conny);

                // The 창 subject is not logged through add_nwe_chasi_cc. Others log 단원, sgs, sgt,
                // sjun, stjun, sp_t and sp3.
                if (subj_new_save != "창")
                {
                    string para1 = Naes[0] + "レ" + Naes[4] + "レ" + Naes[5] + "レ" + Naes[6] + "レ" + Naes[7] + "レ" + Naes[12] + "レ" + Naes[14];//실제모드 업데이트
                    pop_edit_nae poppp = new pop_edit_nae(1);
                    poppp.add_nwe_chasi_cc(subj_new_save, Naes[0], Naes[1], para1, Naes[11], ee_mode, Conny);
                    poppp.Dispose();
                }


                // New and previous subject of the slot are both recalculated when they differ.
                apply_jucha_new(subj_new_save, sub, Conny2, Conny);
                reload_data_sj(true, Conny2, Conny);
                refresh_yunchasi_form("", Conny, Conny2);

                set_selected_jujae_color_jindo_datagridview2();
                get_all_subj_junggam();
                db_changed = true;
                printapply = true;
            }


            // Both connections are closed whether the dialog was confirmed or cancelled, and stok
            // is turned back on in either case.
            Conny.Close();
            Conny2.Close();


            stok = true;
            Cursor = Cursors.Default;
        }
    }
}
