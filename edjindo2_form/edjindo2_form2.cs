/*
 * Moves progress entries between time slots and subjects, copies selected rows into another
 * subject table, and feeds the hwp editing and paste features for a grid-based progress editor.
 * The data lives in Jet databases: a per-term sj{hakgi}.mdb file with one table per subject key,
 * and year_table.mdb, whose year_table maps each slot (anow) to a subject (asubj). Moves write
 * both databases together, because each slot's subject must match the rows that point at it. After
 * writes the code recomputes jucha data through apply_alldata and reloads the grid. Any pending
 * grid edits are saved first, and backup_temp is called before any bulk change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.subj_tong;
using dravalio.schoolmaster.kjuclass;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using dravalio.schoolmaster.edjindo2_form;
using sm_main;
using dravalio.schoolmaster.sm_gong_hamsu;
using System.Data.Common;
using dravalio.schoolmaster.loading_form;
using dravalio.schoolmaster.apply_alldata;


namespace dravalio.schoolmaster.edjindo2_form
{
    partial class edjindo
    {
        /// <summary>
        /// Changes the slot of the entry in grid row rr through a dialog, then reselects the moved
        /// entry in column cc, or in Column2 when cc is -1. is_hjg returns a non-empty code for
        /// rows that must not move: "2" and "3" choose their own messages, and any other non-empty
        /// code uses the first message.
        /// </summary>
        void change_jindo_mmdd_old(int rr, int cc)
        {
            string is_sp3 = is_hjg(rr);
            if (is_sp3 != "")
            {
                string text = "선택한 진도는 행사로 설정되어 있어서 변경 불가능합니다.\r\n변경을 하려면 먼저 행사를 삭제해야 합니다.";
                if (is_sp3 == "2")
                {
                    text = "선택한 진도는 주제통합으로 설정되어 있어서 변경 불가능합니다.\r\n변경을 하려면 먼저 주제통합에서 제외해야 합니다.";
                }
                else if (is_sp3 == "3")
                {
                    text = "선택한 진도는 고정진도로 설정되어 있어서 변경 불가능합니다.\r\n변경을 하려면 먼저 고정진도를 해제해야 합니다.";
                }
                show_popup_message(text, kjuclass.Form1.image_selection.Information);
                return;
            }
            // data_changed 면 사설등록이 있을 가능성이 있다.
            if (data_changed)
            {
                // Pending edits are written before any move so that the database rows read below
                // match the grid.
                save_db();
                if (comboBox1.Text == "통합")
                {
                    if (data_changed || jucha_changed)
                    {
                        apply_alldata.Form1 ooj = new apply_alldata.Form1("1");
                        ooj.set_jucha_jindo_new_subj(get_hakgi(), "통");
                        ooj.Dispose();
                    }
                }
            }

            string anow_mmdd = "";
            // The current mmdd is the part of the row header after the character '주'. For example,
            // a header "3주 04-01" splits into "3" and " 04-01", and trimming gives "04-01". A
            // header without that character leaves anow_mmdd empty.
            string[] word_modif = (dataGridView1.Rows[rr].HeaderCell.FormattedValue.ToString()).Split('주');
            if (word_modif.Length >= 2) anow_mmdd = word_modif[1].Trim();

            string sgno = dataGridView1["Column_sgno", rr].FormattedValue.ToString();
            string sno2 = dataGridView1["Column_sno2", rr].FormattedValue.ToString();

            pop_change_mmdd oj = new pop_change_mmdd();
            oj.Ee_load_db_hakgi = get_hakgi();
            oj.Ee_load_db_sub = comboBox1.Text;
            oj.Ee_load_db_sgno = sgno;
            oj.Ee_load_db_st2 = secondTermCode;
            oj.Ee_load_db_mmdd = anow_mmdd;

            // An empty Sgnook means no target slot was chosen, so nothing is changed. The dialog
            // is disposed on every path at the end.
            if (oj.ShowDialog() == DialogResult.OK)
            {
                string sgno2 = oj.Sgnook;


                string subjj2 = oj.Subjar;
                if (sgno2 != "")
                {
                    re_select_cells(true);
                    backup_temp();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    // The subject database is picked by term, for example sj1.mdb for term "1".
                    // Both connections stay open across the move and the reload so that every step
                    // sees the same files.
                    OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + get_hakgi() + ".mdb");
                    Connsj.Open();

                    OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
                    Conny.Open();

                    // Only the first character of the combo text is passed as the source subject,
                    // so "통합" becomes "통". move_jndo_mmdd returns an empty list only when the
                    // source and target slots are equal, so a non-empty list means a move was
                    // written.
                    List<string> remove_fs = move_jndo_mmdd(comboBox1.Text[0].ToString(), subjj2, sgno, sgno2, sno2, Connsj, Conny);
                    if (remove_fs.Count > 0)
                    {
                        apply_alldata.Form1 opop = new apply_alldata.Form1("1");
                        // An empty subject string is passed here, unlike the "통" used after
                        // save_db, before the gojung entries named in remove_fs are removed and
                        // the grid is reloaded.
                        opop.set_jucha_jindo_new_subj(get_hakgi(), "", Conny, Connsj);
                        opop.Dispose();

                        pop_add_new_jindo aed = new pop_add_new_jindo(1);
                        aed.gojung_remove(remove_fs, Connsj, Conny);

                        load_data(Connsj);
                        set_tonghap_sisu();
                    }
                    Connsj.Close();
                    Conny.Close();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    // Finds the first grid row whose sgno equals the target slot. If the reload no
                    // longer shows it, the current cell is left unchanged.
                    int ht = -1;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (sgno2 == dataGridView1["Column_sgno", i].FormattedValue.ToString())
                        {
                            ht = i;
                            break;
                        }
                    }
                    if (ht >= 0)
                    {
                        if (cc == -1)
                        {
                            dataGridView1.CurrentCell = dataGridView1["Column2", ht];
                        }
                        else
                        {
                            dataGridView1.CurrentCell = dataGridView1[cc, ht];
                        }
                        dataGridView1["Column2", ht].Selected = true;
                    }
                }
            }
            oj.Dispose();
        }
        /// <summary>
        /// Applies a drag of a progress entry from slot sgno_1 (subject subj1) to slot sgno_2
        /// (subject subj2) and returns true when anything was written. It returns false without
        /// writing when the two slots are equal or both subjects are empty. Subject codes are first
        /// mapped to table keys through fix_subjsave, so several codes can share one table.
        /// </summary>
        public bool do_drag_move_mmdd(string subj1, string subj2, string sgno_1, string sgno_2, string ahakgi,
            OleDbConnection Conn, OleDbConnection Conny)
        {
            if (sgno_1 == sgno_2)
            {
                return false;
            }
            if (subj1 == "" && subj2 == "")
            {
                return false;
            }
            string fsub1 = fix_subjsave(subj1);
            string fsub2 = fix_subjsave(subj2);

            popup_subj_edit opop = new popup_subj_edit(1);
            string setchasi;

            // Same table: the two rows are reordered inside the subject table by their sno values.
            // year_table only needs its subjects swapped for table "창", where different codes
            // share one table.
            if (fsub1 == fsub2)  //  교과내의 교시이동은 교과진도 디비내에서만 조정.
            {
                string sno1 = get_sno_from_sj(fsub1, sgno_1, Conn);
                string sno2 = get_sno_from_sj(fsub1, sgno_2, Conn);
                opop.move_selected_row_sj(sno1, sno2, fsub1, "", true, Conn);


                if (fsub1 == "창")
                {
                    if (subj1 != subj2)
                    {
                        edit_year_table_subj_by_anow(sgno_2, subj1, Conny);
                        edit_year_table_subj_by_anow(sgno_1, subj2, Conny);
                    }
                }
            }
            else  //  과목이 다르면 모두 묶어서 이동 당긴다.
            {
                // Different tables: when the dragged slot has a subject, its row is moved within
                // its own table to the position that matches the target slot. This needs sgno_1
                // and sgno_2 to parse as integers, or int.Parse throws.
                if (subj1 != "")
                {
                    string sno1 = get_sno_from_sj(fsub1, sgno_1, Conn);


                    // sgno_2 의 sno 를 찾는다.
                    string sno2 = "1";

                    int ssg1 = int.Parse(sgno_1);
                    int ssg2 = int.Parse(sgno_2);
                    // Moving up: the target is the lowest sno among rows whose sgno lies between
                    // sgno_2 and sgno_1. If no row matches, sno2 stays "1".
                    if (ssg1 > ssg2) //  진도 올림
                    {
                        OleDbCommand ocmd2 = new OleDbCommand("Select sno From " + fsub1 + " Where sgno >= ?"
                            + " and sgno <= ? order by sno", Conn);
                        // OleDb binds ? placeholders by position, not by name, so the values must
                        // be added in the same order as the placeholders: lower bound first, then
                        // upper bound.
                        ocmd2.Parameters.AddWithValue("@sgno_2", sgno_2);
                        ocmd2.Parameters.AddWithValue("@sgno_1", sgno_1);
                        OleDbDataReader dd2 = ocmd2.ExecuteReader();
                        while (dd2.Read())
                        {
                            sno2 = dd2[0].ToString();
                            break;
                        }
                        dd2.Close();

                    }
                    else //  진도 내림
                    {
                        // Moving down: the target is the highest sno among rows whose sgno lies
                        // between sgno_1 and sgno_2. If no row matches, it falls back to the row's
                        // own sno, so the row stays where it is.
                        sno2 = sno1;
                        OleDbCommand ocmd2 = new OleDbCommand("Select sno From " + fsub1 + " Where sgno >= ?"
                            + " and sgno <= ? order by sno desc", Conn);
                        ocmd2.Parameters.AddWithValue("@sgno_1", sgno_1);
                        ocmd2.Parameters.AddWithValue("@sgno_2", sgno_2);
                        OleDbDataReader dd2 = ocmd2.ExecuteReader();
                        while (dd2.Read())
                        {
                            sno2 = dd2[0].ToString();
                            break;
                        }
                        dd2.Close();

                    }
                    opop.move_selected_row_sj(sno1, sno2, fsub1, "", true, Conn);
                }
                // The two slots swap subjects in year_table, even when subj1 is empty and no
                // subject row was moved.
                edit_year_table_subj_by_anow(sgno_2, subj1, Conny);
                edit_year_table_subj_by_anow(sgno_1, subj2, Conny);
            }
            apply_jucha_new(fsub1, fsub2, ahakgi, Conny, Conn);

            // Both table keys are joined and the outer commas trimmed. For example, fsub1 "" and
            // fsub2 "X" give ",X", which becomes "X". Equal keys are passed twice, as "X,X".
            setchasi = fsub1 + "," + fsub2;
            opop.setting_con_chasi_fix(setchasi.Trim(','), "", Conn);

            opop.Dispose();
            return true;
        }
        /// <summary>
        /// Returns the sno of the row in table subjt whose sgno matches. If several rows match, the
        /// last one read wins. If none match, it returns an empty string.
        /// </summary>
        string get_sno_from_sj(string subjt, string sgno, OleDbConnection Connsj)
        {
            string ans1 = "";
            OleDbCommand ocmd2 = new OleDbCommand("Select sno From " + subjt + " Where sgno = ?", Connsj);
            ocmd2.Parameters.AddWithValue("@sgno", sgno ?? "");
            OleDbDataReader dd2 = ocmd2.ExecuteReader();
            while (dd2.Read())
            {
                ans1 = dd2[0].ToString();
            }
            dd2.Close();
            return ans1;
        }
        /// <summary>
        /// Recomputes jucha data once for each distinct non-empty table key. Equal keys are
        /// processed once, and empty keys are skipped.
        /// </summary>
        void apply_jucha_new(string fsub1, string fsub2, string ahakgi, OleDbConnection Conny, OleDbConnection Conn)
        {
            apply_alldata.Form1 ou = new apply_alldata.Form1("1");
            if (fsub1 == fsub2)
            {
                if (fsub1 != "")
                {
                    ou.set_jucha_jindo_new_subj(ahakgi, fsub1, Conny, Conn);
                }
            }
            else
            {
                if (fsub1 != "")
                {
                    ou.set_jucha_jindo_new_subj(ahakgi, fsub1, Conny, Conn);
                }
                if (fsub2 != "")
                {
                    ou.set_jucha_jindo_new_subj(ahakgi, fsub2, Conny, Conn);
                }
            }
            ou.Dispose();
        }
        /// <summary>
        /// Writes subj into every year_table row for slot anow. A null argument is stored as an
        /// empty string.
        /// </summary>
        void edit_year_table_subj_by_anow(string anow, string subj, OleDbConnection Conny)
        {
            OleDbCommand ocmd1 = new OleDbCommand("update year_table set asubj = ? where anow = ?", Conny);
            ocmd1.Parameters.AddWithValue("@asubj", subj ?? "");
            ocmd1.Parameters.AddWithValue("@anow", anow ?? "");
            ocmd1.ExecuteNonQuery();
        }
        /// <summary>
        /// Maps subject codes to the table that stores them: five codes go to "창", three go to "통",
        /// and any other code is trimmed and used as its own table name. A null subj throws at
        /// Trim.
        /// </summary>
        string fix_subjsave(string subj)
        {
            if (subj == "자" || subj == "동" || subj == "봉" || subj == "진" || subj == "안")
            {
                return "창";
            }
            else if (subj == "바" || subj == "슬" || subj == "즐")
            {
                return "통";
            }
            else
            {
                return subj.Trim();
            }
        }
        // 날자별 시간표에서 수정으로 깨어지는 교과진도의 수정
        // 교과진도에서 이동일 경우도 있지만
        // 시간표이지에서 직접 사설 등록을 해서 수정에서 깨어지는 경우도 있을 수 있다.
        public List<string> move_jndo_mmdd(string sub1, string sub2, string sgno1, string sgno2, string sno21, OleDbConnection Connsj, OleDbConnection Conny)
        {
            List<string> remove_aefs = new List<string>();

            if (sgno1 == sgno2)
            {
                return remove_aefs;
            }

            remove_aefs.Add(get_subj_tablename(sub1) + "レ" + sgno2);

            //  교과진도에서 이동일 경우도 있지만
            // 시간표이지에서 직접 사설 등록을 해서 수정에서 깨어지는 경우도 있을 수 있다.
            string Sqlimsi;
            // The target slot takes sub1 and is marked sjg = 'g'. The moved subject row is marked
            // sp1 = 'g' below.
            Sqlimsi = "update year_table set asubj = ?, sjg = 'g' where anow = ?";
            OleDbCommand ocmd = new OleDbCommand(Sqlimsi, Conny);
            ocmd.Parameters.AddWithValue("@asubj", sub1 ?? "");
            ocmd.Parameters.AddWithValue("@anow", sgno2 ?? "");
            ocmd.ExecuteNonQuery();

            // The subject row is found by its sno2 key when one is given, and otherwise by its old
            // slot sgno1. A non-empty sno21 must parse as an integer.
            Sqlimsi = "update " + get_subj_tablename(sub1) + " set sgno = ?, sp1 = 'g' where sno2 = ?";
            if (sno21 == "")
            {
                Sqlimsi = "update " + get_subj_tablename(sub1) + " set sgno = ?, sp1 = 'g' where sgno = ?";
            }
            OleDbCommand ocmd2 = new OleDbCommand(Sqlimsi, Connsj);
            // The new sgno is added first because OleDb binds by position and the SET placeholder
            // comes before the WHERE placeholder.
            ocmd2.Parameters.AddWithValue("@sgno", sgno2 ?? "");
            if (sno21 == "")
            {
                ocmd2.Parameters.AddWithValue("@sgno1", sgno1 ?? "");
            }
            else
            {
                ocmd2.Parameters.AddWithValue("@sno2", int.Parse(sno21));
            }
            ocmd2.ExecuteNonQuery();

            // The old slot then takes sub2. When both codes map to the same table, this happens
            // only if the codes differ. In either case it is skipped when sgno1 is empty.
            if (get_subj_tablename(sub1) == get_subj_tablename(sub2))
            {
                if (sub1 != sub2 && sgno1 != "")
                {
                    Sqlimsi = "update year_table set asubj = ? where anow = ?";
                    ocmd = new OleDbCommand(Sqlimsi, Conny);
                    ocmd.Parameters.AddWithValue("@asubj", sub2 ?? "");
                    ocmd.Parameters.AddWithValue("@anow", sgno1 ?? "");
                    ocmd.ExecuteNonQuery();
                }
            }
            else
            {
                if (sgno1 != "")
                {
                    Sqlimsi = "update year_table set asubj = ? where anow = ?";
                    ocmd = new OleDbCommand(Sqlimsi, Conny);
                    ocmd.Parameters.AddWithValue("@asubj", sub2 ?? "");
                    ocmd.Parameters.AddWithValue("@anow", sgno1 ?? "");
                    ocmd.ExecuteNonQuery();
                }
            }

            return remove_aefs;
        }
        /// <summary>
        /// Performs the same code-to-table mapping as fix_subjsave, but returns other codes
        /// untrimmed. A null input is returned as null.
        /// </summary>
        string get_subj_tablename(string sub)
        {
            if (sub == "바" || sub == "슬" || sub == "즐")
            {
                return "통";
            }
            else if (sub == "자" || sub == "동" || sub == "봉" || sub == "진" || sub == "안")
            {
                return "창";
            }
            else
            {
                return sub;
            }
        }

        /// <summary>
        /// Opens the all-subject progress editor while this form is hidden. The dirty flags are
        /// captured first so they can be restored when the editor reports no change.
        /// </summary>
        void button9_Click(object sender, EventArgs e)
        {
            bool data_changed2 = data_changed;
            bool jucha_changed2 = jucha_changed;

            if (data_changed)
            {
                save_db();
                if (comboBox1.Text == "통합")
                {
                    if (data_changed || jucha_changed)
                    {
                        apply_alldata.Form1 ooj = new apply_alldata.Form1("1");
                        ooj.set_jucha_jindo_new_subj(get_hakgi(), "통");
                        ooj.Dispose();
                    }
                }
            }

            // The grid is backed up before editing. When the editor reports no change and undo is
            // enabled, do_undo is called and the undo buttons are refreshed.
            re_select_cells(true);
            backup_temp();
            this.Visible = false;
            popup_subj_edit pop1 = new popup_subj_edit("전과목 진도표 편집", "", get_hakgi());
            pop1.Ee_subjedit_all = true;
            pop1.ShowDialog();
            bool changed = pop1.Ee_changed;
            pop1.Dispose();

            if (changed)
            {
                // After a change, the grid is reloaded from the database, so its own dirty flag is
                // cleared while jucha is marked for recomputation.
                load_data();
                set_tonghap_sisu();
                data_changed = false;
                jucha_changed = true;
            }
            else
            {
                if (picturebox_undo_enable)
                {
                    do_undo();
                    set_undo_redo_button();
                }
                data_changed = data_changed2;
                jucha_changed = jucha_changed2;
            }
            this.Visible = true;
        }
        /// <summary>
        /// Fills the two hakja_sungchigijun lists from table hakja{ayear} in gsisup.mdb. Rows with
        /// jj 'a' go to the first list and rows with jj 'b' go to the second; empty names are
        /// skipped. Nothing is loaded when isjundam is set. The lists are added to and not cleared.
        /// </summary>
        void get_hakja_sungchigijun()
        {
            if (isjundam)
            {
                return;
            }
            string filename = "gsisup.mdb";
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename);
            Conn.Open();

            OleDbCommand ocmd21 = new OleDbCommand("Select nn, jj From hakja" + ayear + " Where jj in ('a', 'b')", Conn);
            OleDbDataReader dd2 = ocmd21.ExecuteReader();
            while (dd2.Read())
            {
                string nn = dd2[0].ToString();
                if (nn != "")
                {
                    if (dd2[1].ToString() == "a")
                    {
                        hakja_sungchigijun_a.Add(nn);
                    }
                    else
                    {
                        hakja_sungchigijun_b.Add(nn);
                    }
                }
            }
            dd2.Close();
            Conn.Close();
        }
        /// <summary>
        /// Returns a sorted list of names for category jj from table hakja{syear}, merged with
        /// every line typed into the grid's Column_sp3 cells. Names read from the database are not
        /// checked against each other, so repeats there are kept. Grid names are added only if not
        /// already present.
        /// </summary>
        List<string> get_hakja_sungchigijun_jd(string syear, string jj)
        {
            List<string> a1 = new List<string>();
            string filename = "gsisup.mdb";
            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename);
            Conn.Open();

            OleDbCommand ocmd21 = new OleDbCommand("Select nn From hakja" + syear + " Where jj = ?", Conn);
            ocmd21.Parameters.AddWithValue("@jj", jj ?? "");
            OleDbDataReader dd2 = ocmd21.ExecuteReader();
            while (dd2.Read())
            {
                string nn = dd2[0].ToString();
                if (nn != "")
                {
                    a1.Add(nn);
                }
            }
            dd2.Close();
            Conn.Close();

            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string ss1 = dataGridView1["Column_sp3", i].FormattedValue.ToString();
                if (ss1 != "")
                {
                    // Line breaks are replaced with a marker character so that one Split call
                    // separates the lines. For example, "A\r\n B" becomes "A" and "B" after Trim.
                    string[] s1 = ss1.Replace("\r\n", "ロ").Split('ロ');
                    foreach (string sa2 in s1)
                    {
                        string sa1 = sa2.Trim();
                        if (sa1 != "")
                        {
                            if (!a1.Contains(sa1))
                            {
                                a1.Add(sa1);
                            }
                        }
                    }
                }
            }
            a1.Sort();
            return a1;
        }
        /// <summary>
        /// Adds each distinct non-empty line from Column_sp3 to the 'a' list when jj is "a", and to
        /// the 'b' list for any other jj. The list is sorted only if at least one non-empty line
        /// was found.
        /// </summary>
        void add_sungcilist_hakja(string jj)
        {
            bool added = false;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                string ss1 = dataGridView1["Column_sp3", i].FormattedValue.ToString();
                if (ss1 != "")
                {
                    string[] s1 = ss1.Replace("\r\n", "ロ").Split('ロ');
                    foreach (string sa2 in s1)
                    {
                        string sa1 = sa2.Trim();
                        if (sa1 != "")
                        {
                            if (jj == "a")
                            {
                                if (!hakja_sungchigijun_a.Contains(sa1))
                                {
                                    hakja_sungchigijun_a.Add(sa1);
                                }
                            }
                            else
                            {
                                if (!hakja_sungchigijun_b.Contains(sa1))
                                {
                                    hakja_sungchigijun_b.Add(sa1);
                                }
                            }
                            added = true;
                        }
                    }
                }
            }
            if (added)
            {
                if (jj == "a")
                {
                    hakja_sungchigijun_a.Sort();
                }
                else
                {
                    hakja_sungchigijun_b.Sort();
                }
            }
        }

        /// <summary>
        /// Sends the selected rows to another subject table, then reloads the grid and restores the
        /// scroll position. Setting FirstDisplayedScrollingRowIndex throws when the old index is no
        /// longer valid, so that error is ignored.
        /// </summary>
        void 학교자율과목으로보내기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            re_select_cells(true);
            backup_temp();

            int aa1 = dataGridView1.FirstDisplayedScrollingRowIndex;
            ToolStripMenuItem aa = (ToolStripMenuItem)sender;

            sendto_hakja(selected_subj);

            load_data();
            try
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = aa1;
            }
            catch
            {
            }

            // All three flags are set after the reload so that the copied rows are later saved and
            // recounted.
            data_changed = true;
            do_setchasi = true;
            data_changed_timesave = true;
            set_tonghap_sisu();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Copies the rows of subject subjj_w that have a selected cell into a target table chosen
        /// in pop_hakja_send, and may delete the source rows. Selected rows are deduplicated and
        /// sorted, so they are copied in grid order.
        /// </summary>
        void sendto_hakja(string subjj_w)
        {

            if (dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }

            List<int> a1 = new List<int>();
            DataGridViewSelectedCellCollection bb = dataGridView1.SelectedCells;
            for (int j = 0; j < bb.Count; j++)
            {
                int aa2 = bb[j].RowIndex;
                if (!a1.Contains(aa2))
                {
                    a1.Add(aa2);
                }
            }
            a1.Sort();

            List<string> sno2s = new List<string>(dataGridView1.SelectedCells.Count);
            List<string> sno2s_nodel = new List<string>(dataGridView1.SelectedCells.Count);
            List<string> sp3s = new List<string>(dataGridView1.SelectedCells.Count);
            for (int jk = 0; jk < a1.Count; jk++)
            {
                int row = a1[jk];
                string is_sp3 = is_hjg(row);

                // Rows with code "1" are never copied. Rows with code "2" or "3" are copied but
                // never deleted. Rows with an empty code are copied and may be deleted. Rows
                // without an sno2 key are skipped.
                if (is_sp3 == "1")
                {
                    sp3s.Add(row.ToString());  // 행사로 적용된 건은 이동 불가
                }
                string ss = dataGridView1["Column_sno2", row].FormattedValue.ToString();
                if (ss != "")
                {
                    if (is_sp3 == "2" || is_sp3 == "3")
                    {
                        sno2s.Add(ss);
                        sno2s_nodel.Add(ss);  // 주제통합된 과목은 진도를 삭제 하지 않
                    }
                    else if (is_sp3 == "")
                    {
                        sno2s.Add(ss);
                    }
                }
            }
            // If only rows with code "1" were selected, the method stops with a warning. If some
            // were selected, the user must confirm that the rest should be sent; No and Cancel
            // both stop.
            if (sno2s.Count == 0 && sno2s_nodel.Count == 0 && sp3s.Count > 0)
            {
                show_popup_message("행사에 적용된 진도는 학교자율과목으로 보낼 수 없습니다.", kjuclass.Form1.image_selection.Warning);
                return;
            }
            else if (sp3s.Count > 0)
            {
                kjuclass.Form1 koj = new kjuclass.Form1(2, true, " 행사로 선정된 진도는 학교자율과목으로 보낼 수 없습니다. 행사설정에서 과목명을 수정하세요.\r\n나머지 과목의 진도를 학교자율과목으로 보낼까요?"
                    , "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Left);
                koj.kju_margin_x = 20;
                koj.kju_image_view = true;
                koj.kju_image_size = new Size(40, 40);
                koj.kju_image = kjuclass.Form1.image_selection.Exclamation;
                koj.kju_Parent_location = this.TopLevelControl.Location;
                koj.kju_Parent_size = this.TopLevelControl.Size;
                koj.kju_X_move = -10;
                DialogResult aewf = koj.ShowDialog();
                if (aewf != DialogResult.Yes)
                {
                    if (aewf == DialogResult.No)
                    {
                        return;
                    }
                    else if (aewf == DialogResult.Cancel)
                    {
                        return;
                    }
                }
                koj.Dispose();
            }
            string hakgi_w = get_hakgi();
            string hakgi = "";
            string subj = "";
            string jj = "";
            pop_hakja_send pops = new pop_hakja_send();
            pops.Ee_comesubj = subjj_w;
            pops.Ee_comehakgi = hakgi_w;
            if (pops.ShowDialog() == DialogResult.OK)
            {
                hakgi = pops.Ee_hakgi;
                subj = pops.Ee_subj;
                jj = pops.Ee_jj;
            }

            // Cancelling the dialog leaves all three values empty, so nothing is written.
            if (jj == "" || subj == "" || hakgi == "")
            {
                return;
            }

            OleDbConnection Connsj;
            OleDbConnection Connsj2;
            // When the target term matches the source term, one connection is shared for reading
            // and writing. Otherwise the target term's file is opened separately.
            if (hakgi_w == hakgi)
            {
                Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgi_w + ".mdb");
                Connsj.Open();
                Connsj2 = Connsj;
            }
            else
            {
                string filename = "sj" + hakgi_w + ".mdb";
                string filename2 = "sj" + hakgi + ".mdb";
                Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename);
                Connsj.Open();
                Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename2);
                Connsj2.Open();
            }

            // subj 에 있는 re_n2 들은 sno 를 7000번 이상으로 올린다.
            int st_no = 7000;
            OleDbCommand ocmd3 = new OleDbCommand("Select sno2 From " + subj + " Where sdan = '' and ssub = '' order by sno", Connsj2);
            OleDbDataReader dd2 = ocmd3.ExecuteReader();
            while (dd2.Read())
            {
                OleDbCommand ocmd5 = new OleDbCommand("update " + subj + " set sno = ? where sno2 = ?", Connsj2);
                ocmd5.Parameters.AddWithValue("@sno", st_no);
                ocmd5.Parameters.AddWithValue("@sno2", dd2[0]);
                ocmd5.ExecuteNonQuery();
                st_no++;
            }
            dd2.Close();

            string SQLimsi;
            st_no = 5000;
            for (int i = 0; i < sno2s.Count; i++)
            {
                OleDbCommand ocmd2 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp_i, sp3, sp2, h, sp1 From " + subjj_w + " Where sno2 = ?", Connsj);
                ocmd2.Parameters.AddWithValue("@sno2", int.Parse(sno2s[i]));
                dd2 = ocmd2.ExecuteReader();
                while (dd2.Read())
                {
                    // Each source row is inserted with its sno replaced. Its sgno, sp_i and sp1
                    // values (columns 9, 13 and 17 of the reader) are read but not copied. Quotes
                    // are doubled to keep the literal values intact.
                    SQLimsi = "insert into " + subj + "(sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, aweekt, ayoung, sno, sp_t, sp3, sp2, h) values('" + dd2[0].ToString().Replace("'", "''")
                        + "', '" + dd2[1].ToString().Replace("'", "''") + "', '" + dd2[2].ToString().Replace("'", "''") + "', '" + dd2[3].ToString().Replace("'", "''") + "', '" + dd2[4].ToString().Replace("'", "''") + "', '" + dd2[5].ToString().Replace("'", "''")
                        + "', '" + dd2[6].ToString().Replace("'", "''") + "', '" + dd2[7].ToString().Replace("'", "''") + "', '" + dd2[8].ToString().Replace("'", "''") + "', '" + dd2[10].ToString().Replace("'", "''") + "', '" + dd2[11].ToString().Replace("'", "''") + "', " + st_no.ToString() + ", '" + dd2[12].ToString().Replace("'", "''") + "', '" + dd2[14].ToString().Replace("'", "''") + "', '" + dd2[15].ToString().Replace("'", "''") + "', '" + dd2[16].ToString().Replace("'", "''") + "')";
                    OleDbCommand ocmd5 = new OleDbCommand(SQLimsi, Connsj2);
                    ocmd5.ExecuteNonQuery();

                    st_no++;
                }
                dd2.Close();

                // 행사로 설정된 건은 지우지 않는다.
                // 주제통합으로 설정된 건 과목을 지우지 않는다.
                if (jj == "0" && !sno2s_nodel.Contains(sno2s[i]))
                {
                    SQLimsi = "delete from " + subjj_w + " where sno2 = ?";
                    OleDbCommand ocmd5 = new OleDbCommand(SQLimsi, Connsj);
                    ocmd5.Parameters.AddWithValue("@sno2", int.Parse(sno2s[i]));
                    ocmd5.ExecuteNonQuery();
                }
            }

            OleDbConnection Connyear = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Connyear.Open();
            // jucha data is recomputed for both subjects, either in one call for the shared term
            // or in one call per term database.
            if (hakgi_w == hakgi)
            {
                set_selected_subj_jucha_new(hakgi_w, subjj_w + "," + subj, Connyear, Connsj);
                Connsj.Close();
            }
            else
            {
                set_selected_subj_jucha_new(hakgi_w, subjj_w, Connyear, Connsj);
                set_selected_subj_jucha_new(hakgi, subj, Connyear, Connsj2);
                Connsj.Close();
                Connsj2.Close();
            }
            Connyear.Close();
        }

        /// <summary>
        /// When hwpMenuMode is set, the button opens a menu next to the pointer. Otherwise it goes
        /// straight to edit_hwp.
        /// </summary>
        void button_hwpedit_MouseUp(object sender, MouseEventArgs e)
        {
            if (hwpMenuMode)
            {
                Button button1 = (Button)sender;
                Point pt = new Point(e.X + 7, e.Y - 20);
                contextMenuStrip9.Show(button1, pt);
            }
            else
            {
                edit_hwp();
            }
        }

        /// <summary>
        /// Loads the current subject's rows through select_sj_hml_editnae and opens them in the hml
        /// editor for the current term.
        /// </summary>
        void hwp편집창열기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> froms = select_sj_hml_editnae();
            sm_hml_maker.Form1 oj = new sm_hml_maker.Form1(1);
            oj.hml_edithwp_sj(comboBox1.Text, froms, get_hakgi());
        }

        /// <summary>
        /// Pastes rows copied from the hwp editor. The copied data must have the same column count
        /// that select_sj_hml_editnae writes: 11 for "통합", where ayoung is included, and 10 for
        /// other subjects.
        /// </summary>
        void 복사한내용적용하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int subj_cnt = 0;
            List<string> cliphtmllist = get_html_clipboard(false, ref subj_cnt);
            if (cliphtmllist.Count == 0)
            {
                show_popup_message("복사한 내용이 없습니다. 한글 문서에서 입력한 내용을 복사한 후에 클릭하세요.", kjuclass.Form1.image_selection.Information);
                return;
            }

            if (comboBox1.Text == "통합")
            {
                if (subj_cnt != 11)
                {
                    show_popup_message("hwp 편집창에서 영역부터 성취기준까지 모두 선택해서 복사를 한 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.Information);
                    return;
                }
            }
            else
            {
                if (subj_cnt != 10)
                {
                    show_popup_message("hwp 편집창에서 영역부터 성취기준까지 모두 선택해서 복사를 한 후에 다시 시도해 보세요.", kjuclass.Form1.image_selection.Information);
                    return;
                }
            }

            // Selecting cell [1,0] first makes past apply the clipboard from the top of the grid.
            dataGridView1[1, 0].Selected = true;
            past(true);
            set_tonghap_sisu();
            set_jujae_color();
        }
        void 설명서ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isinternet = SubjectNameHelper.IsConnectedToInternet();
            if (!isinternet)
            {
                show_popup_message("컴퓨터가 인터넷에 연결되어 있지 않아서 도움말을 불러오지 못했습니다.", kjuclass.Form1.image_selection.Error);
                return;
            }
            // The help address is read from setm.ini. The value "error" means no address is set,
            // and a valid address is opened with the default handler through Process.Start.
            string aa1 = IniControl.getIni(".\\setm.ini", "homep", "sjhwpedit");

            if (aa1 != "error")
            {
                System.Diagnostics.Process.Start(aa1);
            }
            else
            {
                show_popup_message("도움말이 아직 준비가 되지 않았습니다. 죄송합니다.", kjuclass.Form1.image_selection.Error);
            }
        }
        /// <summary>
        /// Builds one line per subject row, with fields joined by "も", reading sj1.mdb for term "1"
        /// and sj2.mdb for any other term. Rows with a non-empty sp_i are skipped. sno is selected
        /// only for ordering and is never output.
        /// </summary>
        List<string> select_sj_hml_editnae()
        {
            List<string> aa1 = new List<string>();
            if (get_hakgi() == "1")
            {
                OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                Connsj.Open();
                if (selected_subj == "통")
                {
                    // Table "통" puts ayoung in front, which gives 11 fields. sp_i is at index 11
                    // here, not 10.
                    OleDbCommand ocmd = new OleDbCommand("Select ayoung, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3, sp_i, sno From " + selected_subj + " order by sno", Connsj);
                    OleDbDataReader dd = ocmd.ExecuteReader();
                    while (dd.Read())
                    {
                        if (dd[11].ToString() == "")
                        {
                            aa1.Add(dd[0].ToString() + "も" + dd[1].ToString() + "も" + dd[2].ToString() + "も" + dd[3].ToString() + "も" + dd[4].ToString()
                                + "も" + dd[5].ToString() + "も" + dd[6].ToString() + "も" + dd[7].ToString() + "も" + dd[8].ToString()
                                + "も" + dd[9].ToString()
                                + "も" + dd[10].ToString());
                        }
                    }
                    dd.Close();
                }
                else
                {
                    string sqlimsi = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3, sp_i, sno From " + selected_subj + " order by sno";
                    // Other tables give 10 fields. The tenth field is ayoung instead of sp3 when
                    // isjundam_chng_an returns true.
                    if (isjundam_chng_an())
                    {
                        sqlimsi = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, ayoung, sp_i, sno From " + selected_subj + " order by sno";
                    }
                    OleDbCommand ocmd = new OleDbCommand(sqlimsi, Connsj);
                    OleDbDataReader dd = ocmd.ExecuteReader();
                    while (dd.Read())
                    {
                        if (dd[10].ToString() == "")
                        {
                            aa1.Add(dd[0].ToString() + "も" + dd[1].ToString() + "も" + dd[2].ToString() + "も" + dd[3].ToString() + "も" + dd[4].ToString()
                                + "も" + dd[5].ToString() + "も" + dd[6].ToString() + "も" + dd[7].ToString() + "も" + dd[8].ToString()
                                + "も" + dd[9].ToString());
                        }
                    }
                    dd.Close();
                }
                Connsj.Close();
            }
            else
            {
                OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                Connsj.Open();
                if (selected_subj == "통")
                {
                    OleDbCommand ocmd = new OleDbCommand("Select ayoung, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3, sp_i, sno From " + selected_subj + " order by sno", Connsj);
                    OleDbDataReader dd = ocmd.ExecuteReader();
                    while (dd.Read())
                    {
                        if (dd[11].ToString() == "")
                        {
                            aa1.Add(dd[0].ToString() + "も" + dd[1].ToString() + "も" + dd[2].ToString() + "も" + dd[3].ToString() + "も" + dd[4].ToString()
                                + "も" + dd[5].ToString() + "も" + dd[6].ToString() + "も" + dd[7].ToString() + "も" + dd[8].ToString()
                                + "も" + dd[9].ToString()
                                + "も" + dd[10].ToString());
                        }
                    }
                    dd.Close();
                }
                else
                {
                    string sqlimsi = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3, sp_i, sno From " + selected_subj + " order by sno";
                    if (isjundam_chng_an())
                    {
                        sqlimsi = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, ayoung, sp_i, sno From " + selected_subj + " order by sno";
                    }
                    OleDbCommand ocmd = new OleDbCommand(sqlimsi, Connsj);
                    OleDbDataReader dd = ocmd.ExecuteReader();
                    while (dd.Read())
                    {
                        if (dd[10].ToString() == "")
                        {
                            aa1.Add(dd[0].ToString() + "も" + dd[1].ToString() + "も" + dd[2].ToString() + "も" + dd[3].ToString() + "も" + dd[4].ToString()
                                + "も" + dd[5].ToString() + "も" + dd[6].ToString() + "も" + dd[7].ToString() + "も" + dd[8].ToString()
                                + "も" + dd[9].ToString());
                        }
                    }
                    dd.Close();
                }
                Connsj.Close();
            }
            return aa1;
        }

        /// <summary>
        /// Disposes the designer components before the base form, and only when called with
        /// disposing set to true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
