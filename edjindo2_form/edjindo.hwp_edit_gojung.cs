/*
 * Reads the rows of the table named by selected_subj from both sj1.mdb and sj2.mdb and passes them
 * to editing dialogs as 'も'-joined strings. It then writes the edited strings back by row
 * position, matching the entry's 1-based index to sno, and first pads the table with default rows
 * when the list has grown. Other handlers set or clear the sp1 mark ("g" or empty) on
 * grid-selected rows or on rows chosen in a dialog. One handler replaces a subject table wholesale
 * from an Access file downloaded for last year. Once a change is confirmed, the UI handlers call
 * re_select_cells(true) and backup_temp() and afterwards reload the grid. All SQL is built by
 * concatenation: values pass through fhwp or Replace to double single quotes, while table names
 * are inserted as they are.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using dravalio.schoolmaster.smhamsu;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : Form
    {
        /// <summary>
        /// Runs the Form_sj edit round trip: load both tables, show the dialog, and write back only
        /// if the dialog reports Ee_save. The dialog is disposed whether or not the user saved.
        /// </summary>
        private void edit_hwp()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Ee_openfile receives "통" only when the selected table is 통, and "교" for every other
            // subject.
            string two_chart_selecth = "교";
            if (selected_subj == "통")
            {
                two_chart_selecth = "통";
            }

            // Evaluated once here for the dialog. apply_heditnae calls isjundam_chng_an again, so
            // the combo box text must not change while the dialog is open, or the column layout
            // read here and the one written back will differ.
            bool isjundam_chang = isjundam_chng_an();

            List<string> edt_scnln1 = new List<string>();
            List<string> edt_scnln2 = new List<string>();
            // Also refills jujaesno_1hak and jujaesno_2hak, which are handed to the dialog below
            // and later read by apply_heditnae to skip those rows.
            select_sj_heditnae(out edt_scnln1, out edt_scnln2);

            Form_sj sjwindow = new Form_sj();
            sjwindow.Ee_hakgi = selected_hakgi;
            sjwindow.Ee_nae1 = edt_scnln1;
            sjwindow.Ee_nae2 = edt_scnln2;
            sjwindow.Ee_openfile = two_chart_selecth;
            sjwindow.Ee_jujae1 = jujaesno_1hak;
            sjwindow.Ee_jujae2 = jujaesno_2hak;
            sjwindow.Ee_jundam_chang_an = isjundam_chang;
            // The cursor is reset before ShowDialog so the modal dialog is not shown under a wait
            // cursor.
            Cursor.Current = Cursors.Default;
            sjwindow.ShowDialog();

            if (sjwindow.Ee_save)
            {
                Cursor.Current = Cursors.WaitCursor;

                // Both calls run before apply_heditnae, so the pre-edit state is what gets backed
                // up.
                re_select_cells(true);
                backup_temp();

                // The dialog's output lists Ee_nae11 and Ee_nae22 must keep the same per-entry
                // field layout that select_sj_heditnae produced, because apply_heditnae splits
                // them by position.
                apply_heditnae(sjwindow.Ee_nae11, sjwindow.Ee_nae22);

                load_data();

                data_changed = true;
                data_changed_timesave = true;
                do_setchasi = false;
                set_tonghap_sisu();
                Cursor.Current = Cursors.Default;
            }
            sjwindow.Dispose();
        }

        /// <summary>
        /// Fills nn1 from sj1.mdb and nn2 from sj2.mdb with one 'も'-joined string per row, ordered
        /// by sno. It also records in jujaesno_1hak and jujaesno_2hak the sno of every row whose
        /// sp_i is non-empty. The two lists are cleared first, so they reflect only this read.
        /// </summary>
        private void select_sj_heditnae(out List<string> nn1, out List<string> nn2)
        {
            jujaesno_1hak.Clear();
            jujaesno_2hak.Clear();

            nn1 = new List<string>();
            nn2 = new List<string>();

            OleDbConnection Conns1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj1.mdb");
            Conns1.Open();
            if (selected_subj == "통")
            {
                // For 통 the reader has 13 columns. Columns 0–10 (ayoung through sp3) become 11
                // joined fields, column 11 is sp_i, and column 12 is sno.
                OleDbCommand comm_selecth = new OleDbCommand("Select ayoung, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3, sp_i, sno From " + selected_subj + " order by sno", Conns1);
                OleDbDataReader drsj1 = comm_selecth.ExecuteReader();
                while (drsj1.Read())
                {
                    // A NULL column reads as DBNull, whose ToString() is "", so a NULL field shows
                    // up as an empty segment between two 'も' separators.
                    nn1.Add(drsj1[0].ToString() + "も" + drsj1[1].ToString() + "も" + drsj1[2].ToString() + "も" + drsj1[3].ToString() + "も" + drsj1[4].ToString() + "も" + drsj1[5].ToString() + "も" + drsj1[6].ToString() + "も" + drsj1[7].ToString() + "も" + drsj1[8].ToString() + "も" + drsj1[9].ToString() + "も" + drsj1[10].ToString());
                    if (drsj1[11].ToString() != "")
                    {
                        jujaesno_1hak.Add(drsj1[12].ToString());
                    }
                }
                drsj1.Close();
            }
            else
            {
                // For other subjects there is no leading ayoung. Columns 0–9 become 10 fields,
                // sp_i is column 10, and sno is column 11.
                string sqlstr1_1 = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3, sp_i, sno From " + selected_subj + " order by sno";
                if (isjundam_chng_an())
                {
                    // The column at position 9 switches from sp3 to ayoung. apply_heditnae mirrors
                    // this swap when it writes field 9 back.
                    sqlstr1_1 = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, ayoung, sp_i, sno From " + selected_subj + " order by sno";
                }
                OleDbCommand comm_selecth = new OleDbCommand(sqlstr1_1, Conns1);
                OleDbDataReader drsj1 = comm_selecth.ExecuteReader();
                while (drsj1.Read())
                {
                    // The same 10-field join as in sj1. Example: a row with sdan "A", ssub "B" and
                    // the rest empty becomes "AもBもももももももも".
                    nn1.Add(drsj1[0].ToString() + "も" + drsj1[1].ToString() + "も" + drsj1[2].ToString() + "も" + drsj1[3].ToString() + "も" + drsj1[4].ToString() + "も" + drsj1[5].ToString() + "も" + drsj1[6].ToString() + "も" + drsj1[7].ToString() + "も" + drsj1[8].ToString() + "も" + drsj1[9].ToString());
                    if (drsj1[10].ToString() != "")
                    {
                        jujaesno_1hak.Add(drsj1[11].ToString());
                    }
                }
                drsj1.Close();
            }
            Conns1.Close();

            // The sj2.mdb pass repeats the sj1.mdb logic exactly, filling nn2 and jujaesno_2hak
            // instead.
            OleDbConnection Conns2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj2.mdb");
            Conns2.Open();
            if (selected_subj == "통")
            {
                OleDbCommand comm_selecth2 = new OleDbCommand("Select ayoung, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3, sp_i, sno From " + selected_subj + " order by sno", Conns2);
                OleDbDataReader drsj2 = comm_selecth2.ExecuteReader();
                while (drsj2.Read())
                {
                    nn2.Add(drsj2[0].ToString() + "も" + drsj2[1].ToString() + "も" + drsj2[2].ToString() + "も" + drsj2[3].ToString() + "も" + drsj2[4].ToString() + "も" + drsj2[5].ToString() + "も" + drsj2[6].ToString() + "も" + drsj2[7].ToString() + "も" + drsj2[8].ToString() + "も" + drsj2[9].ToString() + "も" + drsj2[10].ToString());
                    if (drsj2[11].ToString() != "")
                    {
                        jujaesno_2hak.Add(drsj2[12].ToString());
                    }
                }
                drsj2.Close();
            }
            else
            {
                string sqlstr2_2 = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp3, sp_i, sno From " + selected_subj + " order by sno";
                if (isjundam_chng_an())
                {
                    sqlstr2_2 = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, ayoung, sp_i, sno From " + selected_subj + " order by sno";
                }
                OleDbCommand comm_selecth2 = new OleDbCommand(sqlstr2_2, Conns2);
                OleDbDataReader drsj2 = comm_selecth2.ExecuteReader();
                while (drsj2.Read())
                {
                    nn2.Add(drsj2[0].ToString() + "も" + drsj2[1].ToString() + "も" + drsj2[2].ToString() + "も" + drsj2[3].ToString() + "も" + drsj2[4].ToString() + "も" + drsj2[5].ToString() + "も" + drsj2[6].ToString() + "も" + drsj2[7].ToString() + "も" + drsj2[8].ToString() + "も" + drsj2[9].ToString());
                    if (drsj2[10].ToString() != "")
                    {
                        jujaesno_2hak.Add(drsj2[11].ToString());
                    }
                }
                drsj2.Close();
            }
            Conns2.Close();
        }

        /// <summary>
        /// Returns true only when isjundam is set and the first character of comboBox1.Text is one
        /// of the six listed characters. The combo box text must be non-empty, because Text[0] is
        /// read without a length check.
        /// </summary>
        private bool isjundam_chng_an()
        {
            if (!isjundam) return false;

            string selected_sub1 = comboBox1.Text[0].ToString();
            if (selected_sub1 == "안" || selected_sub1 == "창" || selected_sub1 == "자" || selected_sub1 == "동" || selected_sub1 == "봉" || selected_sub1 == "진")
            {
                return true;    //창재체험2
            }
            return false;
        }

        /// <summary>
        /// Writes nn1 to sj1.mdb and nn2 to sj2.mdb. The list entry at index i updates the row
        /// whose sno is i + 1, so the table is expected to be numbered 1, 2, 3… in the same order
        /// select_sj_heditnae read it.
        /// </summary>
        private void apply_heditnae(List<string> nn1, List<string> nn2)
        {
            OleDbConnection Conns1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj1.mdb");
            Conns1.Open();
            if (selected_subj == "통")
            {
                OleDbCommand comm_count1 = new OleDbCommand("Select count(sno) From 통", Conns1);
                // count(sno) counts only rows with a non-null sno. Jet returns that count as an
                // Int32, which makes the (int) cast valid.
                int count1 = (int)(comm_count1.ExecuteScalar());
                //추가할 필요가 있는 횟수
                int add1 = nn1.Count - count1;
                // Rows are only ever added, never removed. If the list is shorter than the table,
                // the extra rows are left unchanged. Example: 20 rows and 23 entries means add1 =
                // 3, so rows with sno 5000, 5001 and 5002 are inserted.
                if (add1 > 0)
                {
                    // Placeholder rows start at sno 5000, presumably to sort after existing rows.
                    // arrange_sno is then called before the update loop, which addresses rows by
                    // sno 1…n.
                    int se1 = 5000;
                    for (int i = 0; i < add1; i++)
                    {
                        OleDbCommand comm_add = new OleDbCommand("insert into " + selected_subj + "(sno, sdan, ssub, scs, sct, ayoung) " + "values(" + se1 + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1', '즐')", Conns1);
                        comm_add.ExecuteNonQuery();
                        se1++;
                    }
                    arrange_sno(selected_subj, Conns1);
                }
                // jj1 always equals i + 1. It is the sno targeted by this entry and the key looked
                // up in jujaesno_1hak.
                int jj1 = 0;
                for (int i = 0; i < nn1.Count; i++)
                {
                    jj1++;
                    string[] nn1kk1 = nn1[i].Split(new char[] { 'も' });
                    // Two kinds of entry are skipped: those that split into fewer than 9 fields,
                    // and those whose sno was recorded as having a non-empty sp_i at load time.
                    if (nn1kk1.Length >= 9 && !jujaesno_1hak.Contains(jj1.ToString()))
                    {
                        // ayoung is limited to the three values accepted by fix_ty. Every other
                        // field is cut by fhwp to the length given beside it, for example 50 for
                        // sdan and 1000 for sjun.
                        OleDbCommand comm_update = new OleDbCommand("update " + selected_subj + " set ayoung ='" + fix_ty(nn1kk1[0]) + "', sdan ='" + fhwp(nn1kk1[1], 50) + "', ssub ='" + fhwp(nn1kk1[2],200) + "', scs ='" + fhwp(nn1kk1[3],5) + "', sct ='" + fhwp(nn1kk1[4],5) + "', sgs ='" + fhwp(nn1kk1[5],30) + "', sgt ='" + fhwp(nn1kk1[6],30) + "', sjun ='" + fhwp(nn1kk1[7],1000) + "', stjun ='" + fhwp(nn1kk1[8],200) + "', sp_t ='" + fhwp(nn1kk1[9],100) + "', sp3 ='" + fhwp(nn1kk1[10],1000) + "' where sno = " + jj1.ToString(), Conns1);
                        comm_update.ExecuteNonQuery();
                    }
                }
            }
            else
            {
                string sqlstr1 = "Select count(sno) From " + selected_subj;
                // For non-통 subjects the same pad-then-update sequence runs, but with a 10-field
                // layout.
                int count1 = (int)(new OleDbCommand(sqlstr1, Conns1).ExecuteScalar());
                //추가할 필요가 있는 횟수
                int add1 = nn1.Count - count1;
                if (add1 > 0)
                {
                    int se1 = 5000;
                    for (int i = 0; i < add1; i++)
                    {
                        string sqlstr = "insert into " + selected_subj + "(sno, sdan, ssub, scs, sct) " + "values(" + se1 + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                        // jundam_chang is a class field, not the local computed in edit_hwp. When
                        // it is set, the placeholder row's content depends on the second character
                        // of selected_subj.
                        if (jundam_chang)
                        {
                            //창재체험2
                            try
                            {
                                // If selected_subj has fewer than two characters, this index
                                // throws. The empty catch then keeps sqlstr as the plain default
                                // insert built above.
                                string ch1 = selected_subj[1].ToString();
                                string sdan1 = "학기말 총정리";
                                string ssub1 = "한 학기 동안 배운 내용 총정리하기";
                                string tjunja = "";
                                string altim = "";
                                // If the character matches none of the five branches, sdan and
                                // ssub keep the default text and ayoung and sgs are inserted as
                                // empty strings.
                                if (ch1 == "자")
                                {
                                    sdan1 = "독서 교육";
                                    ssub1 = "책 읽고 독서 기록장에 기록하기";
                                    tjunja = "자치･적응활동";
                                    altim = "자율활동";
                                }
                                else if (ch1 == "동")
                                {
                                    sdan1 = "동아리 활동";
                                    ssub1 = "동아리활동하기";
                                    tjunja = "예술･체육활동";
                                    altim = "동아리활동";
                                }
                                else if (ch1 == "봉")
                                {
                                    sdan1 = "교내 봉사 활동";
                                    ssub1 = "학교 주변 쓰레기 줍기 및 교실 정리 정돈하기";
                                    tjunja = "환경보호활동";
                                    altim = "봉사활동";
                                }
                                else if (ch1 == "진")
                                {
                                    sdan1 = "자기 이해 활동";
                                    ssub1 = "자신의 장점과 단점을 알아보기";
                                    tjunja = "자기이해활동";
                                    altim = "진로활동";
                                }
                                else if (ch1 == "안")
                                {
                                    sdan1 = "학기말 총정리";
                                    ssub1 = "교통규칙 알아보기";
                                    tjunja = "교통안전";
                                    altim = "안전한생활";
                                }

                                // This insert also fills ayoung and sgs, which the plain default
                                // insert leaves unset.
                                sqlstr = "insert into " + selected_subj + "(sno, sdan, ssub, scs, sct, ayoung, sgs) " + "values(" + se1 + ", '" + sdan1 + "', '" + ssub1 + "', '1', '1', '" + tjunja + "', '" + altim + "')";
                            }
                            catch
                            {
                            }
                        }
                        OleDbCommand comm_add = new OleDbCommand(sqlstr, Conns1);

                        comm_add.ExecuteNonQuery();
                        se1++;
                    }
                    arrange_sno(selected_subj, Conns1);
                }

                int jj1 = 0;
                for (int i = 0; i < nn1.Count; i++)
                {
                    jj1++;
                    string[] nn1kk1 = nn1[i].Split(new char[] { 'も' });

                    // The threshold for this layout is 8 fields, one fewer than the 통 layout,
                    // because there is no leading ayoung.
                    if (nn1kk1.Length >= 8 && !jujaesno_1hak.Contains(jj1.ToString()))
                    {
                        if (isjundam_chng_an())
                        {
                            // In this layout field 4 (the sgs position) is not written at all, and
                            // field 9 goes to ayoung (max 20) instead of sp3. This matches the
                            // column swap in select_sj_heditnae.
                            sqlstr1 = "update " + selected_subj + " set sdan ='" + fhwp(nn1kk1[0],50) + "', ssub ='" + fhwp(nn1kk1[1], 200) + "', scs ='" + fhwp(nn1kk1[2],5) + "', sct ='" + fhwp(nn1kk1[3],5) + "', sgt ='" + fhwp(nn1kk1[5],30) + "', sjun ='" + fhwp(nn1kk1[6],1000) + "', stjun ='" + fhwp(nn1kk1[7],200) + "', sp_t ='" + fhwp(nn1kk1[8],100) + "', ayoung ='" + fhwp(nn1kk1[9],20) + "' where sno = " + jj1.ToString();
                        }
                        else
                        {
                            // In the normal layout fields 0–9 map in order onto sdan, ssub, scs,
                            // sct, sgs, sgt, sjun, stjun, sp_t and sp3.
                            sqlstr1 = "update " + selected_subj + " set sdan ='" + fhwp(nn1kk1[0],50) + "', ssub ='" + fhwp(nn1kk1[1], 200) + "', scs ='" + fhwp(nn1kk1[2],5) + "', sct ='" + fhwp(nn1kk1[3],5) + "', sgs ='" + fhwp(nn1kk1[4],30) + "', sgt ='" + fhwp(nn1kk1[5],30) + "', sjun ='" + fhwp(nn1kk1[6],1000) + "', stjun ='" + fhwp(nn1kk1[7],200) + "', sp_t ='" + fhwp(nn1kk1[8],100) + "', sp3 ='" + fhwp(nn1kk1[9],1000) + "' where sno = " + jj1.ToString();
                        }

                        OleDbCommand comm_update1 = new OleDbCommand(sqlstr1, Conns1);
                        comm_update1.ExecuteNonQuery();
                    }
                }
            }
            Conns1.Close();

            // The sj2.mdb pass repeats the sj1.mdb logic with nn2 and jujaesno_2hak.
            OleDbConnection Conns2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj2.mdb");
            Conns2.Open();

            if (selected_subj == "통")
            {
                OleDbCommand comm_count2 = new OleDbCommand("Select count(sno) From 통", Conns2);
                int count2 = (int)(comm_count2.ExecuteScalar());
                int add2 = nn2.Count - count2;
                if (add2 > 0)
                {
                    // se1 restarts at 5000 for this database, because each database is padded and
                    // renumbered independently.
                    int se1 = 5000;
                    for (int i = 0; i < add2; i++)
                    {
                        OleDbCommand comm_add = new OleDbCommand("insert into " + selected_subj + "(sno, sdan, ssub, scs, sct, ayoung) " + "values(" + se1 + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1', '즐')", Conns2);
                        comm_add.ExecuteNonQuery();
                        se1++;
                    }
                    arrange_sno(selected_subj, Conns2);
                }
                int jj1 = 0;
                for (int i = 0; i < nn2.Count; i++)
                {
                    jj1++;
                    string[] nn2kk1 = nn2[i].Split(new char[] { 'も' });
                    // This skip check uses jujaesno_2hak, which holds the sp_i-marked rows from
                    // sj2.mdb, not those from sj1.mdb.
                    if (nn2kk1.Length >= 9 && !jujaesno_2hak.Contains(jj1.ToString()))
                    {
                        OleDbCommand comm_update = new OleDbCommand("update " + selected_subj + " set ayoung ='" + fix_ty(nn2kk1[0]) + "', sdan ='" + fhwp(nn2kk1[1],50) + "', ssub ='" + fhwp(nn2kk1[2],200) + "', scs ='" + fhwp(nn2kk1[3],5) + "', sct ='" + fhwp(nn2kk1[4],5) + "', sgs ='" + fhwp(nn2kk1[5],30) + "', sgt ='" + fhwp(nn2kk1[6],30) + "', sjun ='" + fhwp(nn2kk1[7],1000) + "', stjun ='" + fhwp(nn2kk1[8],200) + "', sp_t ='" + fhwp(nn2kk1[9],100) + "', sp3 ='" + fhwp(nn2kk1[10],1000) + "' where sno = " + jj1.ToString(), Conns2);
                        comm_update.ExecuteNonQuery();
                    }
                }
            }
            else
            {
                string sqlstr1 = "Select count(sno) From " + selected_subj;
                int count2 = (int)(new OleDbCommand(sqlstr1, Conns2).ExecuteScalar());

                int add2 = nn2.Count - count2;
                if (add2 > 0)
                {
                    int se1 = 5000;
                    for (int i = 0; i < add2; i++)
                    {
                        string sqlstr = "insert into " + selected_subj + "(sno, sdan, ssub, scs, sct) " + "values(" + se1 + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                        if (jundam_chang)
                        {
                            //창재체험2
                            try
                            {
                                string ch1 = selected_subj[1].ToString();
                                string sdan1 = "학기말 총정리";
                                string ssub1 = "한 학기 동안 배운 내용 총정리하기";
                                string tjunja = "";
                                string altim = "";
                                if (ch1 == "자")
                                {
                                    sdan1 = "독서 교육";
                                    ssub1 = "책 읽고 독서 기록장에 기록하기";
                                    tjunja = "자치･적응활동";
                                    altim = "자율활동";
                                }
                                else if (ch1 == "동")
                                {
                                    sdan1 = "동아리 활동";
                                    ssub1 = "동아리활동하기";
                                    tjunja = "예술･체육활동";
                                    altim = "동아리활동";
                                }
                                else if (ch1 == "봉")
                                {
                                    sdan1 = "교내 봉사 활동";
                                    ssub1 = "학교 주변 쓰레기 줍기 및 교실 정리 정돈하기";
                                    tjunja = "환경보호활동";
                                    altim = "봉사활동";
                                }
                                else if (ch1 == "진")
                                {
                                    sdan1 = "자기 이해 활동";
                                    ssub1 = "자신의 장점과 단점을 알아보기";
                                    tjunja = "자기이해활동";
                                    altim = "진로활동";
                                }
                                else if (ch1 == "안")
                                {
                                    sdan1 = "학기말 총정리";
                                    ssub1 = "교통규칙 알아보기";
                                    tjunja = "교통안전";
                                    altim = "안전한생활";
                                }

                                sqlstr = "insert into " + selected_subj + "(sno, sdan, ssub, scs, sct, ayoung, sgs) " + "values(" + se1 + ", '" + sdan1 + "', '" + ssub1 + "', '1', '1', '" + tjunja + "', '" + altim + "')";
                            }
                            catch
                            {
                            }
                        }
                        OleDbCommand comm_add = new OleDbCommand(sqlstr, Conns2);

                        comm_add.ExecuteNonQuery();
                        se1++;
                    }
                    arrange_sno(selected_subj, Conns2);
                }
                int jj1 = 0;
                for (int i = 0; i < nn2.Count; i++)
                {
                    jj1++;
                    string[] nn2kk1 = nn2[i].Split(new char[] { 'も' });

                    // This is the same 8-field check and layout choice as the sj1.mdb branch.
                    if (nn2kk1.Length >= 8 && !jujaesno_2hak.Contains(jj1.ToString()))
                    {
                        if (isjundam_chng_an())
                        {
                            sqlstr1 = "update " + selected_subj + " set sdan ='" + fhwp(nn2kk1[0],50) + "', ssub ='" + fhwp(nn2kk1[1],200) + "', scs ='" + fhwp(nn2kk1[2],5) + "', sct ='" + fhwp(nn2kk1[3],5) + "', sgt ='" + fhwp(nn2kk1[5],30) + "', sjun ='" + fhwp(nn2kk1[6],1000) + "', stjun ='" + fhwp(nn2kk1[7],200) + "', sp_t ='" + fhwp(nn2kk1[8],100) + "', ayoung ='" + fhwp(nn2kk1[9],20) + "' where sno = " + jj1.ToString();
                        }
                        else
                        {
                            sqlstr1 = "update " + selected_subj + " set sdan ='" + fhwp(nn2kk1[0],50) + "', ssub ='" + fhwp(nn2kk1[1],200) + "', scs ='" + fhwp(nn2kk1[2],5) + "', sct ='" + fhwp(nn2kk1[3],5) + "', sgs ='" + fhwp(nn2kk1[4],30) + "', sgt ='" + fhwp(nn2kk1[5],30) + "', sjun ='" + fhwp(nn2kk1[6],1000) + "', stjun ='" + fhwp(nn2kk1[7],200) + "', sp_t ='" + fhwp(nn2kk1[8],100) + "', sp3 ='" + fhwp(nn2kk1[9],1000) + "' where sno = " + jj1.ToString();
                        }

                        OleDbCommand comm_update1 = new OleDbCommand(sqlstr1, Conns2);
                        comm_update1.ExecuteNonQuery();
                    }
                }
            }
            Conns2.Close();
            // These flags are also set by edit_hwp after this method returns.
            data_changed = true;
            data_changed_timesave = true;
        }

        /// <summary>
        /// Returns a unchanged only when it is one of the three accepted values. Anything else,
        /// including "", becomes "즐".
        /// </summary>
        private string fix_ty(string a)
        {
            if (a == "바" || a == "슬" || a == "즐")
            {
                return a;
            }
            else
            {
                return "즐";
            }
        }

        /// <summary>
        /// Truncates to max characters first, then doubles each single quote. Because truncation
        /// happens first, a quote pair is never cut in half, but the result can exceed max.
        /// Example: "ab'cd" with max 5 returns "ab''cd", which is 6 characters.
        /// </summary>
        private string fhwp(string a, int max)
        {
            if (a.Length <= max)
            {
                return a.Replace("'", "''");
            }
            else
            {
                string fa = a.Substring(0, max);
                return fa.Replace("'", "''");
            }
        }

        /// <summary>
        /// Fixes the rows under the current grid selection.
        /// </summary>
        private void 날짜고정시키기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            set_dv_gojungjindo(true);
        }

        /// <summary>
        /// Releases the rows under the current grid selection.
        /// </summary>
        private void 날짜진도고정해제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            set_dv_gojungjindo(false);
        }

        /// <summary>
        /// Applies the fix or release to each distinct row in the grid selection, then reloads the
        /// grid once if anything changed. Nothing happens if the selection is empty or its first
        /// cell has a negative row or column index.
        /// </summary>
        private void set_dv_gojungjindo(bool gojung)
        {
            if (dataGridView1.SelectedCells.Count == 0)
            {
                return;
            }
            if (dataGridView1.SelectedCells[0].RowIndex  < 0)
            {
                return;
            }
            if (dataGridView1.SelectedCells[0].ColumnIndex < 0)
            { 
                return; 
            }

            // This backup runs even when no row qualifies. The in-loop backup below runs at most
            // once, guarded by ckinsert.
            re_select_cells(true);
            backup_temp();

            OleDbConnection Connsj = new OleDbConnection(ConStr1);
            Connsj.Open();

            bool ckinsert = false;

            // A row with several selected cells would appear several times in SelectedCells, so
            // track_row_index makes each row processed only once.
            List<int> track_row_index = new List<int>();
            DataGridViewSelectedCellCollection huek = dataGridView1.SelectedCells;
            for (int i = 0; i < huek.Count; i++)
            {
                int daerowi = huek[i].RowIndex;
                if (!track_row_index.Contains(daerowi))
                {
                    track_row_index.Add(daerowi);
                    string hjg = is_hjg(daerowi);
                    // Only a row whose is_hjg value is "" is fixed, and only a row whose value is
                    // "3" is released. Rows in any other state are left as they are. The
                    // non-short-circuit & gives the same result as && here, because both operands
                    // are plain bools.
                    if (hjg == "" & gojung)
                    {
                        if (!ckinsert)
                        {
                            re_select_cells(true);
                            backup_temp();
                            ckinsert = true;
                        }
                        // The grid's Column_sgno value is the key that set_gojungjndo matches
                        // against sgno. An empty value makes that call do nothing.
                        string sgno = dataGridView1["Column_sgno", daerowi].FormattedValue.ToString();
                        set_gojungjndo(sgno, gojung, Connsj);
                    }
                    else if (hjg == "3" && !gojung)
                    {
                        if (!ckinsert)
                        {
                            re_select_cells(true);
                            backup_temp();
                            ckinsert = true;
                        }
                        string sgno = dataGridView1["Column_sgno", daerowi].FormattedValue.ToString();
                        set_gojungjndo(sgno, gojung, Connsj);
                    }
                }
            }

            // ckinsert is true only if at least one row was written, so re_load_data is skipped
            // when nothing changed. It reuses the still-open connection.
            if (ckinsert)
            {
                re_load_data(Connsj);
            }
            Connsj.Close();
        }

        /// <summary>
        /// A convenience overload for single calls. It opens its own ConStr1 connection around the
        /// connection-taking overload.
        /// </summary>
        private void set_gojungjndo(string sgno, bool gojung)
        {
            OleDbConnection Connsj = new OleDbConnection(ConStr1);
            Connsj.Open();
            set_gojungjndo(sgno, gojung, Connsj);
            Connsj.Close();
        }

        /// <summary>
        /// Sets sp1 to "g" when fixing and to "" when releasing, on every row of the selected_subj
        /// table whose sgno matches. An empty sgno writes nothing.
        /// </summary>
        private void set_gojungjndo(string sgno, bool gojung, OleDbConnection Connsj)
        {
            if(sgno == "")
            {
                return;
            }

            string no_gojung = "";
            if (gojung)
            {
                no_gojung = "g";
            }

            string sqlstr = "update " + selected_subj + " set sp1 ='" + no_gojung.Replace("'", "''") + "' where sgno = '" + sgno.Replace("'", "''") + "'";

            OleDbCommand comm_set = new OleDbCommand(sqlstr, Connsj);
            comm_set.ExecuteNonQuery();
        }

        /// <summary>
        /// Uses the first character of the combo box text as the subject, which differs from
        /// selected_subj.
        /// </summary>
        private void set_selected_subj_jucha_new(string hakgi)
        {
            set_selected_subj_jucha_new(hakgi, comboBox1.Text[0].ToString());
        }

        /// <summary>
        /// Uses selected_subj with connections the caller already has open.
        /// </summary>
        private void set_selected_subj_jucha_new(string hakgi, OleDbConnection Conny, OleDbConnection Conns)
        {
            set_selected_subj_jucha_new(hakgi, selected_subj, Conny, Conns);
        }

        /// <summary>
        /// Opens a ConStr1 connection and a year_table.mdb connection. Note that the year_table
        /// connection is passed as Conny and the ConStr1 connection as Conns.
        /// </summary>
        private void set_selected_subj_jucha_new(string hakgi, string sub)
        {
            OleDbConnection Connsj = new OleDbConnection(ConStr1);
            Connsj.Open();
            OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=year_table.mdb");
            Connsj2.Open();

            set_selected_subj_jucha_new(hakgi, sub, Connsj2, Connsj);

            Connsj.Close();
            Connsj2.Close();
        }

        /// <summary>
        /// Delegates the work to apply_alldata.Form1.set_jucha_jindo_new_subj through a throwaway
        /// instance created with "1", which is then disposed.
        /// </summary>
        private void set_selected_subj_jucha_new(string hakgi, string sub, OleDbConnection Conny, OleDbConnection Conns)
        {
            apply_alldata.Form1 Ing1 = new apply_alldata.Form1("1");

            Ing1.set_jucha_jindo_new_subj(hakgi, sub, Conny, Conns);

            Ing1.Dispose();
        }

        /// <summary>
        /// Applies the sp1 changes returned by pop_gojungjindo. Nothing is written unless the
        /// dialog returns OK with a non-empty list.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            List<string> gjdnnn = new List<string>();
            pop_gojungjindo gojung1 = new pop_gojungjindo();
            if (gojung1.ShowDialog() == DialogResult.OK)
            {
                gjdnnn = gojung1.Ee_nae;
            }
            gojung1.Dispose();
            if(gjdnnn.Count > 0)
            {
                re_select_cells(true);
                backup_temp();

                save_gojungjindo_ch(gjdnnn);

                // The scroll position is captured before load_data and restored after it, so the
                // grid does not jump back to the top.
                int d = dataGridView1.FirstDisplayedScrollingRowIndex;
                load_data();
                dataGridView1.FirstDisplayedScrollingRowIndex = d;
            }
        }

        /// <summary>
        /// Each entry is a 'レ'-separated string of four fields: a database selector, a table name,
        /// a sno2 value and an sp1 value. Example: "1レ통レ7レg" runs update 통 set sp1='g' where sno2 =
        /// 7 on sj1.mdb.
        /// </summary>
        private void save_gojungjindo_ch(List<string> vnn)
        {
            OleDbConnection Conny = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj1.mdb");
            Conny.Open();
            OleDbConnection Conns = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj2.mdb");
            Conns.Open();
            foreach (string nn1 in vnn)
            {
                string[] kkfd = nn1.Split(new char[] { 'レ' });
                // Only the selector "1" goes to sj1.mdb. Any other value, not just "2", goes to
                // sj2.mdb.
                if (kkfd[0] == "1")
                {
                    // kkfd[2] is inserted unquoted, so it has to be numeric. Only kkfd[3] has its
                    // quotes doubled. The first three fields must be present, or the indexing
                    // throws.
                    string sqlstr = "update " + kkfd[1] + " set sp1 ='" + kkfd[3].Replace("'", "''") + "' where sno2 = " + kkfd[2];
                    OleDbCommand comm_save = new OleDbCommand(sqlstr, Conny);
                    comm_save.ExecuteNonQuery();
                }
                else
                {
                    string sqlstr = "update " + kkfd[1] + " set sp1 ='" + kkfd[3].Replace("'", "''") + "' where sno2 = " + kkfd[2];
                    OleDbCommand comm_save = new OleDbCommand(sqlstr, Conns);
                    comm_save.ExecuteNonQuery();
                }

            }
            Conny.Close();
            Conns.Close();
        }

        /// <summary>
        /// Replaces the current subject's table with one from last year's downloaded file, rebuilds
        /// the derived data, and reloads the grid. An internet connection and at least one entry
        /// from lastyear_bandb are required before the dialog is shown.
        /// </summary>
        private void button_lastyear_Click(object sender, EventArgs e)
        {
            if (!SubjectNameHelper.IsConnectedToInternet())
            {
                show_popup_message("본 기능은 컴퓨터가 인터넷에 연결되어있어야 가능합니다. 먼저 인터넷 연결을 확인해 보세요.", kjuclass.Form1.image_selection.red_error);
                return;
            }

            Form_smhamsu fhamsu = new Form_smhamsu(1);
            // lastyear_bandb may return null or an empty list, and both cases are handled by the
            // check below.
            List<string> nn = fhamsu.lastyear_bandb(ayear, 1);
            if (nn == null || nn.Count == 0)
            {
                show_popup_message("작년에 사용했던 진도표가 존재하지 않습니다.", kjuclass.Form1.image_selection.red_error);
                return;
            }

            string selected_subjh = comboBox1.Text;

            pop_lastdb lastdb1 = new pop_lastdb();
            lastdb1.Ee_nae = nn;
            lastdb1.Ee_ayear = ayear;
            lastdb1.Ee_hakgi = get_hakgi();
            lastdb1.Ee_subj = selected_subjh;
            if (lastdb1.ShowDialog() == DialogResult.OK)
            {
                string downdb = lastdb1.Ee_downdb;

                re_select_cells(true);
                backup_temp();

                this.Cursor = Cursors.WaitCursor;
                // The table name passed here is the first character of the combo box text, not
                // selected_subj.
                apply_downdb(selected_subjh[0].ToString(), downdb);

                // jindo_dell_wnae receives the whole of selected_subj normally, but only its
                // second character when isjundam is set.
                if (!isjundam)
                {
                    sm_main.Form_haksa haksaF1 = new sm_main.Form_haksa(1);
                    haksaF1.jindo_dell_wnae("", "", "", selected_subj);
                    haksaF1.Dispose();
                }
                else
                {
                    sm_main.Form_haksa haksaF1 = new sm_main.Form_haksa(1);
                    haksaF1.jindo_dell_wnae("", "", "", selected_subj[1].ToString());
                    haksaF1.Dispose();
                }

                //주제 정리 및 진도표 적용

                apply_alldata.Form1 Ing1 = new apply_alldata.Form1("1");
                // These two calls run after apply_downdb, so they work on the freshly copied
                // table. The cursor is reset only after both complete.
                Ing1.fix_jujae_tongnae_sj_spi(selected_subjh[0].ToString());
                Ing1.set_jucha_jindo_new_subj(get_hakgi(), selected_subjh[0].ToString());
                Ing1.Dispose();
                this.Cursor = Cursors.Default;

                // Close() does not end this method, so when set_ldb_fix returns true the success
                // message, load_data and the flag updates below still run.
                if (set_ldb_fix(false))
                {
                    reload_from = true;
                    Close();
                }
                show_popup_message("성공적으로 진도표를 다운받아서 적용하였습니다.   ", kjuclass.Form1.image_selection.blue_ok);

                load_data();
                jucha_changed = true;
                data_changed = true;
                data_changed_timesave = true;
            }
            lastdb1.Dispose();
        }

        /// <summary>
        /// Copies table ssub from the Access file at downdb into sj&lt;hakgi&gt;.mdb, replacing the
        /// local table. Afterwards it clears sp1 and sp_i on every row and widens three columns.
        /// The selected term picks the target file through get_hakgi().
        /// </summary>
        private void apply_downdb(string ssub, string downdb)
        {
            OleDbConnection Conns = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj" + get_hakgi() + ".mdb");
            Conns.Open();
            new OleDbCommand("drop table " + ssub, Conns).ExecuteNonQuery();
            // SELECT … INTO … IN 'file' is Jet syntax that creates the local table from the
            // same-named table inside the external .mdb file.
            new OleDbCommand("select * into " + ssub + " from " + ssub + " in '" + downdb + "'", Conns).ExecuteNonQuery();
            // Marks carried over from the downloaded file are dropped: sp1 is emptied and sp_i is
            // nulled on every row.
            new OleDbCommand("update " + ssub + " set sp1 ='', sp_i = null", Conns).ExecuteNonQuery();

            new OleDbCommand("alter table " + ssub + " alter column sp_t memo", Conns).ExecuteNonQuery();
            new OleDbCommand("alter table " + ssub + " alter column sp2 memo", Conns).ExecuteNonQuery();
            new OleDbCommand("alter table " + ssub + " alter column ssub varchar(240)", Conns).ExecuteNonQuery();

            //창조전입 및 창재 등의 mm, cc 를 진도표에서 다운로드 받는 경우에 주제진도가 빈칸으로 나오는 오류

            try
            {
                // Each statement depends on the one before it. The first one that throws ends the
                // block and the error is ignored. As a result, the main table copy above stands
                // even when the mm or cc tables are absent.
                new OleDbCommand("drop table " + ssub + "mm", Conns).ExecuteNonQuery();
                new OleDbCommand("select * into " + ssub + "mm from " + ssub + "mm in '" + downdb + "'", Conns).ExecuteNonQuery();
                new OleDbCommand("alter table " + ssub + "mm add primary key(sno2)", Conns).ExecuteNonQuery();
                new OleDbCommand("drop table " + ssub + "cc", Conns).ExecuteNonQuery();
                new OleDbCommand("select * into " + ssub + "cc from " + ssub + "cc in '" + downdb + "'", Conns).ExecuteNonQuery();
                new OleDbCommand("alter table " + ssub + "cc add primary key(sno2)", Conns).ExecuteNonQuery();
            }
            catch
            {
            }

            Conns.Close();
        }

        /// <summary>
        /// For every row of ssub with a non-empty sp_t, finds the first row of the same table that
        /// matches it and merges the sp_t value into that row's sp_t. A match is by sgs when sgs is
        /// non-empty, and by the sdan+ssub pair otherwise.
        /// </summary>
        private void apply_downdb_jujae(string ssub, string downdb)
        {
            OleDbConnection Connsj = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj" + get_hakgi() + ".mdb");
            Connsj.Open();
            // Both connections open the same file. The outer reader dr1 stays open on Connsj2
            // while the lookups and updates run on Connsj.
            OleDbConnection Connsj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=sj" + get_hakgi() + ".mdb");
            Connsj2.Open();

            string sqlstr1 = "Select sgs, sdan, ssub, sp_t From " + ssub;
            OleDbCommand comm_select1 = new OleDbCommand(sqlstr1, Connsj2);
            OleDbDataReader dr1 = comm_select1.ExecuteReader();
            while (dr1.Read())
            {
                string jujaeset = dr1[3].ToString();
                if (jujaeset != "")
                {
                    string sgs123 = dr1[0].ToString();
                    if (sgs123 != "")
                    {
                        string sqlstr2 = "Select sp_t, sno2 From " + ssub + " where sgs = '" + sgs123.Replace("'", "''") + "'";
                        OleDbCommand comm_select2 = new OleDbCommand(sqlstr2, Connsj);
                        OleDbDataReader dr2 = comm_select2.ExecuteReader();
                        while (dr2.Read())
                        {
                            string sum_jj1 = get_jujaehap(dr2[0].ToString(), jujaeset);
                            string sqlstr3 = "update " + ssub + " set sp_t = '" + sum_jj1.Replace("'", "''") + "' where sno2 = " + dr2[1].ToString();
                            OleDbCommand comm_down = new OleDbCommand(sqlstr3, Connsj);
                            comm_down.ExecuteNonQuery();
                            // Only the first matching row is updated. Because the lookup reads the
                            // same table being scanned, that first match can be the row itself, in
                            // which case get_jujaehap's de-duplication leaves it unchanged.
                            break;
                        }
                        dr2.Close();
                    }
                    else
                    {
                        // When sgs is empty, the match uses the exact sdan and ssub text.
                        string sqlstr2 = "Select sp_t, sno2 From " + ssub + " where sdan = '" + dr1[1].ToString().Replace("'", "''") + "' and ssub = '" + dr1[2].ToString().Replace("'", "''") + "'";
                        OleDbCommand comm_select2 = new OleDbCommand(sqlstr2, Connsj);
                        OleDbDataReader dr2 = comm_select2.ExecuteReader();
                        while (dr2.Read())
                        {
                            string sum_jj1 = get_jujaehap(dr2[0].ToString(), jujaeset);
                            string sqlstr3 = "update " + ssub + " set sp_t = '" + sum_jj1.Replace("'", "''") + "' where sno2 = " + dr2[1].ToString();
                            OleDbCommand comm_down = new OleDbCommand(sqlstr3, Connsj);
                            comm_down.ExecuteNonQuery();
                            break;
                        }
                        dr2.Close();
                    }
                }
            }
            dr1.Close();
            Connsj.Close();
            Connsj2.Close();
        }

        //두개의 주제열에서 한개의 배열로 합쳐준다.
        private string get_jujaehap(string a1, string a2)
        {
            // Splits a1 on commas, trims each item, and keeps each non-empty item once, in
            // first-seen order. a2 is then appended as a single item unless it is empty or already
            // present. It is not split, so "y, z" is compared as one item.
            List<string> a1a = new List<string>();
            foreach (string k in a1.Split(new char[] { ',' }))
            {
                string k1 = k.Trim();
                if (k1 != "" && !a1a.Contains(k1))
                {
                    a1a.Add(k1);
                }
            }
            if (a2 != "" && !a1a.Contains(a2))
            {
                a1a.Add(a2);
            }

            string sum1 = "";
            foreach(string h in a1a)
            {
                sum1 = sum1 + h + ", ";
            }
            // An empty char array makes TrimEnd trim whitespace. Example: a1 = "x, y", a2 = "z"
            // builds "x, y, z, ", which trims to "x, y, z". When both inputs are empty the result
            // is "".
            return sum1.TrimEnd(new char[] { }).TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// Opens the pop_jujae_editform editor for the current term and subject. The grid is
        /// reloaded only when Ee_changed_apply is true.
        /// </summary>
        private void button_jujae_Click(object sender, EventArgs e)
        {
            pop_jujae_editform f1 = new pop_jujae_editform();
            f1.Ee_hakgi = get_hakgi();
            f1.Ee_subj = comboBox1.Text;
            f1.Ee_jundam = isjundam;
            f1.ShowDialog();

            // Ee_changed_apply is read before Dispose so the result is captured while the form
            // still exists.
            bool changed = f1.Ee_changed_apply;
            f1.Dispose();

            if(changed)
            {
                Cursor.Current = Cursors.WaitCursor;
                re_select_cells(true);
                backup_temp();
                load_data();
                data_changed = true;
                data_changed_timesave = true;
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
