/*
 * Edits per-student results for item rows through two linked views: load_suh fills dataGridView1
 * with the item rows for the chosen subject and term from suh_s.mdb, and load_name_listview fills
 * listView1 with one entry per student for the selected row from the matching table in bname.mdb.
 * bunholist and namelist hold the student numbers and display names in the same order, and
 * listView1 items are built in that order too. bname_tt and bname_ex1 name the table and column
 * being edited, and nnchanged marks unsaved edits. save_nae writes listView1 back using those
 * fields, so every handler that changes the selection or leaves the form calls it before anything
 * reloads or clears them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.OleDb;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.input_sub_suh;
using dravalio.schoolmaster.db_out_in;
using dravalio.schoolmaster.smhamsu;
using System.Media;
using dravalio.schoolmaster.input_sub_jnuu;

namespace dravalio.schoolmaster.suh_result
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared by the subject and term radio buttons. The work is done in a fixed order: save,
        /// restyle, reload, then refresh the companion windows.
        /// </summary>
        private void radioButton1_Click(object sender, EventArgs e)
        {
            save_autobackup();
            // save_nae must come before load_suh, because load_suh clears listView1 and changes
            // bname_tt and bname_ex1. Reloading first would write the new item's rows into the old
            // target, or drop the pending edits.
            save_nae();  set_subjbold();
            // stok gates the reload, so clicks during start-up do not query the databases.
            if (stok)
            {
                load_suh();               
            }

            if (sff != null)
            {
                sff.set_hakgi_subjlist(get_hakgi(), get_selectsubj_listname());
            }

            if (sff2 != null)
            {
                string[] pp = this.get_ayear_selectsubj_prim();
                sff2.load_db(pp[0], pp[1]);
            }
        }

        /// <summary>
        /// In isjundam mode the subject comes from comboBox1, so the radio buttons in rb keep their
        /// colours. Otherwise only the checked button is shown in crimson.
        /// </summary>
        private void set_subjbold()
        {
            if (isjundam)
            {
                return;
            }

            foreach (RadioButton rr in rb)
            {
                if (rr.Checked)
                {
                    rr.ForeColor = Color.Crimson;
                }                
                else
                {
                    rr.ForeColor = Color.Black;
                }                
            }
        }

        /// <summary>
        /// Exactly one of the two term buttons is crimson. When neither is checked, the second
        /// button gets the highlight, which matches get_hakgi returning "2" in that case.
        /// </summary>
        private void set_hakgibold()
        {
            if (radioButton_1hak.Checked)
            {
                radioButton_1hak.ForeColor = Color.Crimson;
                radioButton_2hak.ForeColor = Color.Black;
            }
            else
            {
                radioButton_2hak.ForeColor = Color.Crimson;
                radioButton_1hak.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Rebuilds the grid from scratch. It reads the rows of the selected subject's table in
        /// suh_s.mdb for the current term, ordered by sgno then sdan. It then reloads the student
        /// list, marks which rows are complete, selects the first row and fills listView1 for it.
        /// </summary>
        private void load_suh()
        {
            dataGridView1.Rows.Clear();
            string stt = get_selectsubj_table();
            string hg = get_hakgi();

            OleDbConnection Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=suh_s.mdb");
            Conn.Open();
            // The table name is the selected subject and ahak is the term, "1" or "2". If no
            // subject is selected, stt is empty and the statement has no table.
            OleDbCommand Cmd = new OleDbCommand("Select sdan, anae, prim, ayung From " + stt + " where ahak = '" + hg + "' order by sgno, sdan", Conn);
            OleDbDataReader reader = Cmd.ExecuteReader();
            while (reader.Read())
            {
                // The third cell, "r" followed by prim, is read back later as a column name in
                // bname.mdb. For example, prim 5 gives column r5 and its companion r5a. The fourth
                // cell keeps the table name, and the fifth starts empty until
                // input_result_to_datagridview marks it.
                dataGridView1.Rows.Add(new object[] { 
                    this.fix_su_dan(reader[0].ToString(), reader[3].ToString()),
                    reader[1].ToString(),
                    "r" + reader[2].ToString(),
                    stt, ""
                });
            }
            reader.Close();            
            Conn.Close();

            // Runs before the completion check because input_result iterates bunholist. It only
            // replaces the lists when comboBox1.Text has at least three underscore-separated
            // parts.
            load_jundam_banlist();
           
            // The results table in bname.mdb differs from the item table in isjundam mode: the
            // results table is the whole comboBox1 text, while stt is rebuilt from two of its
            // parts.
            string tt = stt;
            if (isjundam)
            {
                tt = comboBox1.Text;
            }
            
            // The argument -1 makes it check every grid row.
            this.input_result_to_datagridview(tt, -1);

            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows[0].Selected = true;
            }
            else
            {
                // An empty grid means no items are defined for this subject and term, so the user
                // is told to set them up first.
                this.show_popup_message("수행평가 항목을 설정하지 않았습니다.\r\n먼저 수행평가로 가서 해당 과목의 수행평가 항목을 설정하시기 바랍니다.", kjuclass.Form1.image_selection.Tip);                
            }

            load_name_listview();
        }

        /// <summary>
        /// Prefixes the row label with its area in corner brackets when one is present. For
        /// example, dan "B" with youngyuk "A" gives "【A】B"; an empty youngyuk returns dan
        /// unchanged.
        /// </summary>
        private string fix_su_dan(string dan, string youngyuk)
        {
            if (youngyuk == "")
            {
                return dan;
            }

            return "【" + youngyuk + "】" + dan;
        }

        /// <summary>
        /// Sets the "○" mark in Column5 for rows whose results are complete. rr selects the rows:
        /// -1 means all rows, -2 means the row of the first selected cell, and any other value is a
        /// row index. An empty subj falls back to the current selection. One bname.mdb connection
        /// is shared by every row checked.
        /// </summary>
        private void input_result_to_datagridview(string subj, int rr)
        {
            if (dataGridView1.Rows.Count == 0)
            {
                return;
            }
            
            if (rr == -2)
            {
                if (dataGridView1.SelectedRows.Count < 1)
                {
                    return;
                }
                else
                {
                    rr = dataGridView1.SelectedCells[0].RowIndex;
                }
            }


            string stt = subj;
            if (stt == "")
            {
                if (isjundam)
                {
                    stt = comboBox1.Text;
                }
                else
                {
                    stt = this.get_selectsubj_table();
                }
            }

            if (stt == "")
            {
                return;
            }

            OleDbConnection Conn_ban = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_ban.Open();
            if (rr == -1)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string[] tts = input_result(stt, dataGridView1["Column3", i].FormattedValue.ToString(), Conn_ban);
                    // In the checkBox_susul mode, completeness means every student has the part
                    // before ヲ filled in (index 2). Otherwise every student needs the main value
                    // (index 0). A result of "1" at that index leaves the cell as it was.
                    if (checkBox_susul.Checked)
                    {
                        if (tts[2] == "0")
                        {
                            dataGridView1["Column5", i].Value = "○";
                        }
                    }
                    else
                    {
                        if (tts[0] == "0")
                        {
                            dataGridView1["Column5", i].Value = "○";
                        }
                    }
                }
            }
            else
            {
                string[] tts = input_result(stt, dataGridView1["Column3", rr].FormattedValue.ToString(), Conn_ban);
                if (checkBox_susul.Checked)
                {
                    if (tts[2] == "0")
                    {
                        dataGridView1["Column5", rr].Value = "○";
                    }
                }
                else
                {
                    if (tts[0] == "0")
                    {
                        dataGridView1["Column5", rr].Value = "○";
                    }
                }
            }
            Conn_ban.Close(); 
        }

        /// <summary>
        /// Recomputes the mark for the selected grid row from listView1 alone, without a database
        /// round trip. Unlike the database path, it can also clear the mark. This keeps the grid in
        /// step right after an in-memory edit that save_nae has not yet written.
        /// </summary>
        private void input_result_to_datagridview_from_listview()
        {
            if (dataGridView1.Rows.Count == 0)
            {
                return;
            }
            if (dataGridView1.SelectedRows.Count < 1)
            {
                return;
            }
            if (listView1.Items.Count == 0)
            {
                return;
            }

            int rr = dataGridView1.SelectedCells[0].RowIndex;

            int sel_idx = 1;
            if (checkBox_susul.Checked)
            {
                sel_idx = 3;
                foreach (ListViewItem dr in listView1.Items)
                {
                    // In checkBox_susul mode, sub-item 3 holds the part before ヲ. If any student
                    // has an empty part, the row loses its mark. The first empty one found ends
                    // the loop.
                    if (dr.SubItems[sel_idx].Text.Split('ヲ')[0] == "")
                    {
                        dataGridView1["Column5", rr].Value = "";
                        return;
                    }
                }
                dataGridView1["Column5", rr].Value = "○";
                return;
            }
            else
            {
                // In the other mode, the text in sub-item 1 must be non-empty for every student.
                // One blank leaves rs empty.
                string rs = "○";
                foreach (ListViewItem dr in listView1.Items)
                {
                    if (dr.SubItems[sel_idx].Text == "")
                    {
                        rs = ""; break;
                    }
                }
                dataGridView1["Column5", rr].Value = rs;
            }
        }

        /// <summary>
        /// Convenience overload that opens and closes its own bname.mdb connection around the
        /// shared overload.
        /// </summary>
        private string[] input_result(string subj, string cc)
        {
            // With no students loaded, all three flags are "1", so nothing counts as complete.
            if (bunholist.Count == 0)
            {
                return new string[] { "1", "1", "1" };
            }

            OleDbConnection Conn_ban = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_ban.Open();

            string[] rts = input_result(subj, cc, Conn_ban);

            Conn_ban.Close();

            return rts;

        }
        
        /// <summary>
        /// Returns three flags, where "0" means complete and "1" means at least one student is
        /// missing data. Index 0 covers column cc. Index 1 covers column cc+"a": it must contain ヲ,
        /// and the text after ヲ must not be empty once any レ and surrounding spaces are removed.
        /// Index 2 covers the text before ヲ. A student with no row in the table sets no flag.
        /// </summary>
        private string[] input_result(string subj, string cc, OleDbConnection Conn_ban)
        {
            string[] rtts = new string[] { "0", "0", "0" };
            if (bunholist.Count == 0)
            {
                return new string[] { "1", "1", "1" };
            }

            try
            {
                foreach (string i_bno in bunholist)
                {
                    OleDbCommand Ocmd;
                    OleDbDataReader od;
                    Ocmd = new OleDbCommand("Select " + cc + " From " + subj + " where bno = " + i_bno, Conn_ban);
                    od = Ocmd.ExecuteReader();
                    while (od.Read())
                    {
                        if (od[0].ToString() == "")
                        {
                            // One empty value for any student is enough to flag the whole column.
                            // The flags are never reset within a call.
                            rtts[0] = "1";
                        }
                    }
                    od.Close();

                    // A failure reading the "a" column flags only index 1. A failure in the main
                    // query reaches the outer catch, which flags everything.
                    try
                    {
                        Ocmd = new OleDbCommand("Select " + cc + "a From " + subj + " where bno = " + i_bno, Conn_ban);
                        od = Ocmd.ExecuteReader();
                        while (od.Read())
                        {
                            if (od[0].ToString() == "")
                            {
                                // A completely empty "a" value sets only index 1. Index 2 changes
                                // only when the value has text and its part before ヲ is empty.
                                rtts[1] = "1";
                            }
                            else
                            {
                                // For example, "textヲレ " splits into "text" and "レ ". Removing レ
                                // and trimming leaves "", so index 1 becomes "1". Index 2 stays
                                // "0" because "text" is not empty.
                                string[] xx = od[0].ToString().Split('ヲ');
                                if (xx.Length == 1)
                                {
                                    rtts[1] = "1";
                                }
                                else if (xx[1].Replace("レ", "").Trim() == "")
                                {
                                    rtts[1] = "1";
                                }

                                if (xx[0] == "")
                                {
                                    rtts[2] = "1";
                                }
                            }
                        }
                        od.Close();
                    }
                    catch
                    {
                        rtts[1] = "1";
                    }
                }
            }
            catch
            {
                return new string[] { "1", "1", "1" };
            }
            
            return rtts;

        }

        /// <summary>
        /// Takes the column name from the third cell of the selected grid row and loads the
        /// students' values for it. When no row or name is available, bname_ex1 and bname_tt are
        /// cleared so save_nae has no target.
        /// </summary>
        private void load_name_listview()
        {
            if (dataGridView1.SelectedRows.Count == 0)
            {
                listView1.Items.Clear();
                bname_ex1 = bname_tt = ""; 
                return;
            }
            int rr = dataGridView1.SelectedCells[0].RowIndex;
            if (rr < 0)
            {
                listView1.Items.Clear();
                bname_ex1 = bname_tt = ""; 
                return;
            }

            // bname_ex1 is set before the load. save_nae relies on it to know which column
            // listView1 belongs to.
            string nm = bname_ex1 = dataGridView1[2, rr].FormattedValue.ToString();
            if (nm != "")
            {
                load_name_listview(nm);
            }
            else
            {
                bname_ex1 = bname_tt = "";
            }
        }

        /// <summary>
        /// Makes sure the target table and both of its columns exist, then builds one listView1
        /// item per entry in bunholist. Each item has five sub-items: name, result text, code, the
        /// part before ヲ, and the part after ヲ.
        /// </summary>
        private void load_name_listview(string ex1)
        {
            bname_ex1 = ex1;
            if (ex1 == "")
            {
                return;
            }

            string tt = bname_tt = get_selectsubj_bnametable();

            OleDbCommand Ocmd;
            OleDbDataReader od;
            OleDbConnection Conn_ban;

            Conn_ban = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_ban.Open();
            bool ok = false;
            // In the OLE DB tables schema, item 2 of each row is the table name. That value is
            // compared with the wanted table.
            DataTable TableBook = Conn_ban.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,new object[] { null, null, null, "TABLE" });
            for (int i = 0; i < TableBook.Rows.Count; i++)
            {
                if (TableBook.Rows[i].ItemArray[2].ToString() == tt)
                {
                    ok = true; break;
                }
            }

            if (!ok)
            {
                // A missing results table is created by copying bans with SELECT INTO, which
                // copies bans' columns and rows.
                Ocmd = new OleDbCommand("select * into " + tt + " from bans", Conn_ban);
                    Ocmd.ExecuteNonQuery();
            }



            bool ok2 = false;
            // In the columns schema, item 3 is the column name. Only ex1 is looked for; when it is
            // missing, both ex1 and ex1+"a" are added as memo columns.
            DataView tableDataView = new DataView(Conn_ban.GetOleDbSchemaTable(OleDbSchemaGuid.Columns,new object[] { null, null, tt, null }));
            tableDataView.Sort = "ORDINAL_POSITION";        
            for (int i = 0; i < tableDataView.Count; i++)
            {
                if (tableDataView[i].Row.ItemArray[3].ToString() == ex1)
                {
                    ok2 = true;
                }
            }
            if (!ok2)
            {
                Ocmd = new OleDbCommand("alter table " + tt + " add column " + ex1 + " memo", Conn_ban);
                    Ocmd.ExecuteNonQuery();
            }
            if (!ok2)
            {
                Ocmd = new OleDbCommand("alter table " + tt + " add column " + ex1 + "a memo", Conn_ban);
                    Ocmd.ExecuteNonQuery();
            }
        
            listView1.Items.Clear();

            for (int i = 0; i < bunholist.Count; i++)
            {
                string result = "";
                string result1 = "";
                // If a student has no row in the table, result and result1 stay empty and the item
                // shows blanks.
                Ocmd = new OleDbCommand("Select " + ex1 + ", " + ex1 + "a From " + tt + " Where bno = " + bunholist[i], Conn_ban);
                od = Ocmd.ExecuteReader();
                while (od.Read())
                {
                    result = od[0].ToString();
                    result1 = od[1].ToString();                    
                }
                od.Close();

                string tt1 = "";
                string tt10 = "";
                // The stored main value is the code character followed by the text. For example,
                // "3Good" gives code "3" in tt10 and text "Good" in tt1. save_nae writes them back
                // in the same order.
                if (result != "")
                {
                    tt1 = result.Substring(1);
                    tt10 = result[0].ToString();
                }

                string tt11 = "";
                // A value without ヲ leaves tt11 empty and puts the whole value in xx[0]. save_nae
                // always writes ヲ between sub-items 3 and 4.
                string[] xx = result1.Split('ヲ');
                if (xx.Length >= 2)
                {
                    tt11 = xx[1];
                }

                ListViewItem lview = new ListViewItem(new string[] { namelist[i], tt1, tt10, xx[0], tt11 });
                listView1.Items.Add(lview);
            }

            Conn_ban.Close();

            if (listView1.Items.Count > 0)
            {
                // The first student is selected, and label2 shows that student's name. Focus goes
                // to the text box or the list, depending on the mode.
                listView1.Items[0].Selected = true;
                label2.Text = listView1.SelectedItems[0].SubItems[0].Text;

                if (checkBox_susul.Checked)
                {
                    textBox_susul.SelectionStart = textBox_susul.Text.Length;
                    textBox_susul.Focus();
                    textBox_susul.ScrollToCaret();
                }
                else
                {                    
                    listView1.Focus();
                }
            }

            load_danmal_tooltip();
        }

        /// <summary>
        /// In normal mode, the table name is the text of the checked radio button in rb, or "" when
        /// none is checked.
        /// </summary>
        private string get_selectsubj_table()
        {
            if (isjundam)
            {
                return this.get_selectsubj_table_jundam();
            }

            string tt = "";
            foreach (RadioButton rr in rb)
            {
                if (rr.Checked)
                {
                    tt = rr.Text;
                    break;
                }
            }
            return tt;
        }

        /// <summary>
        /// Rearranges comboBox1 text of the form "P_Q_R" into "QP". Text with fewer than three
        /// parts gives "". This is the item table name in suh_s.mdb.
        /// </summary>
        private string get_selectsubj_table_jundam()
        {
            string[] xx = this.comboBox1.Text.Split('_');
            if (xx.Length < 3)
            {
                return "";
            }
            return xx[1] + xx[0];
        }

        /// <summary>
        /// In normal mode, results live in a bname.mdb table with the same name as the subject
        /// table. In isjundam mode, they live in the table named by the full comboBox1 text.
        /// </summary>
        private string get_selectsubj_bnametable()
        {
            if (isjundam)
            {
                return this.get_selectsubj_bnametable_jundam();
            }

            string tt = "";
            foreach (RadioButton rr in rb)
            {
                if (rr.Checked)
                {
                    tt = rr.Text;
                    break;
                }
            }
            return tt;
        }

        private string get_selectsubj_bnametable_jundam()
        {
            return this.comboBox1.Text;            
        }

        /// <summary>
        /// Any state other than the first term being checked gives "2".
        /// </summary>
        private string get_hakgi()
        {
            if (radioButton_1hak.Checked)
            {
                return "1";
            }
            else
            {
                return "2";
            }
        }

        /// <summary>
        /// Writes every student's values for bname_ex1 back to bname_tt. It returns without writing
        /// when nothing changed, no target is set or the list is empty.
        /// </summary>
        private void save_nae()
        {
            if (nnchanged == false) return;
            if (bname_tt == "") return;
            if (bname_ex1 == "")
            {
                return;
            }
            if (listView1.Items.Count == 0)
            {
                return;
            }

            // The text box edits sub-item 3 of the current student. Before saving, its text is
            // copied into that item, or into the item at pre_listView1_idx when the selection has
            // already been lost.
            if (checkBox_susul.Checked)
            {
                if (listView1.SelectedItems.Count == 0)
                {
                    listView1.Items[this.pre_listView1_idx].SubItems[3].Text = this.textBox_susul.Text;
                    listView1.Items[this.pre_listView1_idx].Selected = true;
                }
                else
                {
                    listView1.SelectedItems[0].SubItems[3].Text = this.textBox_susul.Text;
                }
            }


            OleDbCommand Ocmd;
            OleDbConnection Conn_ban;
            Conn_ban = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_ban.Open();

            // Rows are matched by position, so listView1.Items[i] must belong to bunholist[i].
            // load_name_listview guarantees this by building the items in that order.
            for (int i = 0; i < bunholist.Count; i++)
            {
                // Code followed by text, the format that load_name_listview splits on the first
                // character. Single quotes are doubled to keep them inside the SQL string literal.
                string txt = listView1.Items[i].SubItems[2].Text + listView1.Items[i].SubItems[1].Text;
                Ocmd = new OleDbCommand("update " + bname_tt + " set " + bname_ex1 + " = '" + txt.Replace("'", "''") + "' where bno = " + bunholist[i], Conn_ban);
                Ocmd.ExecuteNonQuery();

                txt = listView1.Items[i].SubItems[3].Text + "ヲ" + listView1.Items[i].SubItems[4].Text;
                Ocmd = new OleDbCommand("update " + bname_tt + " set " + bname_ex1 + "a = '" + txt.Replace("'", "''") + "' where bno = " + bunholist[i], Conn_ban);
                Ocmd.ExecuteNonQuery();
            }
            Conn_ban.Close();
            // The flag is reset only after both updates for every student have run.
            nnchanged = false;

            IniControl.setIni(".\\tempset.ini", "set", "timem", "수행평가 결과 입력 작업 후");
        }

        /// <summary>
        /// Gives the companion sff the same table name as get_selectsubj_table_jundam in isjundam
        /// mode, or the current bname_tt otherwise.
        /// </summary>
        private string get_selectsubj_listname()
        {
            if (isjundam)
            {
                string[] xx = this.comboBox1.Text.Split('_');
                if (xx.Length < 3)
                {
                    return "";
                }
                return xx[1] + xx[0];
            }
            else
            {
                return bname_tt;
            }
        }

        /// <summary>
        /// Returns the table and the item number for sff2. The number is bname_ex1 with its leading
        /// "r" removed, so "r5" gives "5". An empty bname_ex1 makes Substring throw, and the catch
        /// turns that into two empty strings.
        /// </summary>
        private string[] get_ayear_selectsubj_prim()
        {
            try
            {
                string a1 = this.bname_ex1.Substring(1);
                if (isjundam)
                {
                    string[] xx = this.comboBox1.Text.Split('_');
                    if (xx.Length < 3)
                    {
                        return new string[] { "", "" };
                    }
                    return new string[] { xx[1] + xx[0], a1 };
                }
                else
                {
                    return new string[] { bname_tt, a1 };
                }
            }
            catch
            {
                return new string[] { "", "" };
            }
        }

        /// <summary>
        /// Fills the student lists from the ban table in normal mode. Students with binout '1' and
        /// rows without a name are skipped. It appends without clearing the lists.
        /// </summary>
        private void load_name()
        {
            if (isjundam)
            {
                return;
            }

            OleDbCommand Ocmd;
            OleDbDataReader od;
            OleDbConnection Conn_ban;
            Conn_ban = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_ban.Open();
            Ocmd = new OleDbCommand("Select bno, bname From ban where binout <> '1' order by bno", Conn_ban);
            od = Ocmd.ExecuteReader();

            while (od.Read())
            {
                if (od[1].ToString() != "")
                {
                    // Each entry is the number, "번 ", and the name shortened by fixname. bunholist
                    // gets the matching number at the same index.
                    namelist.Add(od[0].ToString() + "번 " + fixname(od[1].ToString()));
                    bunholist.Add(od[0].ToString());
                }
            }
            od.Close();
            Conn_ban.Close();           

            if (namelist.Count == 0)
            {
                this.show_popup_message("《학급명부》로 가서 학생 명단을 먼저 입력하시기 바랍니다.", kjuclass.Form1.image_selection.Tip);                
            }
        }

        /// <summary>
        /// In isjundam mode, replaces the student lists with the class table named by get_jd_ban.
        /// The lists are cleared only after a valid name is found, so bad comboBox1 text leaves the
        /// old lists in place.
        /// </summary>
        private void load_jundam_banlist()
        {
            string tt = this.get_jd_ban();
            if (tt == "")
            {
                return;
            }

            bunholist.Clear();
            namelist.Clear();

            OleDbCommand Ocmd;
            OleDbDataReader od;
            OleDbConnection Conn_ban;
            Conn_ban = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bname.mdb");
            Conn_ban.Open();
            Ocmd = new OleDbCommand("Select bno, bname From " + tt + " where binout <> '1' order by bno", Conn_ban);
            od = Ocmd.ExecuteReader();

            while (od.Read())
            {
                if (od[1].ToString() != "")
                {
                    namelist.Add(od[0].ToString() + "번 " + fixname(od[1].ToString()));
                    bunholist.Add(od[0].ToString());
                }
            }
            od.Close();
            Conn_ban.Close();

            if (namelist.Count == 0)
            {
                string[] xx = this.comboBox1.Text.Split('_');
                // xx has at least three parts here, because get_jd_ban already returned a
                // non-empty name.
                this.show_popup_message(xx[1] + "학년 " + xx[2] + "반의 학생 명단이 입력되지 않았습니다.\r\n《학급명부》로 가서 학생 명단을 먼저 입력하시기 바랍니다.", kjuclass.Form1.image_selection.Tip);                
            }
        }

        /// <summary>
        /// For comboBox1 text "P_Q_R", gives the class table "QR".
        /// </summary>
        private string get_jd_ban()
        {
            string[] xx = this.comboBox1.Text.Split('_');
            if (xx.Length < 3)
            {
                return "";
            }
            return xx[1] + xx[2];
        }

        /// <summary>
        /// Keeps at most four characters. For example, "ABCDEF" gives "ABCD".
        /// </summary>
        private string fixname(string n)
        {
            if (n.Length <= 4)
            {
                return n;
            }
            else
            {
                return n.Substring(0, 4);
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            check_listview(listView1, true);
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {                
                listView1.Focus();
            }
        }

        private void button7_Click(object sender, EventArgs e)
        {
            check_listview(listView1, false);
            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {                
                listView1.Focus();
            }
        }

        /// <summary>
        /// Sets or clears the check on every item. Checked items are the ones used by bulk apply.
        /// </summary>
        private void check_listview(ListView lb, bool check)
        {
            foreach (ListViewItem i in lb.Items)
            {
                i.Checked = check;
            }
        }

        /// <summary>
        /// Stores the window position, size and maximized flag under RegSetting as DWORD values. It
        /// does nothing while minimized, so minimized bounds are not stored, and any registry error
        /// is ignored.
        /// </summary>
        private void save_regi()
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            try
            {
                RegistryKey key1;
                key1 = Registry.CurrentUser.OpenSubKey(this.RegSetting, true);
                if (key1 == null)
                {
                    key1 = Registry.CurrentUser.CreateSubKey(this.RegSetting);
                }

                int rr = 10;
                int bb = 10;
                try
                {
                    rr = this.Location.X;
                    bb = this.Location.Y;
                }
                catch
                {
                    rr = 10;
                    bb = 10;
                }

                key1.SetValue("positionX", rr, RegistryValueKind.DWord);
                key1.SetValue("positionY", bb, RegistryValueKind.DWord);
                key1.SetValue("sizeX", this.Size.Width, RegistryValueKind.DWord);
                key1.SetValue("sizeY", this.Size.Height, RegistryValueKind.DWord);
                if (this.WindowState == FormWindowState.Maximized)
                {
                    key1.SetValue("max", 1, RegistryValueKind.DWord);
                }
                else
                {
                    key1.SetValue("max", 0, RegistryValueKind.DWord);
                }

                key1.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Restores the bounds saved by save_regi. Each part is guarded on its own, so a missing or
        /// bad value skips only that part.
        /// </summary>
        private void load_regi()
        {
            RegistryKey key1;
            key1 = Registry.CurrentUser.OpenSubKey(this.RegSetting);
            if (key1 != null)
            {
                int awidth = Screen.PrimaryScreen.Bounds.Width;
                int aheight = Screen.PrimaryScreen.Bounds.Height;
                try
                {
                    int rr = 10;
                    int bb = 10;
                    string tt = key1.GetValue("positionX").ToString();
                    string tt2 = key1.GetValue("positionY").ToString();
                    // Values of five or more characters are ignored and the default 10 is kept.
                    // For example, "1024" is accepted and "10240" is not.
                    if (tt.Length < 5 && tt2.Length < 5)
                    {
                        rr = int.Parse(tt);
                        bb = int.Parse(tt2);
                    }

                    // A position past the primary screen's width or height falls back to centring.
                    if (rr < awidth && bb < aheight)
                    {
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(rr, bb);
                    }
                    else
                    {
                        this.StartPosition = FormStartPosition.CenterParent;
                    }
                }
                catch
                {
                }

                try
                {
                    string tt = key1.GetValue("sizeX").ToString();
                    string tt2 = key1.GetValue("sizeY").ToString();
                    int ww = this.Width;
                    int hh = this.Height;
                    if (tt.Length < 5 && tt2.Length < 5)
                    {
                        ww = int.Parse(tt);
                        hh = int.Parse(tt2);
                    }

                    // A size is applied only when it fits inside the primary screen and is over
                    // 100 in each direction. For example, 1300 wide on a 1280-wide screen is
                    // ignored.
                    if (ww < awidth && hh < aheight && ww > 100 && hh > 100)
                    {
                        this.Size = new Size(ww, hh);
                    }
                }
                catch
                {
                }

                try
                {
                    if ((int)key1.GetValue("max") == 1)
                        this.WindowState = FormWindowState.Maximized;
                }
                catch
                {
                }
                key1.Close();
            }
        }

        /// <summary>
        /// Shared by the result buttons. Each button supplies its text as the result and its Tag as
        /// the code.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;
            this.click_sanjungha(bt);
        }

        private void click_sanjungha(Button bt)
        {
            string nn = bt.Text;
            string tt = bt.Tag.ToString();
            this.click_sanjungha(nn, tt);
        }

        /// <summary>
        /// Applies a result, nn as the text and tt as the code, to the selected student and moves
        /// to the next one. In bulk mode it applies to every checked student instead.
        /// load_name_listview reads back only the first character as the code, so a Tag longer than
        /// one character does not survive a reload.
        /// </summary>
        private void click_sanjungha(string nn, string tt)
        {

            try
            {
                // The try covers the case where the popup was already closed, for example by the
                // mouse hook.
                if (applyall)
                {
                    this.mf.Close();
                }
            }
            catch
            { }

            // A selected student is required even in bulk mode, although bulk mode writes only to
            // checked items.
            if (listView1.SelectedItems.Count == 0)
            {
                this.show_popup_message("먼저 학생 명부에서 해당 학생을 클릭하시기 바랍니다.", kjuclass.Form1.image_selection.Tip);                
                return;
            }

            if (this.applyall)
            {
                foreach (ListViewItem lvi in listView1.CheckedItems)
                {
                    lvi.SubItems[1].Text = nn;
                    lvi.SubItems[2].Text = tt;
                }
            }
            else
            {

                int rr = listView1.SelectedItems[0].Index;
                listView1.SelectedItems[0].SubItems[1].Text = nn;
                listView1.SelectedItems[0].SubItems[2].Text = tt;
                int rr2 = rr + 1;
                // The last student keeps the selection and gets a message. The mark and the
                // nnchanged flag are still updated before returning.
                if (rr2 >= this.namelist.Count)
                {
                    if (checkBox1.Checked)
                    {
                        try
                        {
                            sp.Play();
                        }
                        catch { }
                    }

                    this.show_popup_message("가장 마지막 학생입니다.", kjuclass.Form1.image_selection.Saved);
                    this.input_result_to_datagridview_from_listview();
                    listView1.Focus();                    
                    nnchanged = true;
                    return;
                }

                listView1.Items[rr2].Selected = true;
                try
                {
                    listView1.EnsureVisible(rr2);
                }
                catch
                {
                }
            }

           
            // applyall is reset here, so bulk mode lasts for one result click.
            nnchanged = true;
            input_result_to_datagridview_from_listview();
            listView1.Focus();
            applyall = false;
            if (checkBox1.Checked)
            {
                try
                {
                    sp.Play();
                }
                catch { }
            }
        }

        /// <summary>
        /// Saves the current item's edits before switching, then shows the new row's label and
        /// reloads listView1 for it. Without a valid selection, bname_ex1 and bname_tt are cleared
        /// so nothing is saved to the wrong column.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            save_nae();
            if (dataGridView1.SelectedRows.Count == 0)
            {
                bname_ex1 = bname_tt = ""; 
                return;
            }
            int rr = dataGridView1.SelectedCells[0].RowIndex;
            int cc = dataGridView1.SelectedCells[0].ColumnIndex;
            if (rr < 0)
            {
                bname_ex1 = bname_tt = "";
                return;
            }
            label1.Text = dataGridView1["Column2", rr].FormattedValue.ToString();
            load_name_listview();
            
            if (sff2 != null)
            {
                string[] pp = this.get_ayear_selectsubj_prim();
                sff2.load_db(pp[0], pp[1]);
            }
        }

        /// <summary>
        /// Shows a modal message box with one confirm button and the given icon, placed relative to
        /// this form, and disposes it after it closes.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 aa1 = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center);

            aa1.kju_margin_x = 20;
            aa1.kju_image_view = true;
            aa1.kju_image_size = new Size(40, 40);
            aa1.kju_image = icon;
            aa1.kju_Parent_location = this.Location;
            aa1.kju_Parent_size = this.Size;
            aa1.kju_X_move = -10;
            DialogResult result = aa1.ShowDialog();
            aa1.Dispose();
        }

        /// <summary>
        /// Bulk apply to checked students. In checkBox_susul mode it asks for confirmation and
        /// copies the text box into sub-item 3 of each checked student. In the other mode it only
        /// arms bulk mode, and the next result button applies to the checked students.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (listView1.CheckedItems.Count == 0)
            {
                this.show_popup_message("먼저 일괄 적용을 할 학생을 체크하시기 바랍니다.", kjuclass.Form1.image_selection.Tip);                
                return;
            }
            if (this.checkBox_susul.Checked)
            {
                kjuclass.Form1 aa1 = new kjuclass.Form1(2, true, "지금 입력된 내용을 체크된 학생들에게 모두 적용시킬까요?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.Center);

                aa1.kju_margin_x = 20;
                aa1.kju_image_view = true;
                aa1.kju_image_size = new Size(40, 40);
                aa1.kju_image = kjuclass.Form1.image_selection.Question;
                aa1.kju_Parent_location = this.TopLevelControl.Location;
                aa1.kju_Parent_size = this.TopLevelControl.Size;
                aa1.kju_X_move = -10;
                DialogResult result = aa1.ShowDialog();
                // Yes falls through to the copy; No and Cancel leave everything unchanged.
                if (result == DialogResult.Yes)
                {
                }
                else if (result == DialogResult.No)
                {
                    return;
                }
                else if (result == DialogResult.Cancel)
                {
                    return;
                }

                aa1.Dispose();

                int rr = dataGridView1.SelectedCells[0].RowIndex;
                
                foreach (ListViewItem lvi in listView1.CheckedItems)
                {
                    lvi.SubItems[3].Text = this.textBox_susul.Text;
                }
                nnchanged = true;
                input_result_to_datagridview_from_listview();

                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {
                
                // A small popup follows the cursor through the global mouse hook until the next
                // button release.
                this.applyall = true;
                Point po = new Point(Control.MousePosition.X - 60, Control.MousePosition.Y + 20);
                this.mf = new pop_mouse(po);
                this.mf.Show();
                start_mouse_huking();
                listView1.Focus();
            }
        }

        /// <summary>
        /// The is_mouse_hooking check keeps the handlers from being attached twice.
        /// </summary>
        private void start_mouse_huking()
        {
            if (!this.gmh.is_mouse_hooking)
            {
                this.gmh.BottonUP += new MouseEventHandler(gmh_BottonUP);
                this.gmh._mouse_event += new MouseEventHandler(gmh__mouse_event);
                this.gmh.hook();
            }
        }

        private void stop_mouse_huking()
        {
            if (this.gmh.is_mouse_hooking)
            {
                this.gmh.BottonUP -= new MouseEventHandler(gmh_BottonUP);
                this.gmh._mouse_event -= new MouseEventHandler(gmh__mouse_event);
                this.gmh.unhook();
            }
        }

        /// <summary>
        /// Any button release closes the popup and removes the hook. applyall stays true until
        /// click_sanjungha resets it.
        /// </summary>
        private void gmh_BottonUP(object sender, MouseEventArgs e)
        {
            this.mf.Close();
            stop_mouse_huking();
        }

        /// <summary>
        /// Moves the popup with the same offset used when it was first shown.
        /// </summary>
        private void gmh__mouse_event(object sender, MouseEventArgs e)
        {
            if (this.mf.Visible)
            {
                this.mf.Location = new Point(e.X - 60, e.Y + 20);
            }
        }

        /// <summary>
        /// Saves first so printing reads current data. In isjundam mode it prints by subject from a
        /// copy of ar_jlist; otherwise it shows a menu next to the button.
        /// </summary>
        private void button9_MouseUp(object sender, MouseEventArgs e)
        {
            save_nae();
            if (isjundam)
            {
                List<string> ar_jq2 = new List<string>(this.ar_jlist);
                pop_print_subj frp = new pop_print_subj();
                frp.Ee_subj = ar_jq2;
                frp.Ee_hakgi = this.get_hakgi();
                frp.Ee_jundam = true;
                frp.ShowDialog();
            }
            else
            {
                Point p1 = new Point(e.X + 7, e.Y - 15);
                this.contextMenuStrip1.Show(button9, p1);
            }

            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {                
                listView1.Focus();
            }
        }

        private void 학생별출력ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pop_print_student frp = new pop_print_student();
            // The student print dialog receives namelist itself, not a copy.
            frp.Ee_subj = this.namelist;
            frp.Ee_hakgi = this.get_hakgi();
            frp.ShowDialog();
        }

        private void 과목별출력ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> ar_jq2 = new List<string>(this.subjarr);
            pop_print_subj frp = new pop_print_subj();
            frp.Ee_subj = ar_jq2;
            frp.Ee_hakgi = this.get_hakgi();
            frp.ShowDialog();
        }

        /// <summary>
        /// Saves pending edits, opens pop_snupp and hides this form. pop_snupp is given this form
        /// as its Owner. In normal mode it also gets the student lists.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            save_autobackup();

            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {                
                listView1.Focus();
            }
            this.save_nae();

            if (this.isjundam)
            {
                pop_snupp ps = new pop_snupp(this.ayear, this.get_hakgi(), ar_jlist, ar_jlist);
                ps.Owner = this;
                if (this.checkBox_susul.Checked)
                {
                    ps.Ee_susul = true;
                }
                ps.Show();
                this.Visible = false;
            }
            else
            {
                pop_snupp ps = new pop_snupp(this.ayear, this.get_hakgi());
                ps.Bunholist = this.bunholist;
                ps.Namelist = this.namelist;
                ps.Owner = this;
                if (this.checkBox_susul.Checked)
                {
                    ps.Ee_susul = true;
                }
                ps.Show();
                this.Visible = false;
            }
        }

        /// <summary>
        /// Handles a class or subject change in isjundam mode the same way as a radio click, and is
        /// ignored until stok is set.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (stok == false) return;
            save_autobackup();
            save_nae();
            load_suh();
            if (sff != null)
            {
                sff.set_hakgi_subjlist(get_hakgi(), get_selectsubj_listname());
            }
            if (sff2 != null)
            {
                string[] pp = this.get_ayear_selectsubj_prim();
                sff2.load_db(pp[0], pp[1]);
            }
        }

        /// <summary>
        /// cc is assembled from characters of bibuk and passed to save_db_to_file together with the
        /// two databases and usd.ini.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {
            string cc = this.bibuk[5] + this.bibuk[4] + this.bibuk[2] + this.bibuk[9] + this.bibuk[12] + this.bibuk[5] + this.bibuk[13] + this.bibuk[9] + this.bibuk[12] + this.bibuk[5] + this.bibuk[13];
            this.save_nae();
            List<string> ar = new List<string>();
            ar.Add("suh_s.mdb");  ar.Add("bname.mdb");  ar.Add("usd.ini");
            // The export file name uses the first two underscore-separated parts of the stored
            // user value, so that value needs at least one underscore.
            string[] my = inicls.IniControl.getIni(".\\usd.ini", "login", "user").Split('_');
            string tt = "수행평가결과_" + my[0] + "_" + my[1];


            db_out_in.Form1 fr1 = new db_out_in.Form1(1,this.Location,this.Size);
            fr1.Ee_save_filename = tt;
            fr1.save_db_to_file(ar, tt, "수행평가 결과",
                "*.suhr|*.suhr", 
                cc, true
                , "", "");              
            fr1.Dispose();            

            if (checkBox_susul.Checked)
            {
                textBox_susul.SelectionStart = textBox_susul.Text.Length;
                textBox_susul.Focus();
                textBox_susul.ScrollToCaret();
            }
            else
            {                
                listView1.Focus();
            }
        }

    }
}
