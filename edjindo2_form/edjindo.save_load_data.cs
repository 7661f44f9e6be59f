/*
 * Writes the form's lesson grid back to an Access table named after the selected subject, and
 * reloads that grid from the same table plus event rows, through the Jet OLE DB provider. Loading
 * starts in load_hakgi_sub, which picks the semester, the database file and the subject. It then
 * runs load_data and load_subj_other, which rebuild the grid columns for the chosen layout, and
 * load_data_another, which fills, sorts and post-processes the rows. save_db goes the other way:
 * it empties the subject table and reinserts the lesson rows, and it writes event rows back to
 * their own source table. Both directions share selected_subj, isjundam, jundam_chang and
 * pre_tongset, and both rely on the grid's column index order matching the value order of Rows.Add
 * and of the INSERT statements.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using System.Data.OleDb;

namespace dravalio.schoolmaster.edjindo2_form
{
    public sealed partial class edjindo : Form
    {
        #region 최후저장

        /// <summary>
        /// Saves in one of three shapes. The 통 layout also inserts ayoung from Column10. The
        /// jundam_chang layout stores Column_sp3 as ayoung and completes an empty Column3 through
        /// fix_jcyy. The plain layout stores Column_sp3 as sp3. Nothing is written unless both
        /// stokk and stok are true. The caller passes Conn open and keeps it; only the sm_md.mdb
        /// connection opened here is closed here.
        /// </summary>
        private void save_db(OleDbConnection Conn)
        {
            if (stokk == false) { return; }
            if (stok == false) { return; }
            Cursor.Current = Cursors.WaitCursor;
            DataGridView PP = dataGridView1;
            // Commits a cell still being edited, so its value is part of the FormattedValue reads
            // below.
            PP.EndEdit();
            string sgno_gy = "";
            OleDbConnection Conn_jd = null;
            if (isjundam == true)
            {
                // In the per-class mode the event counts live in sm_md.mdb, keyed by the combo
                // text after the subject: for "국어-5-1", sgno_gy becomes "5-1". Text with fewer
                // than two dashes throws here, before anything is deleted.
                Conn_jd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
                Conn_jd.Open();
                string[] junggo = comboBox1.Text.Split('-');
                sgno_gy = junggo[1] + "-" + junggo[2];
            }

            // Empties the whole subject table and rebuilds it from the grid, so no other row
            // survives the save. The delete and each insert are separate statements, so a failure
            // midway leaves only the rows inserted up to that point.
            OleDbCommand cmd0 = new OleDbCommand("delete from " + selected_subj, Conn);
            cmd0.ExecuteNonQuery();
            // Uses the same test that load_subj_other uses to choose the column set with Column10,
            // so save and load agree on which grid columns exist.
            if (selected_subj == "통" || (isjundam == true && selected_subj[0].ToString() == "통"))
            {
                // r is the new sno and advances only for inserted rows. Lesson, event, lesson
                // therefore become sno 1 and 2, with no gap where the event row sat.
                int r = 1;
                for (int i = 0; i < PP.Rows.Count; i++)
                {
                    // Rows for which is_hjg returns "1" are handled as event rows and never go
                    // into the subject table.
                    if (is_hjg(i) != "1")
                    {
                        // sp_i is spliced into the SQL without quotes, so an empty cell must
                        // become the literal null; a non-empty value goes in as written.
                        string f_spi = PP[xcolumn_spi, i].FormattedValue.ToString();
                        if (f_spi == "")
                        {
                            f_spi = "null";
                        }
                        // Values follow the order of the INSERT column list, with each quote
                        // doubled. sgno passes through sgno_conv so that placeholder numbers are
                        // stored empty.
                        OleDbCommand cmd = new OleDbCommand("insert into " + selected_subj + " " +
                                     "(sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, sgno, sp_i, ayoung, scs, sct, sp1, sp2, h) " +
                                     "values(" + r.ToString() + ", " +
                                     "'" + PP["Column1", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column2", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column3", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column4", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column7", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column9", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column55", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column_sp3", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + sgno_conv(PP["Column_sgno", i].FormattedValue.ToString()).Replace("'", "''") + "'," + f_spi + ", " +
                                     "'" + PP["Column10", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column5", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column6", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column_sp1", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column_sp2", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                     "'" + PP["Column_h", i].FormattedValue.ToString().Replace("'", "''") + "')", Conn);
                        cmd.ExecuteNonQuery();
                        r += 1;
                    }
                    else
                    {
                        if (isjundam == true)
                        {
                            // Rebuilds the sp2 field that load_data_another splits on レ. Column5
                            // "3" and Column6 "10" give "3レ10"; two empty cells give just "レ".
                            string exx = PP["Column5", i].FormattedValue.ToString() + "レ" + PP["Column6", i].FormattedValue.ToString();
                            // Matches both the hangsasubj_j sno kept in Column_sno2 and the class
                            // key sgno_gy, and runs on the sm_md.mdb connection, not on Conn.
                            OleDbCommand cmdx = new OleDbCommand("update hangsasubj_j set sp2 =" + "'" + exx.Replace("'", "''") + "'" + " " +
                                               "where sno = " + PP["Column_sno2", i].FormattedValue.ToString() + " and sp1 = '" + sgno_gy.Replace("'", "''") + "'", Conn_jd);
                            cmdx.ExecuteNonQuery();
                        }
                        else
                        {
                            // In the class-teacher mode, event rows keep only their two count
                            // columns. Those are written back to 행, matched by its sno.
                            OleDbCommand cmdx = new OleDbCommand("update 행 set scs =" + "'" + PP["Column5", i].FormattedValue.ToString().Replace("'", "''") + "', sct = " +
                                        "'" + PP["Column6", i].FormattedValue.ToString().Replace("'", "''") + "'" +
                                        " where sno = ?", Conn);
                            // Column_sno2 holds the 행 sno that load_data_another put there;
                            // int.Parse turns it into the integer parameter.
                            cmdx.Parameters.AddWithValue("@sno", int.Parse(PP["Column_sno2", i].FormattedValue.ToString()));
                            cmdx.ExecuteNonQuery();
                            // Records that 행 was updated during this save. Only the branches that
                            // write to 행 set it.
                            save_hangsa_chasi = true;
                        }
                    }
                }
            }
            else
            {
                // load_subj_other sets jundam_chang only when isjundam is true, so this branch
                // uses Conn_jd without testing isjundam again.
                if (jundam_chang == true)
                {
                    int r = 1;
                    for (int i = 0; i < PP.Rows.Count; i++)
                    {
                        if (is_hjg(i) != "1")
                        {
                            string f_spi = PP[xcolumn_spi, i].FormattedValue.ToString();
                            if (f_spi == "")
                            {
                                f_spi = "null";
                            }
                            // Differs from the plain branch in two values. Column_sp3, headed 활동
                            // in this mode, is stored as ayoung instead of sp3, and an empty
                            // Column3 (영역) is completed by fix_jcyy.
                            OleDbCommand cmd = new OleDbCommand("insert into " + selected_subj + " " +
                                         "(sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, ayoung, sgno, sp_i, scs, sct, sp1, sp2, h) " +
                                         "values(" + r.ToString() + ", " +
                                         "'" + PP["Column1", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column2", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + fix_jcyy(PP["Column3", i].FormattedValue.ToString().Replace("'", "''"), selected_subj) + "', " +
                                         "'" + PP["Column4", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column7", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column9", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column55", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column_sp3", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + sgno_conv(PP["Column_sgno", i].FormattedValue.ToString()).Replace("'", "''") + "'," + f_spi + ", " +
                                         "'" + PP["Column5", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column6", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column_sp1", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column_sp2", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column_h", i].FormattedValue.ToString().Replace("'", "''") + "')", Conn);
                            cmd.ExecuteNonQuery();
                            r += 1;
                        }
                        else
                        {
                            // Event rows in 창 mode always go back to hangsasubj_j sp2 as the two
                            // counts joined by レ.
                            string exx = PP["Column5", i].FormattedValue.ToString() + "レ" + PP["Column6", i].FormattedValue.ToString();
                            OleDbCommand cmdx = new OleDbCommand("update hangsasubj_j set sp2 =" + "'" + exx.Replace("'", "''") + "'" + " " +
                                               "where sno = " + PP["Column_sno2", i].FormattedValue.ToString() + " and sp1 = '" + sgno_gy.Replace("'", "''") + "'", Conn_jd);
                            cmdx.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    // Plain layout: the same as the 통 branch, but without the Column10 value.
                    int r = 1;
                    for (int i = 0; i < PP.Rows.Count; i++)
                    {
                        if (is_hjg(i) != "1")
                        {
                            string f_spi = PP[xcolumn_spi, i].FormattedValue.ToString();
                            if (f_spi == "")
                            {
                                f_spi = "null";
                            }
                            OleDbCommand cmd = new OleDbCommand("insert into " + selected_subj + " " +
                                         "(sno, sdan, ssub, sgs, sgt, sjun, stjun, sp_t, sp3, sgno, sp_i, scs, sct, sp1, sp2, h) " +
                                         "values(" + r.ToString() + ", " +
                                         "'" + PP["Column1", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column2", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column3", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column4", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column7", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column9", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column55", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column_sp3", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + sgno_conv(PP["Column_sgno", i].FormattedValue.ToString()).Replace("'", "''") + "'," + f_spi + ", " +
                                         "'" + PP["Column5", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column6", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column_sp1", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column_sp2", i].FormattedValue.ToString().Replace("'", "''") + "', " +
                                         "'" + PP["Column_h", i].FormattedValue.ToString().Replace("'", "''") + "')", Conn);
                            cmd.ExecuteNonQuery();
                            r += 1;
                        }
                        else
                        {
                            if (isjundam == true)
                            {
                                string exx = PP["Column5", i].FormattedValue.ToString() + "レ" + PP["Column6", i].FormattedValue.ToString();
                                OleDbCommand cmdx = new OleDbCommand("update hangsasubj_j set sp2 =" + "'" + exx.Replace("'", "''") + "'" + " " +
                                                   "where sno = " + PP["Column_sno2", i].FormattedValue.ToString() + " and sp1 = '" + sgno_gy.Replace("'", "''") + "'", Conn_jd);
                                cmdx.ExecuteNonQuery();
                            }
                            else
                            {
                                OleDbCommand cmdx = new OleDbCommand("update 행 set scs =" + "'" + PP["Column5", i].FormattedValue.ToString().Replace("'", "''") + "', sct = " +
                                            "'" + PP["Column6", i].FormattedValue.ToString().Replace("'", "''") + "'" +
                                            " where sno = ?", Conn);
                                cmdx.Parameters.AddWithValue("@sno", int.Parse(PP["Column_sno2", i].FormattedValue.ToString()));
                                cmdx.ExecuteNonQuery();
                                save_hangsa_chasi = true;
                            }
                        }
                    }
                }
            }
            // Only the per-class mode opened Conn_jd, so it is closed only then.
            if (isjundam == true)
            {
                Conn_jd.Close();
            }
            // The grid now matches the table, so now_changed is cleared; jucha_changed is set true
            // after every completed save.
            now_changed = false;
            jucha_changed = true;
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Turns a grid sgno back into the stored value: the grid holds it as stored (year_table's anow,
        /// "0121" in week 1), only the placeholders of lessons without a date (5001, ...) are stored empty.
        /// </summary>
        private string sgno_conv(string nn)
        {
            // Empty stays empty. Any value whose first character is 5 counts as a placeholder:
            // "5001" gives "", while "0121" passes through unchanged.
            if (nn == "")
            {
                return "";
            }
            string a = nn[0].ToString();
            if (a == "5")
            {
                return "";
            }
            else
            {
                return nn;
            }
        }
        /// <summary>
        /// Keeps a non-empty value as it is. Otherwise the second character of the table name
        /// decides: for "5국_1", built by get_jundam_st, it is 국, which goes through
        /// fix_cyungyukfull, while "0창_0" yields 창 and stays empty. A name shorter than two
        /// characters throws inside the try and also returns empty.
        /// </summary>
        private string fix_jcyy(string yy, string ss)
        {
            if (yy != "")
            {
                return yy;
            }
            try
            {
                string b = ss[1].ToString();
                if (b == "창")
                {
                    return "";
                }
                else
                {
                    return fix_cyungyukfull(b);
                }
            }
            catch
            {
                return "";
            }
        }
        #endregion
        #region 로드&&표시

        /// <summary>
        /// Restores the semester and subject choice saved in the ini files, and sets selected_subj,
        /// ayear and ConStr1, which the load methods read.
        /// </summary>
        private void load_hakgi_sub()
        {
            #region 학기

            // Any value other than "1" selects semester 2 and switches ConStr1 to sj2.mdb;
            // semester 1 leaves ConStr1 as it was.
            if (IniControl.getIni(".\\usd.ini", "login", "hakgi") == "1")
            {
                radioButton_hak1.Checked = true;
                selected_hakgi = "1";
            }
            else
            {
                radioButton_hak2.Checked = true;
                selected_hakgi = "2";
                radioButton_hak2.ForeColor = Color.Crimson;
                radioButton_hak2.Font = new Font(this.Font, FontStyle.Bold);
                radioButton_hak1.ForeColor = Color.Black;
                radioButton_hak1.Font = new Font(this.Font, FontStyle.Regular);
                ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            #endregion
            int hj_index = 0;
            // TryParse leaves 0 for a missing or non-numeric entry, so the first combo item is the
            // fallback.
            int.TryParse(IniControl.getIni(".\\sj.ini", "subjindo", "subjindex"), out hj_index);
            if (isjundam == true)
            {
                try
                {
                    // An index beyond either ar_jlist or the combo items falls back to 0, which
                    // keeps both lists in range.
                    if (hj_index >= ar_jlist.Count || hj_index >= comboBox1.Items.Count)
                    {
                        hj_index = 0;
                    }
                    comboBox1.SelectedIndex = hj_index;
                    // ayear is the fourth character of the combo text: "5" for "국어-5-1".
                    ayear = comboBox1.Text[3].ToString();
                    selected_subj = get_jundam_st(comboBox1.Text);
                }
                catch
                {
                    // Any failure above ends the form. That includes an empty combo and text
                    // without three dash parts. The loading window closes, a message asks for the
                    // base timetable, and when ismain is true ssmain.dll starts as a separate
                    // process.
                    loadform.Close();
                    MessageBox.Show("기초시간표가 설정되지 않았습니다. 먼저 기초시간표를 설정하세요.");
                    this.Close();
                    if (ismain == true)
                    {
                        System.Diagnostics.Process autoexec = new System.Diagnostics.Process();
                        autoexec.StartInfo.FileName = "ssmain.dll";
                        autoexec.StartInfo.UseShellExecute = false;
                        autoexec.Start();
                    }
                }
            }
            else
            {
                try
                {
                    // In the class-teacher mode the subject code is the first character of the
                    // item text. When the saved index is out of range the first item is selected,
                    // and this method leaves selected_subj unassigned in that case.
                    if (comboBox1.Items.Count > hj_index)
                    {
                        comboBox1.SelectedIndex = hj_index;
                        selected_subj = comboBox1.Text[0].ToString();
                    }
                    else
                    {
                        comboBox1.SelectedIndex = 0;
                    }
                }
                catch
                {
                    comboBox1.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// Builds the per-class table name from combo text of three dash-separated parts: "국어-5-1"
        /// gives "5" + "국" + "_" + "1" = "5국_1". "창체" maps straight to "0창_0". Other text with
        /// fewer than three parts, or with an empty first part, throws, and load_hakgi_sub catches
        /// that.
        /// </summary>
        private string get_jundam_st(string aa)
        {
            if (aa == "창체")
            {
                return "0창_0";
            }
            string[] st = aa.Split('-');
            return st[1] + st[0][0].ToString() + "_" + st[2];
        }
        /// <summary>
        /// Returns the text before the first dash ("국어" for "국어-5-1"), or the whole text when there
        /// is no dash.
        /// </summary>
        private string get_jundam_subj2()
        {
            string[] st = comboBox1.Text.Split('-');
            return st[0];
        }
        /// <summary>
        /// Takes the semester and the subject code from the caller instead of the ini files; the
        /// semester handling matches the parameterless version.
        /// </summary>
        private void load_hakgi_sub(string aaa, string bbb)
        {
            if (aaa == "1")
            {
                radioButton_hak1.Checked = true;
                selected_hakgi = "1";
            }
            else
            {
                radioButton_hak2.Checked = true;
                selected_hakgi = "2";
                radioButton_hak2.ForeColor = Color.Crimson;
                radioButton_hak2.Font = new Font(this.Font, FontStyle.Bold);
                radioButton_hak1.ForeColor = Color.Black;
                radioButton_hak1.Font = new Font(this.Font, FontStyle.Regular);
                ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
            }
            // selected_subj takes bbb even when no case matches it. The combo text then falls back
            // to 국어 while selected_subj keeps the unknown code.
            switch (selected_subj = bbb)
            {
                case "국":
                    comboBox1.Text = "국어";
                    break;
                case "도":
                    comboBox1.Text = "도덕";
                    break;
                case "사":
                    comboBox1.Text = "사회";
                    break;
                case "수":
                    comboBox1.Text = "수학";
                    break;
                case "과":
                    comboBox1.Text = "과학";
                    break;
                case "실":
                    comboBox1.Text = "실과";
                    break;
                case "체":
                    comboBox1.Text = "체육";
                    break;
                case "음":
                    comboBox1.Text = "음악";
                    break;
                case "미":
                    comboBox1.Text = "미술";
                    break;
                case "영":
                    comboBox1.Text = "영어";
                    break;
                case "통":
                    comboBox1.Text = "통합";
                    break;
                case "즐":
                    comboBox1.Text = "즐거운생활";
                    break;
                case "슬":
                    comboBox1.Text = "슬기로운생활";
                    break;
                case "바":
                    comboBox1.Text = "바른생활";
                    break;
                case "창":
                    comboBox1.Text = "창의적체험활동";
                    break;
                default:
                    comboBox1.Text = "국어";
                    break;
            }
        }
        /// <summary>
        /// isnotloading is false only while load_subj_other runs. now_changed is cleared once the
        /// grid has been filled from the database.
        /// </summary>
        private void load_data()
        {
            isnotloading = false;
            load_subj_other();
            isnotloading = true;
            now_changed = false;
        }
        /// <summary>
        /// Same as load_data(), but reads through the caller's open connection instead of opening
        /// one from ConStr1.
        /// </summary>
        private void load_data(OleDbConnection Conn)
        {
            isnotloading = false;
            load_subj_other(Conn);
            isnotloading = true;
            now_changed = false;
        }

        /// <summary>
        /// A null connection makes load_subj_other fall through to load_data_another(), which opens
        /// and closes its own connection.
        /// </summary>
        private void load_subj_other()
        {
            load_subj_other(null);
        }

        /// <summary>
        /// Brings the grid columns into line with the subject, relabels them for 창 mode, fills the
        /// rows, and finally calls load_month_day.
        /// </summary>
        private void load_subj_other(OleDbConnection Conn)
        {
            // The column set is reconsidered only when stok is false or ayear is "1" or "2";
            // otherwise the existing columns stay.
            if (stok == false || ayear == "1" || ayear == "2")
            {
                bool setchanged = false;
                // pre_tongset records which column set the grid holds, so the columns are cleared
                // and re-added only when the layout switches between 통 and the rest.
                if ((selected_subj == "통" || (isjundam == true && selected_subj[0].ToString() == "통")))
                {
                    if (pre_tongset == false)
                    {
                        pre_tongset = true;
                        setchanged = true;
                        dataGridView1.Columns.Clear();
                        // This is the column index order that Rows.Add in load_data_another fills,
                        // with Column10 at index 1 for the 영역 value. Reordering it shifts loaded
                        // values into the wrong columns and changes what save_db reads.
                        dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                            Column8,
                            Column10,
                            Column1,
                            Column2,
                            Column5,
                            Column6,
                            Column3,
                            Column4,
                            Column7,
                            Column9,
                            Column55,
                            Column_sp3,
                            Column_sgno,
                            Column_sp1,
                            Column_sp2,
                            Column_spi,
                            Column_h,
                            Column_sno2});
                        // DisplayIndex repeats the collection order, so the visible order equals
                        // the index order.
                        dataGridView1.Columns[xcolumn_ano].DisplayIndex = 0;
                        dataGridView1.Columns["Column10"].DisplayIndex = 1;
                        dataGridView1.Columns["Column1"].DisplayIndex = 2;
                        dataGridView1.Columns["Column2"].DisplayIndex = 3;

                        dataGridView1.Columns["Column5"].DisplayIndex = 4;
                        dataGridView1.Columns["Column6"].DisplayIndex = 5;
                        dataGridView1.Columns["Column3"].DisplayIndex = 6;
                        dataGridView1.Columns["Column4"].DisplayIndex = 7;
                        dataGridView1.Columns["Column7"].DisplayIndex = 8;
                        dataGridView1.Columns["Column9"].DisplayIndex = 9;

                        dataGridView1.Columns["Column55"].DisplayIndex = 10;
                        dataGridView1.Columns["Column_sp3"].DisplayIndex = 11;
                        dataGridView1.Columns["Column_sgno"].DisplayIndex = 12;
                        dataGridView1.Columns["Column_sp1"].DisplayIndex = 13;
                        dataGridView1.Columns["Column_sp2"].DisplayIndex = 14;
                        dataGridView1.Columns["Column_spi"].DisplayIndex = 15;
                        dataGridView1.Columns["Column_h"].DisplayIndex = 16;
                        dataGridView1.Columns["Column_sno2"].DisplayIndex = 17;
                    }
                }
                else
                {
                    if (pre_tongset == true)
                    {
                        pre_tongset = false;
                        setchanged = true;
                        dataGridView1.Columns.Clear();
                        // The same set without Column10. Rows.Add for non-통 subjects relies on
                        // this order; for example, the eleventh value lands in Column_sp3.
                        dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                            Column8,
                            Column1,
                            Column2,
                            Column5,
                            Column6,
                            Column3,
                            Column4,
                            Column7,
                            Column9,
                            Column55,
                            Column_sp3,
                            Column_sgno,
                            Column_sp1,
                            Column_sp2,
                            Column_spi,
                            Column_h,
                            Column_sno2});
                        dataGridView1.Columns[xcolumn_ano].DisplayIndex = 0;
                        dataGridView1.Columns["Column1"].DisplayIndex = 1;
                        dataGridView1.Columns["Column2"].DisplayIndex = 2;

                        dataGridView1.Columns["Column5"].DisplayIndex = 3;
                        dataGridView1.Columns["Column6"].DisplayIndex = 4;
                        dataGridView1.Columns["Column3"].DisplayIndex = 5;
                        dataGridView1.Columns["Column4"].DisplayIndex = 6;
                        dataGridView1.Columns["Column7"].DisplayIndex = 7;
                        dataGridView1.Columns["Column9"].DisplayIndex = 8;

                        dataGridView1.Columns["Column55"].DisplayIndex = 9;
                        dataGridView1.Columns["Column_sp3"].DisplayIndex = 10;
                        dataGridView1.Columns["Column_sgno"].DisplayIndex = 11;
                        dataGridView1.Columns["Column_sp1"].DisplayIndex = 12;
                        dataGridView1.Columns["Column_sp2"].DisplayIndex = 13;
                        dataGridView1.Columns["Column_spi"].DisplayIndex = 14;
                        dataGridView1.Columns["Column_h"].DisplayIndex = 15;
                        dataGridView1.Columns["Column_sno2"].DisplayIndex = 16;
                    }
                }
                // Reapplies the column settings whenever the column set was rebuilt.
                if (setchanged == true)
                {
                    DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
                    Column8.DataPropertyName = "sno";
                    Column8.HeaderText = "순";
                    Column8.Name = "Column8";
                    Column8.ReadOnly = true;
                    Column8.Resizable = DataGridViewTriState.False;
                    Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Column8.Width = 30;
                    // 
                    // Column10
                    // 
                    Column10.DataPropertyName = "ayoung";
                    Column10.HeaderText = "영역";
                    // 바, 슬 and 즐 are the same subj codes that the 통 event query selects from 행.
                    Column10.Items.AddRange(new object[] {
                    "바",
                    "슬",
                    "즐"});
                    Column10.Name = "Column10";
                    Column10.Width = 46;
                    // 
                    // Column1
                    // 
                    Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Column1.DataPropertyName = "sdan";
                    Column1.FillWeight = 70F;
                    Column1.HeaderText = "단원";
                    Column1.MaxInputLength = 50;
                    Column1.MinimumWidth = 80;
                    Column1.Name = "Column1";
                    Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // 
                    // Column2
                    // 
                    Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Column2.DataPropertyName = "ssub";
                    dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
                    Column2.DefaultCellStyle = dataGridViewCellStyle3;
                    Column2.FillWeight = 150F;
                    Column2.HeaderText = "학습 내용";
                    Column2.MaxInputLength = 200;
                    Column2.MinimumWidth = 150;
                    Column2.Name = "Column2";
                    Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // 
                    // Column5
                    // 
                    Column5.HeaderText = "해당";
                    Column5.MaxInputLength = 5;
                    Column5.MinimumWidth = 20;
                    Column5.Name = "Column5";
                    Column5.Resizable = DataGridViewTriState.True;
                    Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Column5.Width = 20;
                    // 
                    // Column6
                    // 
                    Column6.HeaderText = "전체";
                    Column6.MaxInputLength = 5;
                    Column6.MinimumWidth = 20;
                    Column6.Name = "Column6";
                    Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Column6.Width = 20;
                    // 
                    // Column3
                    // 
                    Column3.DataPropertyName = "sgs";
                    Column3.HeaderText = "쪽수";
                    Column3.MaxInputLength = 30;
                    Column3.MinimumWidth = 65;
                    Column3.Name = "Column3";
                    Column3.Resizable = DataGridViewTriState.True;
                    Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Column3.Width = 65;
                    // 
                    // Column4
                    // 
                    Column4.DataPropertyName = "sgt";
                    Column4.HeaderText = "보조쪽";
                    Column4.MaxInputLength = 30;
                    Column4.MinimumWidth = 65;
                    Column4.Name = "Column4";
                    Column4.Resizable = DataGridViewTriState.True;
                    Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Column4.Width = 65;
                    // 
                    // Column7
                    // 
                    Column7.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Column7.DataPropertyName = "sjun";
                    Column7.FillWeight = 40F;
                    Column7.HeaderText = "준비물";
                    Column7.MaxInputLength = 1500;
                    Column7.MinimumWidth = 40;
                    Column7.Name = "Column7";
                    Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // 
                    // Column9
                    // 
                    Column9.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Column9.DataPropertyName = "stjun";
                    Column9.FillWeight = 40F;
                    Column9.HeaderText = "비고";
                    Column9.MaxInputLength = 200;
                    Column9.MinimumWidth = 40;
                    Column9.Name = "Column9";
                    Column9.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // 
                    // Column55
                    // 
                    Column55.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Column55.DataPropertyName = "sp_t";
                    Column55.FillWeight = 40F;
                    Column55.HeaderText = "주제어";
                    Column55.MaxInputLength = 100;
                    Column55.MinimumWidth = 40;
                    Column55.Name = "Column55";
                    Column55.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // 
                    // Column_sp3
                    // 
                    Column_sp3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    Column_sp3.FillWeight = 40F;
                    Column_sp3.HeaderText = "성취기준";
                    Column_sp3.MaxInputLength = 2500;
                    Column_sp3.MinimumWidth = 40;
                    Column_sp3.Name = "Column_sp3";
                    Column_sp3.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // 
                    // Column_sgno
                    // 
                    Column_sgno.HeaderText = "sgno";
                    Column_sgno.MaxInputLength = 4;
                    Column_sgno.Name = "Column_sgno";
                    Column_sgno.Visible = false;
                    // 
                    // Column_sp1
                    // 
                    Column_sp1.HeaderText = "sp1";
                    Column_sp1.MaxInputLength = 10;
                    Column_sp1.Name = "Column_sp1";
                    Column_sp1.Visible = false;
                    // 
                    // Column_sp2
                    // 
                    Column_sp2.HeaderText = "sp2";
                    Column_sp2.MaxInputLength = 100;
                    Column_sp2.Name = "Column_sp2";
                    Column_sp2.Visible = false;
                    // 
                    // Column_spi
                    // 
                    Column_spi.DataPropertyName = "sp_i";
                    Column_spi.HeaderText = "spi";
                    Column_spi.Name = "Column_spi";
                    Column_spi.Visible = false;
                    // 
                    // Column_h
                    // 
                    Column_h.HeaderText = "핵심";
                    Column_h.MaxInputLength = 100;
                    Column_h.Name = "Column_h";
                    Column_h.SortMode = DataGridViewColumnSortMode.NotSortable;
                    Column_h.Visible = false;
                    // 
                    // Column_sno2
                    // 
                    Column_sno2.HeaderText = "sno2";
                    Column_sno2.Name = "Column_sno2";
                    Column_sno2.Visible = false;
                }
            }
            // jundam_chang is reset on every load. It becomes true only for per-class table names
            // longer than three characters whose second character is 창 or passes is_chang_y:
            // "0창_0" qualifies through 창.
            jundam_chang = false;
            if (isjundam == true && selected_subj.Length > 3)
            {
                string jj = selected_subj[1].ToString();
                if (jj == "창" || is_chang_y(jj) == true)
                {
                    // In that mode the same columns carry other data: Column_sp3 shows 활동 (saved
                    // as ayoung), Column3 영역 and Column4 쪽수.
                    Column_sp3.HeaderText = "활동";
                    Column3.HeaderText = "영역";
                    Column4.HeaderText = "쪽수";
                    jundam_chang = true;
                }
                else
                {
                    Column_sp3.HeaderText = "성취기준";
                    Column3.HeaderText = "쪽수";
                    Column4.HeaderText = "보조쪽";
                }
            }
            // Reuses the caller's connection when one is given. load_month_day runs after the rows
            // are in place.
            if (Conn == null)
            { load_data_another(); }
            else
            { load_data_another(Conn); }
            load_month_day();
        }
        /// <summary>
        /// Opens a connection from ConStr1, so the semester chosen in load_hakgi_sub decides the
        /// file, and closes it after loading.
        /// </summary>
        private void load_data_another()
        {
            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();
            load_data_another(Conn);
            Conn.Close();
        }
        /// <summary>
        /// Refills the grid in stages. Lesson rows come from the subject table. Event rows come
        /// from 행, or per class from hangsasubj_j in sm_md.mdb. One sort by Column_sgno then merges
        /// both kinds by schedule number.
        /// </summary>
        private void load_data_another(OleDbConnection Conn)
        {
            if (stokk == false) { return; }
            dataGridView1.Rows.Clear();
            ee_sungchilist.Clear();
            // sgno_h starts at 5000 and is passed by ref to every conv_4_sgno call, so it can
            // advance across lesson and event rows alike.
            int sgno_h = 5000;
            if (isjundam == true)
            {
                // load_month_day_sgno_jd runs before any row is read.
                load_month_day_sgno_jd();
            }
            OleDbCommand cmd;
            OleDbDataReader rd;
            string sqlstr;
            if (selected_subj == "통")
            {
                //Column8 -0           
                //Column10 -1     ay
                //Column1 -2  sdan
                //Column2 -3  ssub
                //Column5 -4  scs
                //Column6 -5  sct
                //Column3 -6  sgs
                //Column4 -7  sgt
                //Column7 -8  sjun
                //Column9 -9  stjun
                //Column55 -10     sp_t
                //Column_sp3 -11    sp3
                //Column_sgno -12
                //Column_sp1 -13
                //Column_sp2 -14
                //Column_spi -15
                //Column_h -16
                //Column_sno2 -17 
                sqlstr = "Select ayoung, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp_i, sp3, sgno, sp1, sp2, h, sno2 From " + selected_subj + " order by sno ";
                cmd = new OleDbCommand(sqlstr, Conn);
                rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // Lesson rows get "1" in Column8, while event rows get "". Values follow the
                    // column index order, so sp3 (rd[11]) goes to Column_sp3 at index 11 and sp_i
                    // (rd[10]) to Column_spi at index 15.
                    dataGridView1.Rows.Add("1", rd[0].ToString(), rd[1].ToString(), rd[2].ToString(),
                        rd[3].ToString(), rd[4].ToString(), rd[5].ToString(), rd[6].ToString(), rd[7].ToString(),
                        rd[8].ToString(), rd[9].ToString(), rd[11].ToString(),
                        conv_4_sgno(rd[12].ToString(), ref sgno_h),
                        rd[13].ToString(), rd[14].ToString(), rd[10].ToString(), rd[15].ToString(), rd[16].ToString());
                }
                rd.Close();
            }
            else
            {
                sqlstr = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp_i, sp3, sgno, sp1, sp2, h, sno2 From " + selected_subj + " order by sno ";
                if (jundam_chang == true)
                {
                    // In 창 mode ayoung is read in the place of sp3 and lands in Column_sp3,
                    // matching save_db, which stores Column_sp3 as ayoung in this mode.
                    sqlstr = "Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sp_t, sp_i, ayoung, sgno, sp1, sp2, h, sno2 From " + selected_subj + " order by sno ";
                }
                cmd = new OleDbCommand(sqlstr, Conn);
                rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    dataGridView1.Rows.Add("1", rd[0].ToString(), rd[1].ToString(), rd[2].ToString(),
                        rd[3].ToString(), rd[4].ToString(), rd[5].ToString(), rd[6].ToString(), rd[7].ToString(),
                        rd[8].ToString(), rd[10].ToString(),
                        conv_4_sgno(rd[11].ToString(), ref sgno_h),
                        rd[12].ToString(),
                        rd[13].ToString(), rd[9].ToString(), rd[14].ToString(), rd[15].ToString());
                    //Column_sp1,Column_sp2,Column_spi,Column_h,Column_sno2
                }
                rd.Close();
            }
            if (isjundam == false)
            {
                if (selected_subj == "통")
                {
                    // For 통 the events of 바, 슬 and 즐 are loaded, and each row's subj goes into
                    // Column10.
                    sqlstr = "Select sub, nae, sp_t, sgno, subj, sp3, sdan, scs, sct, stjun, sgs, sgt, sjun, allnae, sno From 행 where subj in ('바', '슬', '즐') order by sno ";
                    OleDbCommand cmd_s = new OleDbCommand(sqlstr, Conn);
                    rd = cmd_s.ExecuteReader();
                    while (rd.Read())
                    {
                        // An event without sdan shows its sub name instead, and an empty stjun
                        // shows "<행사>". Each event row carries "h" in Column_spi, the 행 sub in
                        // Column_h and the 행 sno in Column_sno2.
                        string ff_sdan = rd[6].ToString();
                        if (ff_sdan == "")
                        {
                            ff_sdan = rd[0].ToString();
                        }
                        string ff_sp1 = rd[13].ToString();
                        string ff_st2 = rd[9].ToString();
                        if (ff_st2 == "")
                        {
                            ff_st2 = "<행사>";
                        }
                        dataGridView1.Rows.Add("", rd[4].ToString(),
                            ff_sdan, rd[1].ToString(), rd[7].ToString(), rd[8].ToString(), rd[10].ToString(),
                            rd[11].ToString(), rd[12].ToString(), ff_st2, rd[2].ToString(), ff_sp1,
                            conv_4_sgno(rd[3].ToString(), ref sgno_h),
                            "", "", "h", rd[0].ToString(), rd[14].ToString());
                    }
                    rd.Close();
                }
                else
                {
                    // selected_subj is placed between quotes as the subj filter, so only events of
                    // that one subject are loaded.
                    sqlstr = "Select sub, nae, sp_t, sgno, sp3, sdan, scs, sct, stjun, sgs, sgt, sjun, allnae, sno From 행 where subj = '" + selected_subj + "' order by sno ";
                    cmd = new OleDbCommand(sqlstr, Conn);
                    rd = cmd.ExecuteReader();
                    while (rd.Read())
                    {
                        string ff_sdan = rd[5].ToString();
                        if (ff_sdan == "")
                        {
                            ff_sdan = rd[0].ToString();
                        }
                        string ff_sp1 = rd[12].ToString();
                        string ff_st2 = rd[8].ToString();
                        if (ff_st2 == "")
                        {
                            ff_st2 = "<행사>";
                        }
                        dataGridView1.Rows.Add("", ff_sdan, rd[1].ToString(), rd[6].ToString(), rd[7].ToString(), rd[9].ToString(), rd[10].ToString(), rd[11].ToString(), ff_st2, rd[2].ToString(), ff_sp1, conv_4_sgno(rd[3].ToString(), ref sgno_h), "", "", "h", rd[0].ToString(), rd[13].ToString());
                    }
                    rd.Close();
                }
            }
            else
            {
                // The per-class event source needs combo text with at least three dash parts, and
                // it is skipped for 창체.
                string[] junggo = comboBox1.Text.Split('-');
                if (junggo.Length >= 3)
                {
                    if (junggo[0] != "창체")
                    {
                        string sgno_gy = junggo[1] + "-" + junggo[2];
                        string ainame = junggo[0];
                        if (jundam_chang == true)
                        {
                            // In 창 mode the event subject name is the result of fix_donga for the
                            // combo subject, followed by "(창체)".
                            ainame = fix_donga(junggo[0]) + "(창체)";
                        }
                        OleDbConnection Conn_jd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
                        Conn_jd.Open();
                        // mdno_p splits the events by semester: semester 1 takes mdno below it and
                        // semester 2 the rest. int.Parse throws if get_st2_mdno_by_smmd returns
                        // something that is not a number.
                        int mdno_p = int.Parse(get_st2_mdno_by_smmd(Conn_jd));
                        int gji = 0;
                        // Sort keys for events: the gji-th event takes
                        // progressStudentNosSecond[gji] when that list is long enough, otherwise
                        // 9501, 9502 and so on. The key goes into Column_sgno and decides where
                        // the event sorts among the lessons.
                        int sgno_h2 = 9500;
                        if (radioButton_hak1.Checked == true)
                        {
                            sqlstr = "Select ahname, ahsubjcon, sp_t, sp3, ahmd, ahchasi, ayoung, sp2, sno, exx From hangsasubj_j Where mdno < "
                                     + mdno_p.ToString() + " and sp1 = '" + sgno_gy + "' and ahsubj = '" + ainame + "' order by mdno, ahchasi";
                        }
                        else
                        {
                            sqlstr = "Select ahname, ahsubjcon, sp_t, sp3, ahmd, ahchasi, ayoung, sp2, sno, exx From hangsasubj_j Where mdno >= "
                                     + mdno_p.ToString() + " and sp1 = '" + sgno_gy + "' and ahsubj = '" + ainame + "' order by mdno, ahchasi";
                        }
                        OleDbCommand cmd_s = new OleDbCommand(sqlstr, Conn_jd);
                        rd = cmd_s.ExecuteReader();
                        while (rd.Read())
                        {
                            string ff_st2 = "";
                            if (progressStudentNosSecond.Count > gji)
                            {
                                ff_st2 = progressStudentNosSecond[gji];
                            }
                            else
                            {
                                sgno_h2 += 1;
                                ff_st2 = sgno_h2.ToString();
                            }
                            string ff_sdan = rd[3].ToString(); //성취기준 있으면
                            if (ff_sdan == "")
                            {
                                ff_sdan = rd[0].ToString();
                            }
                            string ff_sp1 = "";
                            string ff_sp2 = "";
                            // sp2 holds the two counts joined by レ, in the form save_db writes:
                            // "3レ10" fills Column5 with "3" and Column6 with "10". Without a
                            // separator both stay empty.
                            string[] aex = rd[7].ToString().Split('レ');
                            if (aex.Length >= 2)
                            {
                                ff_sp1 = aex[0];
                                ff_sp2 = aex[1];
                            }
                            // Splits exx with get_exx. Part 0 fills Column9 (or "<행사>"), parts 1
                            // and 2 fill Column3 and Column4, and part 4 fills Column7. Part 3
                            // fills Column_sp3, except in 창 mode, where ayoung is shown there.
                            string[] exs = get_exx(rd[9].ToString());
                            string ff_st3 = exs[0];
                            if (ff_st3 == "")
                            {
                                ff_st3 = "<행사>";
                            }
                            string ff_sp3 = exs[3];
                            if (jundam_chang == true)
                            {
                                ff_sp3 = rd[6].ToString();
                            }
                            dataGridView1.Rows.Add("", ff_sdan, rd[1].ToString(), ff_sp1,
                                ff_sp2, exs[1], exs[2], exs[4], ff_st3, //exs[1]-toksu2 exs[2]-killword exs[4]-chasi
                                rd[2].ToString(), ff_sp3, ff_st2, "", "", "h", rd[0].ToString(), rd[8].ToString());
                            gji += 1;
                        }
                        rd.Close();
                        Conn_jd.Close();
                    }
                }
            }
            // Compares the cell strings. For digit strings of equal length, such as "0121", "5001"
            // and "9501", that matches numeric order. The helpers after this line see the rows in
            // their final order.
            dataGridView1.Sort(Column_sgno, ListSortDirection.Ascending);
            set_gridview_sno();
            dataGridView1.ClearSelection();
            set_jujae_color();
            set_sungcilist();
        }
        /// <summary>
        /// Always returns five strings. Split yields at least one part. The try fills parts 1 to 4
        /// in turn, and the first missing part stops it, leaving that entry and the later ones
        /// empty: "aレb" gives a, b, "", "", "".
        /// </summary>
        private string[] get_exx(string nn)
        {
            string ee_toksu = "";
            string ee_toksu2 = "";
            string ee_killword = "";
            string ee_curri = "";
            string ee_chasi = "";
            string[] exxs = nn.Split('レ');
            ee_toksu = exxs[0];
            try
            {
                ee_toksu2 = exxs[1];
                ee_killword = exxs[2];
                ee_curri = exxs[3];
                ee_chasi = exxs[4];
            }
            catch
            {
            }
            return new string[] { ee_toksu, ee_toksu2, ee_killword, ee_curri, ee_chasi };
        }
        #endregion
    }
}
