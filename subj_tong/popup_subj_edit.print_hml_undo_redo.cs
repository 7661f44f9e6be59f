/*
 * Compares how many timetable rows each subject group has in dataGridView2 with the school's
 * baseline hours, and shows each difference in a status-bar label. It prepares print data: fresh
 * copies of three Access files go into "bin", the tongnae rows are copied into a table named 주,
 * and each row gets a session number within its topic. It also runs a file-based undo/redo. Each
 * snapshot copies every file in backup_file_arr into back_dir under a serial number, while
 * matching stacks keep the grid scroll position, the selected cell and two combo indexes. undo_db
 * and redo_db hold the serials and are capped at db_saved_maxinum; save_undoredo_db writes them to
 * setm.ini and set_restart_stack reads them back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {
        
        //기준시수 불러오기
        private void load_hak_gijunsisu()
        {
            // The 16 labels are addressed by the same index as subjarr_younkyuk_fix and the
            // baseline columns. So the fixed subject list must never grow past 16 entries, or
            // toolsisu[i] throws.
            toolsisu = new ToolStripStatusLabel[] {toolStripStatusLabel1, toolStripStatusLabel2, toolStripStatusLabel3, 
                toolStripStatusLabel4, toolStripStatusLabel5, toolStripStatusLabel6, toolStripStatusLabel7, toolStripStatusLabel8, 
                toolStripStatusLabel9, toolStripStatusLabel10, toolStripStatusLabel11, toolStripStatusLabel12, toolStripStatusLabel13,
                toolStripStatusLabel14, toolStripStatusLabel15, toolStripStatusLabel16 };

            // subj_sisu_gijun is read as rows of per-group hours. Row 0 serves semester 1 and row
            // 1 semester 2, as set_sisu_junggam_gridview picks them. The first value of row 2 acts
            // as a flag.
            dravalio.schoolmaster.g_siilsu_get.Form1 sl = new dravalio.schoolmaster.g_siilsu_get.Form1();
            subj_sisu_gijun = sl.get_school_gijunsisu_allsubj_fix_changcheyounk(ayear);

            // The fixed list starts as a full copy of the group list and is only rebuilt below
            // when the flag row says so.
            for (int i = 0; i < subjarr_younkyuk.Count; i++)
            {
                subjarr_younkyuk_fix.Add(subjarr_younkyuk[i]);
            }

            // A value of -1 turns on the merged layout. Here youngyuk_pungsung is set false and
            // the six names 자, 동, 봉, 진, A and B are dropped, then 창, A and B are appended. For
            // example [국, 수, 자, 동, 봉, 진, A, B] becomes [국, 수, 창, A, B], so the four activity
            // groups share one label.
            if (subj_sisu_gijun[2][0] == -1)
            {
                youngyuk_pungsung = false;
                subjarr_younkyuk_fix.Clear();
                for (int i = 0; i < subjarr_younkyuk.Count; i++)
                {
                    string yname = subjarr_younkyuk[i];
                    if (yname != "자" && yname != "동" && yname != "봉" && yname != "진"
                        && yname != "A" && yname != "B")
                    {
                        subjarr_younkyuk_fix.Add(subjarr_younkyuk[i]);
                    }
                }

                subjarr_younkyuk_fix.Add("창");
                subjarr_younkyuk_fix.Add("A");
                subjarr_younkyuk_fix.Add("B");
            }

            // Labels are shown for as many entries as baseline row 0 has, not for the length of
            // the fixed list.
            for (int i = 0; i < subj_sisu_gijun[0].Count; i++)
            {
                toolsisu[i].Visible = true;
            }
        }

        //전과목 시수계산
        private void get_all_subj_junggam()
        {
            // Plain wrapper, so callers recompute every label with the current combo filter.
            set_sisu_junggam_gridview();
        }

        //전과목 시수계산 그리드뷰
        private void set_sisu_junggam_gridview()
        {
            // Counts are rebuilt from zero on every call, so a removed row lowers its group's
            // count at once.
            for (int i = 0; i < subj_sisu.Length; i++)
            {
                subj_sisu[i] = 0;
            }

            for (int s = 0; s < dataGridView2.Rows.Count; s++)
            {
                // Each grid row counts as one hour for the group whose name matches the displayed
                // text in column 1. A row whose text is not in subjarr_younkyuk is skipped,
                // because IndexOf returns -1. Positions in subj_sisu follow subjarr_younkyuk, not
                // the fixed list.
                int p = subjarr_younkyuk.IndexOf(dataGridView2[1, s].FormattedValue.ToString());

                if (p != -1)
                {
                    subj_sisu[p] = subj_sisu[p] + 1;
                }
            }

            // In the merged layout the trailing slots are added into the slot at toji, so the
            // label loop below reads the folded total there. The later slots keep their own
            // values.
            if (!youngyuk_pungsung)
            {
                if (ayear == "1" || ayear == "2")
                {
                    // Grades 1 and 2 fold five slots. With a 12-slot array, toji is 7 and slot 7
                    // becomes the sum of slots 7 through 11.
                    int toji = subj_sisu.Length - 5;
                    subj_sisu[toji] = subj_sisu[toji] + subj_sisu[toji + 1] + subj_sisu[toji + 2] + subj_sisu[toji + 3] + subj_sisu[toji + 4];
                }

                else
                {
                    // Any other grade folds four slots. With 12 slots, toji is 8 and slot 8
                    // becomes the sum of slots 8 through 11.
                    int toji = subj_sisu.Length - 4;
                    subj_sisu[toji] = subj_sisu[toji] + subj_sisu[toji + 1] + subj_sisu[toji + 2] + subj_sisu[toji + 3];
                }
            }
            
            // indexs picks the baseline row. Semester "2" uses row 1; every other value, including
            // an unset one, uses row 0.
            int indexs = 0;
            if (hakgi == "2")
            {
                indexs = 1; toolStripStatusLabel_sisu.Text = "◆2학기 편성시수 증감: ";
            }

            else
            {
                toolStripStatusLabel_sisu.Text = "◆1학기 편성시수 증감: ";
            }

            // The "전과목" choice shows every label. Any other choice keeps only the labels whose
            // group maps, through fix_subjsave, to the first character of the combo text.
            if (comboBox2.Text == "전과목")
            {
                for (int i = 0; i < subjarr_younkyuk_fix.Count; i++)
                {
                    toolsisu[i].Visible = true;
                    // The difference is counted rows minus the baseline. For example, 5 counted
                    // rows against a baseline of 4 gives 1, shown as "+1".
                    subj_sisu_junggam[i] = subj_sisu[i] - subj_sisu_gijun[indexs][i];
                    // set_sisujg_color sets tcolor as a side effect, so it must run before the
                    // next line reads tcolor. Otherwise a label would take the previous label's
                    // colour.
                    toolsisu[i].Text = subjarr_younkyuk_fix[i] + "(" + set_sisujg_color(subj_sisu_junggam[i]) + ")";
                    toolsisu[i].BackColor = tcolor;
                }
            }

            else
            {
                // Only the first character of the combo text is compared, so the combo text must
                // not be empty here.
                string subn = comboBox2.Text[0].ToString();

                for (int i = 0; i < subjarr_younkyuk_fix.Count; i++)
                {
                    // Labels that do not match are hidden rather than cleared, so their old text
                    // comes back unchanged when the filter is widened again.
                    if (fix_subjsave(subjarr_younkyuk_fix[i]) == subn)
                    {
                        toolsisu[i].Visible = true;
                        subj_sisu_junggam[i] = subj_sisu[i] - subj_sisu_gijun[indexs][i];

                        toolsisu[i].Text = subjarr_younkyuk_fix[i] + "(" + set_sisujg_color(subj_sisu_junggam[i]) + ")";
                        toolsisu[i].BackColor = tcolor;
                        
                    }

                    else
                    {
                        toolsisu[i].Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Same count and fold as the parameterless version, but every label in the fixed list gets
        /// new text and colour. No label's Visible is changed, so the current filter's visibility
        /// stays as it was.
        /// </summary>
        private void set_sisu_junggam_gridview(string sub)
        {
            for (int i = 0; i < subj_sisu.Length; i++)
            {
                subj_sisu[i] = 0;
            }

            for (int s = 0; s < dataGridView2.Rows.Count; s++)
            {
                int p = subjarr_younkyuk.IndexOf(dataGridView2[1, s].FormattedValue.ToString());

                if (p != -1)
                {
                    subj_sisu[p] = subj_sisu[p] + 1;
                }
            }

            if (!youngyuk_pungsung)
            {
                if (ayear == "1" || ayear == "2")
                {
                    int toji = subj_sisu.Length - 5;
                    subj_sisu[toji] = subj_sisu[toji] + subj_sisu[toji + 1] + subj_sisu[toji + 2] + subj_sisu[toji + 3] + subj_sisu[toji + 4];
                }

                else
                {
                    int toji = subj_sisu.Length - 4;
                    subj_sisu[toji] = subj_sisu[toji] + subj_sisu[toji + 1] + subj_sisu[toji + 2] + subj_sisu[toji + 3];
                }
            }

            int indexs = 0;
            if (hakgi == "2")
            {
                indexs = 1; toolStripStatusLabel_sisu.Text = "◆2학기 편성시수 증감: ";
            }

            else
            {
                toolStripStatusLabel_sisu.Text = "◆1학기 편성시수 증감: ";
            }

            for (int i = 0; i < subjarr_younkyuk_fix.Count; i++)
            {
                subj_sisu_junggam[i] = subj_sisu[i] - subj_sisu_gijun[indexs][i];

                toolsisu[i].Text = subjarr_younkyuk_fix[i] + "(" + set_sisujg_color(subj_sisu_junggam[i]) + ")";
                toolsisu[i].BackColor = tcolor;
            }
        }

        //과목시수 기준별 색상
        private string set_sisujg_color(int sisu)
        {
            // Returns the signed text and sets tcolor. For example, 3 gives "+3" on the default
            // control colour, -2 gives "-2" on orange, and 0 gives "0" on the default colour.
            if (sisu > 0)
            {
                tcolor = SystemColors.Control;
                return "+" + sisu.ToString();
            }

            else if (sisu < 0)
            {
                tcolor = Color.Orange;
                return sisu.ToString();
            }

            else
            {
                tcolor = SystemColors.Control;
                return sisu.ToString();
            }
        }
        
        //인쇄기능 버튼
        private void button_print_Click(object sender, EventArgs e)
        { 
            // The print dialog receives printapply, which tells it whether data changed since the
            // last print. It is reset to false afterwards, and backup_db_undoredo or an undo/redo
            // sets it true again.
            this.Cursor = Cursors.AppStarting;

            pop_print pp = new pop_print(printapply);
            pp.ShowDialog();
            printapply = false;

            this.Cursor = Cursors.Default;

            // With false, set_ldb_fix only checks for sj1.ldb or sj2.ldb and shows no message. If
            // either exists, the form flags reload_from and closes.
            if (set_ldb_fix(false))
            {
                reload_from = true;
                this.Close();
            }
        }

        // 제1보
        public void print_hml_jujae_jindo(int ahakgi, bool daejujae, dravalio.schoolmaster.hf_save_subjyearplan.Form1.bigo_joung bigoj)
        {
            // Builds the bin copies and the 주 table first, then hands the numbered data to the
            // save routine for this print type. The other print entry points follow the same
            // two-step order and dispose the save form afterwards.
            set_jujaetonghap_jindo_hml(daejujae);
            dravalio.schoolmaster.hf_save_subjyearplan.Form1 sp = new dravalio.schoolmaster.hf_save_subjyearplan.Form1(ahakgi);
            sp.save_jujae_tonghap_jindo(0, true, bigoj);
            sp.Dispose();
        }

        // 제2보
        public void print_hml_jujae_jindo2(int ahakgi, bool daejujae, dravalio.schoolmaster.hf_save_subjyearplan.Form1.bigo_joung bigoj)
        {
            set_jujaetonghap_jindo_hml(daejujae);
            dravalio.schoolmaster.hf_save_subjyearplan.Form1 sp = new dravalio.schoolmaster.hf_save_subjyearplan.Form1(ahakgi);
            sp.save_jujae_tonghap_jindo2(0, bigoj);
            sp.Dispose();
        }
   

        // 제3, 4보
        public void print_hml_jujae_jindo34(int ahakgi, bool daejujae, dravalio.schoolmaster.hf_save_subjyearplan.Form1.bigo_joung bigoj)
        {
            set_jujaetonghap_jindo_hml(daejujae);
            dravalio.schoolmaster.hf_save_subjyearplan.Form1 sp = new dravalio.schoolmaster.hf_save_subjyearplan.Form1(ahakgi);
            sp.save_jujae_tonghap_jindo34(0, bigoj, true, true);
            sp.Dispose();
        }

        // 제5보
        public void print_hml_jujae_jindo5(int ahakgi, bool daejujae, dravalio.schoolmaster.hf_save_subjyearplan.Form1.bigo_joung bigoj)
        {
            //1, 2 , 1
            List<string> jajudi = new List<string>();
            // Two fixed three-item string lists are passed, in this order, to
            // save_jujae_tonghap_jindo5.
            jajudi.Add("1");
            jajudi.Add("2");
            jajudi.Add("1");

            //1, 1 , 2

            List<string> gjudi = new List<string>();
            gjudi.Add("1");
            gjudi.Add("1");
            gjudi.Add("2");

            set_jujaetonghap_jindo_hml(daejujae);
            dravalio.schoolmaster.hf_save_subjyearplan.Form1 sp = new dravalio.schoolmaster.hf_save_subjyearplan.Form1(ahakgi);
            sp.save_jujae_tonghap_jindo5(jajudi, gjudi, bigoj, true, true);
            sp.Dispose();
        }

        /// <summary>
        /// Works on fresh copies under "bin", each overwritten on every call, so the working
        /// sj1.mdb, sj2.mdb and year_table.mdb are only read here. All three connections stay open
        /// until the end, and the year table is updated while the sj readers are still open.
        /// </summary>
        public void set_jujaetonghap_jindo_hml(bool daejujae)
        {
            if (!System.IO.Directory.Exists("bin")) { System.IO.Directory.CreateDirectory("bin"); }
            System.IO.File.Copy("sj1.mdb", System.IO.Path.Combine("bin", "sj1.mdb"), true);
            System.IO.File.Copy("sj2.mdb", System.IO.Path.Combine("bin", "sj2.mdb"), true);
            System.IO.File.Copy("year_table.mdb", System.IO.Path.Combine("bin", "year_table.mdb"), true);


            string ConnectionString_sj1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\sj1.mdb";
            string ConnectionString_sj2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\sj2.mdb";
            string ConnectionString_year = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\year_table.mdb";

            System.Data.OleDb.OleDbConnection Conn1 = new System.Data.OleDb.OleDbConnection(ConnectionString_sj1);
            Conn1.Open();
            System.Data.OleDb.OleDbConnection Conn2 = new System.Data.OleDb.OleDbConnection(ConnectionString_sj2);
            Conn2.Open();
            System.Data.OleDb.OleDbConnection Conn3 = new System.Data.OleDb.OleDbConnection(ConnectionString_year);
            Conn3.Open();

            //sj1 tnae
            System.Data.OleDb.OleDbCommand commk = new System.Data.OleDb.OleDbCommand("Select sgno From tongnae order by sgno", Conn1);
            System.Data.OleDb.OleDbDataReader rsk = commk.ExecuteReader();
            // For every sgno in sj1's tongnae, the matching year_table rows (where anow equals
            // that sgno as text) get asubj set to 주. The loop below does the same for sj2 against
            // the same year_table copy.
            while (rsk.Read())
            {
                System.Data.OleDb.OleDbCommand commp = new System.Data.OleDb.OleDbCommand("update year_table set asubj = '주' where anow = ?", Conn3);
                commp.Parameters.AddWithValue("@anow", rsk[0].ToString());
                commp.ExecuteNonQuery();
            }
            rsk.Close();

            //sj2 tnae
            System.Data.OleDb.OleDbCommand commk2 = new System.Data.OleDb.OleDbCommand("Select sgno From tongnae order by sgno", Conn2);
            rsk = commk2.ExecuteReader();
            while (rsk.Read())
            {
                System.Data.OleDb.OleDbCommand commp2 = new System.Data.OleDb.OleDbCommand("update year_table set asubj = '주' where anow = ?", Conn3);
                commp2.Parameters.AddWithValue("@anow", rsk[0].ToString());
                commp2.ExecuteNonQuery();
            }
            rsk.Close();

            //복제
            System.Data.OleDb.OleDbCommand commkp1 = new System.Data.OleDb.OleDbCommand("Select * into 주 From tongnae", Conn1);
            commkp1.ExecuteNonQuery();

            System.Data.OleDb.OleDbCommand commkp2 = new System.Data.OleDb.OleDbCommand("Select * into 주 From tongnae", Conn2);
            commkp2.ExecuteNonQuery();

            //이름 수정
            System.Data.OleDb.OleDbCommand commkp1a = new System.Data.OleDb.OleDbCommand("Select ano, big_title, sigi From tong", Conn1);
            rsk = commkp1a.ExecuteReader();
            while (rsk.Read())
            {
                System.Data.OleDb.OleDbCommand commpa = new System.Data.OleDb.OleDbCommand("update 주 set big_title = ?, sigi = ? where ano = ?", Conn1);
                commpa.Parameters.AddWithValue("@big_title", rsk[1].ToString());
                commpa.Parameters.AddWithValue("@sigi", rsk[2].ToString());
                commpa.Parameters.AddWithValue("@ano", rsk[0]);
                commpa.ExecuteNonQuery();
            }
            rsk.Close();

            System.Data.OleDb.OleDbCommand commkp2a = new System.Data.OleDb.OleDbCommand("Select ano, big_title, sigi From tong", Conn2);
            rsk = commkp2a.ExecuteReader();
            while (rsk.Read())
            {
                System.Data.OleDb.OleDbCommand commpa = new System.Data.OleDb.OleDbCommand("update 주 set big_title = ?, sigi = ? where ano = ?", Conn2);
                commpa.Parameters.AddWithValue("@big_title", rsk[1].ToString());
                commpa.Parameters.AddWithValue("@sigi", rsk[2].ToString());
                commpa.Parameters.AddWithValue("@ano", rsk[0]);
                commpa.ExecuteNonQuery();
            }
            rsk.Close();

            // Numbering runs on each sj copy separately, grouped by topic, and only after the
            // titles were replaced above. Without that order, grouping by so_title or ano would
            // read the unedited tongnae values.
            set_chasi_jujae_tonghap("주", Conn1, daejujae);
            set_chasi_jujae_tonghap("주", Conn2, daejujae);

            Conn1.Close();
            Conn2.Close();
            Conn3.Close();
        }

        /// <summary>
        /// Two passes over the table, both ordered by sgno. The first counts rows per key; the
        /// second gives each row its running number (scs) and its key's total (sct). The key is
        /// so_title, or ano when daejujae is true. The table and column names are inserted as text
        /// because OleDb parameters only bind values.
        /// </summary>
        public void set_chasi_jujae_tonghap(string subj, System.Data.OleDb.OleDbConnection Conn, bool daejujae)
        {
            //주제 리스트, 시수, 변경시수
            List<string> jujaelist = new List<string>(100);
            List<int> sisulist = new List<int>(100);
            List<int> chsisulist = new List<int>(100);

            string seorc = "so_title";
            if (daejujae) { seorc = "ano"; }

            //주제별 시수 계산
            System.Data.OleDb.OleDbCommand commk = new System.Data.OleDb.OleDbCommand("Select sno, " + seorc + " From " + subj + " order by sgno", Conn);
            System.Data.OleDb.OleDbDataReader rsk = commk.ExecuteReader();
            while (rsk.Read())
            {
                // Example: keys in order X, Y, X give counts X=2 and Y=1. The second pass then
                // writes X 1/2, Y 1/1 and X 2/2.
                if (jujaelist.Contains(rsk[1].ToString()))
                {
                    int ix = jujaelist.IndexOf(rsk[1].ToString());
                    sisulist[ix] = sisulist[ix] + 1;
                }

                else
                {
                    jujaelist.Add(rsk[1].ToString());
                    sisulist.Add(1);
                    chsisulist.Add(0);
                }
            }
            rsk.Close();

            //차시 표시
            System.Data.OleDb.OleDbCommand commk2 = new System.Data.OleDb.OleDbCommand("Select seno, " + seorc + " From " + subj + " order by sgno", Conn);
            rsk = commk2.ExecuteReader();
            while (rsk.Read())
            {
                // Rows titled "학기말 총정리" always get 1/1 and do not advance any counter. The first
                // pass does include them in their key's count.
                if (rsk[1].ToString() == "학기말 총정리")
                {
                    System.Data.OleDb.OleDbCommand commkp3 = new System.Data.OleDb.OleDbCommand("update " + subj + " set scs = '1', sct = '1' Where seno = ?", Conn);
                    commkp3.Parameters.AddWithValue("@seno", rsk[0]);
                    commkp3.ExecuteNonQuery();
                }


                else
                {
                    // The key is always in jujaelist, because the first pass read the same rows in
                    // the same order.
                    int ix = jujaelist.IndexOf(rsk[1].ToString());
                    chsisulist[ix] = chsisulist[ix] + 1;

                    System.Data.OleDb.OleDbCommand commkp3 = new System.Data.OleDb.OleDbCommand("update " + subj + " set scs = ?, sct = ? Where seno = ?", Conn);
                    commkp3.Parameters.AddWithValue("@scs", chsisulist[ix].ToString());
                    commkp3.Parameters.AddWithValue("@sct", sisulist[ix].ToString());
                    commkp3.Parameters.AddWithValue("@seno", rsk[0]);
                    commkp3.ExecuteNonQuery();
                }
            }
            rsk.Close();
        }
        

        //되돌리기용 백업db 설정
        private void clear_undoredo_stack()
        {
            // Does nothing while stok is false. Otherwise it empties all ten state stacks, so
            // set_undo_redo_button disables both buttons even while undo_db or redo_db still hold
            // serials, and it recreates back_dir.
            if (stok)
            {
                stack_re2.Clear(); stack_re3c.Clear(); stack_re3r.Clear(); stack_re4.Clear(); stack_re6.Clear();
                stack_un2.Clear(); stack_un3c.Clear(); stack_un3r.Clear(); stack_un4.Clear(); stack_un6.Clear();

                set_undo_redo_button();

                try
                {
                    // Delete or create errors are swallowed; backup_first_db then makes sure the
                    // folder exists.
                    System.IO.Directory.Delete(back_dir, true);
                    System.IO.Directory.CreateDirectory(back_dir);
                }

                catch { }

                backup_first_db();
            }
        }

        //undo 큐에 넣기
        private void push_undo(int db_serial)
        {
            // Adds the serial as the newest entry. Past db_saved_maxinum the oldest entry's files
            // are deleted and it is dropped. For example, with a cap of 3, pushing 7 onto [4, 5,
            // 6] deletes 4_0, 4_1, … and leaves [5, 6, 7].
            undo_db.Add(db_serial);

            if (undo_db.Count > db_saved_maxinum)
            {
                for (int i = 0; i < backup_file_arr.Length; i++)
                {
                    // Paths are formed by plain concatenation, so back_dir has to end with a
                    // directory separator for the files to land inside it.
                    System.IO.File.Delete(back_dir + undo_db[0].ToString() + "_" + i.ToString());
                }
                undo_db.RemoveAt(0);
            }
        }
        //redo 큐에 넣기
        private void push_redo(int db_serial)
        {
            // Same capping as push_undo, applied to the redo list.
            redo_db.Add(db_serial);

            if (redo_db.Count > db_saved_maxinum)
            {
                for (int i = 0; i < backup_file_arr.Length; i++)
                {
                    System.IO.File.Delete(back_dir + redo_db[0].ToString() + "_" + i.ToString());
                }
                redo_db.RemoveAt(0);
            }
        }

        //undo 큐에서 빼기
        private int pop_undo()
        {
            // Takes the newest serial, so the list works as a stack. It throws on an empty list,
            // so callers rely on the button being enabled only when undo_db has entries.
            int si = undo_db.Count - 1;
            int rtn_int = undo_db[si];
            undo_db.RemoveAt(si);
            return rtn_int;
        }
        //redo 큐에서 빼기
        private int pop_redo()
        {
            // Newest-first, like pop_undo; it throws when redo_db is empty.
            int si = redo_db.Count - 1;
            int rtn_int = redo_db[si];
            redo_db.RemoveAt(si);
            return rtn_int;
        }

        //현재 db 백업 폴더로 복사(undoredo)
        private void copydb_to_backup_undoredo()
        {
            // Each working file is saved as back_dir + redo_current + "_" + its index. With
            // redo_current 7 and two files, that gives 7_0 and 7_1.
            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                string tt = back_dir + redo_current.ToString() + "_" + i.ToString();
                System.IO.File.Copy(backup_file_arr[i], tt, true); //파일명은 그 지점의 저장번호
            }
        }
        //현재 db 백업 폴더로 복사(undoredo) bin에서
        private void copydb_to_backup_undoredo2()
        {
            // Same naming, but the source is the copy of each file under "bin".
            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                string tt = back_dir + redo_current.ToString() + "_" + i.ToString();
                System.IO.File.Copy(System.IO.Path.Combine("bin", backup_file_arr[i]), tt, true); //파일명은 그 지점의 저장번호
            }
        }

        //백업에서 되돌아 가기(undoredo)
        private void copydb_from_backup_undoredo(string fromdirdb)
        {
            // Copies every snapshot file back over its working file, then deletes it, so each
            // serial can be restored only once.
            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                string tt = fromdirdb + "_" + i.ToString();
                System.IO.File.Copy(tt, backup_file_arr[i], true); //파일명은 그 지점의 저장번호
                System.IO.File.Delete(tt); //삭제
            }
        }
        
        //처음 db 백업
        private void backup_first_db()
        {
            // Leaves back_dir empty, whether or not it existed before.
            if (System.IO.Directory.Exists(back_dir))
            {
                try
                {
                    System.IO.Directory.Delete(back_dir, true);
                    System.IO.Directory.CreateDirectory(back_dir);
                }
                catch { }
            }
            else { System.IO.Directory.CreateDirectory(back_dir); }
        }

        //redo undo 백업
        private void backup_db_undoredo()
        {
            // Snapshots the working files rather than the bin copies.
            backup_db_undoredo(false);
        }


        /// <summary>
        /// Records the state before a change. The scroll row, selected cell and both combo indexes
        /// go on the undo stacks; the files are copied under redo_current, that serial goes into
        /// undo_db, and redo_current is advanced so the next snapshot gets a new name.
        /// </summary>
        private void backup_db_undoredo(bool bindb)
        {
            save_dv2_firstindex();
            stack_un2.Push(first_selected_rows_dv2);

            int ci = 0; int ri = 0;
            // With no selection, or if reading it fails, cell 0,0 is stored.
            try { if (dataGridView2.SelectedCells.Count > 0) { ci = dataGridView2.SelectedCells[0].ColumnIndex; ri = dataGridView2.SelectedCells[0].RowIndex; } }
            catch { }
            stack_un3c.Push(ci);
            stack_un3r.Push(ri);

            stack_un4.Push(comboBox2.SelectedIndex);
            stack_un6.Push(comboBox1.SelectedIndex);

            if (bindb) { copydb_to_backup_undoredo2(); }
            else { copydb_to_backup_undoredo(); }
            push_undo(redo_current);
            redo_current = redo_current + 1;           

            set_undo_redo_button();

            db_changed = true;
            printapply = true;
        }

        //undo redo때문에 하는 일시적 bin 백업
        private void backup_bin_temp()
        {
            // Copies every working file into "bin", which copydb_to_backup_undoredo2 can then use
            // as its source.
            if (!System.IO.Directory.Exists("bin")) { System.IO.Directory.CreateDirectory("bin"); }

            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                System.IO.File.Copy(backup_file_arr[i], System.IO.Path.Combine("bin", backup_file_arr[i]), true);
            }
        }

        /// <summary>
        /// Blocked while sj1.ldb or sj2.ldb exists; then the user sees a message and the history is
        /// cleared. The form state goes on the redo stacks and the current files become a redo
        /// snapshot; the newest undo snapshot is restored and deleted. Example: redo_current 5,
        /// undo_db [3, 4]: files saved as 5_*, redo_db gains 5, 4_* is restored, and redo_current
        /// becomes 6.
        /// </summary>
        private void do_undo()
        {
            if (set_ldb_fix(true)) { return; }

            //상태를 리두에 넣어두기..
            set_form_pre_undo();
            //1) db redo에 넣기
            copydb_to_backup_undoredo();
            // The redo serial equals redo_current, which still names the snapshot just written.
            push_redo(redo_current);
            //2) undo db 끄집어내기 >> 현재 undodb db로 복사
            int back_current = pop_undo();
            
            // Only the serial is prefixed here; copydb_from_backup_undoredo appends "_" and the
            // file index.
            string backupdbname = back_dir + back_current.ToString(); //백업파일 위치
            copydb_from_backup_undoredo(backupdbname);

            //4) 현재지점 증가
            redo_current = redo_current + 1;

            // When the last undo snapshot was just used, the restored state is snapshotted again
            // so undo_db is never left empty. The undo button still depends on stack_un2 as well.
            if (undo_db.Count == 0)
            {
                copydb_to_backup_undoredo();
                push_undo(redo_current);
                redo_current = redo_current + 1;
            }
            //상태를 가져오기
            set_form_after_undo();

            // Refresh runs after set_form_after_undo has reloaded the grid from the restored
            // files.
            refresh_yunchasi_form(""); //연계시수 자동 새로고침
        }

        /// <summary>
        /// Mirror of do_undo. The current state goes on the undo side, the newest redo snapshot is
        /// restored and deleted, and redo_current advances. There is no refill when redo_db
        /// empties.
        /// </summary>
        private void do_redo()
        {
            if (set_ldb_fix(true)) { return; }

            //상태를 Undo에 넣어두기
            set_form_pre_redo();
            //1) db undo에 넣기
            copydb_to_backup_undoredo();
            push_undo(redo_current);
            //2) redo db 끄집어내기 >> 현재 redodb db로 복사
            int back_current = pop_redo();
           
            string backupdbname = back_dir + back_current.ToString(); //백업파일 위치
            copydb_from_backup_undoredo(backupdbname);

            //4) 현재지점 증가
            redo_current = redo_current + 1;

            //상태를 가져오기
            set_form_after_redo();
            refresh_yunchasi_form(""); //연계시수 자동 새로고침
        }

        //redo undo 버튼셋
        private void set_undo_redo_button()
        {
            // Undo is enabled only when undo_db and stack_un2 both have entries; redo likewise
            // needs redo_db and stack_re2. Either one empty gives the greyed image.
            int tmp = 0;
            if (undo_db.Count > tmp && stack_un2.Count > 0)
            {
                picturebox_undo_enable = true;
                pictureBox_undo.Image = Properties.Resources.blue17_back;
            }

            else
            {
                picturebox_undo_enable = false;
                pictureBox_undo.Image = Properties.Resources.blue17_back_b7;
            }

            if (redo_db.Count > 0 && stack_re2.Count > 0)
            {
                picturebox_redo_enable = true;
                pictureBox_redo.Image = Properties.Resources.blue17_next;
            }

            else
            {
                picturebox_redo_enable = false;
                pictureBox_redo.Image = Properties.Resources.blue17_next_b7;
            }
        }

        //pre undo상태 정하기
        private void set_form_pre_undo()
        {
            // Fills the redo stacks with the state that an undo is about to replace, so a later
            // redo can bring that view back.
            save_dv2_firstindex();
            stack_re2.Push(first_selected_rows_dv2);

            // With no selected cell in dataGridView2, position 0,0 is stored.
            int ci = 0; int ri = 0;
            if (dataGridView2.SelectedCells.Count > 0) { ci = dataGridView2.SelectedCells[0].ColumnIndex; ri = dataGridView2.SelectedCells[0].RowIndex; }
            stack_re3c.Push(ci);
            stack_re3r.Push(ri);

            stack_re4.Push(comboBox2.SelectedIndex);
            stack_re6.Push(comboBox1.SelectedIndex);
        }

        //pre redo상태 정하기
        private void set_form_pre_redo()
        {
            // Fills the undo stacks with the state that a redo is about to replace.
            save_dv2_firstindex();
            stack_un2.Push(first_selected_rows_dv2);

            int ci = 0; int ri = 0;
            if (dataGridView2.SelectedCells.Count > 0) { ci = dataGridView2.SelectedCells[0].ColumnIndex; ri = dataGridView2.SelectedCells[0].RowIndex; }
            stack_un3c.Push(ci);
            stack_un3r.Push(ri);

            stack_un4.Push(comboBox2.SelectedIndex);
            stack_un6.Push(comboBox1.SelectedIndex);
        }

        //after undo상태 만들기
        private void set_form_after_undo()
        {
            // undo_redo is true only while the combo indexes change and the data reloads, and is
            // reset before scroll and selection are restored. stack_un4 and stack_un6 are popped
            // with no guard, so they must hold an entry here.
            undo_redo = true;
            int undo_n4 = stack_un4.Pop();
            comboBox2.SelectedIndex = undo_n4;
            // comboBox2 is restored and its data reloaded before comboBox1's index is set. The
            // load uses the first character of comboBox2's text, so that text must not be empty.
            load_data_sj(comboBox2.Text[0].ToString(), true);

            int undo_n6 = stack_un6.Pop();
            comboBox1.SelectedIndex = undo_n6;                

            set_selected_jujae_color_jindo_datagridview2();
            undo_redo = false;

            try
            {
                // Errors from an empty stack or an out-of-range scroll row are swallowed, so the
                // view just keeps its position.
                first_selected_rows_dv2 = stack_un2.Pop();
                setting_dv2_firstindex();
            }
            catch { }

            try
            {
                int ri = stack_un3r.Pop();
                int ci = stack_un3c.Pop();

                // A stored cell that no longer exists after the reload throws, and the error is
                // swallowed, so no cell is reselected.
                dataGridView2[ci, ri].Selected = true;
            }
            catch { }

            // Marks the data changed so the print dialog is told, then recounts every label from
            // the reloaded grid.
            db_changed = true;
            printapply = true;

            //시수 계산해주기
            get_all_subj_junggam();
        }

        //after redo상태 만들기
        private void set_form_after_redo()
        {
            // Same sequence as set_form_after_undo, reading the redo stacks; stack_re4 and
            // stack_re6 must hold an entry.
            undo_redo = true;
            int redo_n4 = stack_re4.Pop();
            comboBox2.SelectedIndex = redo_n4;
            load_data_sj(comboBox2.Text[0].ToString(), true);

            int redo_n6 = stack_re6.Pop();
            comboBox1.SelectedIndex = redo_n6;

            set_selected_jujae_color_jindo_datagridview2();
            undo_redo = false;
            
            try
            {
                first_selected_rows_dv2 = stack_re2.Pop();
                setting_dv2_firstindex();
            }
            catch { }

            try
            {
                int ri = stack_re3r.Pop();
                int ci = stack_re3c.Pop();

                dataGridView2[ci, ri].Selected = true;
            }
            catch { }

            db_changed = true;
            printapply = true;

            //시수 계산해주기
            get_all_subj_junggam();
        }

        private void save_dv2_firstindex()
        {
            // Saves the first visible row index for the scroll restore in setting_dv2_firstindex.
            first_selected_rows_dv2 = dataGridView2.FirstDisplayedScrollingRowIndex;
        }

        private void setting_dv2_firstindex()
        {
            try
            {
                // Setting a row index past the reloaded row count throws; the error is swallowed
                // and the scroll stays where it is.
                dataGridView2.FirstDisplayedScrollingRowIndex = first_selected_rows_dv2;
            }
            catch { }
        }

        private void pictureBox_undo_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed image, shown only while undo is enabled.
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = Properties.Resources.blue17_back_c;
            }
        }

        private void pictureBox_undo_MouseEnter(object sender, EventArgs e)
        {
            // The enabled state is refreshed before the hover image is chosen, so a disabled
            // button keeps its grey image.
            set_undo_redo_button();

            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = Properties.Resources.blue17_back_m;
            }
        }

        private void pictureBox_undo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                // The button state is refreshed after the undo, whether or not one ran, since the
                // lists and stacks just changed.
                do_undo();
            }
            set_undo_redo_button();
        }

        private void pictureBox_undo_MouseLeave(object sender, EventArgs e)
        {
            // Brings back the normal or grey image when the pointer leaves.
            set_undo_redo_button();
        }

        private void pictureBox_redo_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed image, shown only while redo is enabled.
            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = Properties.Resources.blue17_next_c;
            }
        }

        private void pictureBox_redo_MouseEnter(object sender, EventArgs e)
        {
            // As on the undo button, the state is refreshed before the hover image.
            set_undo_redo_button();

            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = Properties.Resources.blue17_next_m;
            }
        }

        private void pictureBox_redo_MouseUp(object sender, MouseEventArgs e)
        {
            // Redo runs only while enabled, then the button images are updated.
            if (picturebox_redo_enable)
            {
                do_redo();
            }

            set_undo_redo_button();
        }

        private void pictureBox_redo_MouseLeave(object sender, EventArgs e)
        {
            // Brings back the normal or grey image.
            set_undo_redo_button();
        }

        private void label_undo_MouseDown(object sender, MouseEventArgs e)
        {
            // The label next to the undo button drives the same picture box images.
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = Properties.Resources.blue17_back_c;
            }
        }

        private void label_undo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                // Unlike the picture box, the label refreshes the buttons only when undo actually
                // ran.
                do_undo();
                set_undo_redo_button();
            }
        }

        private void label_redo_MouseDown(object sender, MouseEventArgs e)
        {
            // The redo label drives the redo picture box images.
            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = Properties.Resources.blue17_next_c;
            }
        }

        private void label_redo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                // The buttons are refreshed only after a redo ran.
                do_redo();
                set_undo_redo_button();
            }
        }

        private void set_restart_stack()
        {
            try 
            {
                // ldbnum holds two counts in the form "undo-redo". For example "3-1" pushes three
                // zero placeholders onto each undo stack and one onto each redo stack, so the
                // stack counts match the serial lists read below. A later undo then restores combo
                // index 0, scroll row 0 and cell 0,0.
                string[] da = inicls.IniControl.getIni(".\\setm.ini", "set", "ldbnum").Split('-');
                if (da.Length == 2)
                {
                    get_hakgi();
                    
                    int undonum = int.Parse(da[0]);
                    int redonum = int.Parse(da[1]);

                    //임시 값 생성
                    for (int i = 0; i < undonum; i++)
                    {
                        stack_un2.Push(0); stack_un3c.Push(0); stack_un3r.Push(0); stack_un4.Push(0); stack_un6.Push(0);
                    }

                    for (int i = 0; i < redonum; i++)
                    {
                        stack_re2.Push(0); stack_re3c.Push(0); stack_re3r.Push(0); stack_re4.Push(0); stack_re6.Push(0);
                    }

                    string dd;

                    //undo_db
                    dd = inicls.IniControl.getIni(".\\setm.ini", "set", "ldb_undodb");
                    // A value of "error" skips that key. Empty entries, such as the one from an
                    // empty string, are ignored; any other text that fails int.Parse falls to the
                    // catch.
                    if (dd != "error")
                    {
                        da = dd.Split(',');
                        for (int i = 0; i < da.Length; i++)
                        {
                            if (da[i] != "")
                            {
                                undo_db.Add(int.Parse(da[i]));
                            }
                        }
                    }

                    //redo_db
                    dd = inicls.IniControl.getIni(".\\setm.ini", "set", "ldb_redodb");
                    if (dd != "error")
                    {
                        da = dd.Split(',');
                        for (int i = 0; i < da.Length; i++)
                        {
                            if (da[i] != "")
                            {
                                redo_db.Add(int.Parse(da[i]));
                            }
                        }
                    }

                    //redo_current
                    dd = inicls.IniControl.getIni(".\\setm.ini", "set", "ldb_redo_current");
                    if (dd != "error")
                    {
                        // Restores the next snapshot serial, so new backups do not overwrite files
                        // still listed in the two lists.
                        redo_current = int.Parse(dd);
                    }
                }
            }

            catch { clear_undoredo_stack(); }
            set_undo_redo_button();
        }

        private bool set_ldb_fix(bool clecrstack)
        {
            // Returns true as soon as sj1.ldb or sj2.ldb exists in the working folder. With
            // clecrstack true it first shows the lock message and clears the history; false only
            // reports.
            string[] file_n = new string[] { "sj1.ldb", "sj2.ldb" };
            foreach (string f1 in file_n)
            {
                if (System.IO.File.Exists(f1))
                {
                    if (clecrstack)
                    {
                        show_popup_message("자료가 잠겨있어서 되돌릴 수가 없습니다.",
                            kjuclass.Form1.image_selection.refresh3);

                        clear_undoredo_stack();
                    }

                    return true;
                }
            }

            return false;
        }

        private void save_undoredo_db()
        {
            // Lists are written comma-joined with the trailing comma trimmed. [5, 6, 7] becomes
            // "5,6,7" and an empty list is written as "", which set_restart_stack reads back as no
            // entries.
            string dd = "";
            for (int i = 0; i < undo_db.Count; i++)
            {
                dd = dd + undo_db[i].ToString() + ",";
            }
            inicls.IniControl.setIni(".\\setm.ini", "set", "ldb_undodb", dd.TrimEnd(','));

            dd = "";
            for (int i = 0; i < redo_db.Count; i++)
            {
                dd = dd + redo_db[i].ToString() + ",";
            }
            inicls.IniControl.setIni(".\\setm.ini", "set", "ldb_redodb", dd.TrimEnd(','));

            inicls.IniControl.setIni(".\\setm.ini", "set", "ldb_redo_current", redo_current.ToString());
        }

        //클라우드
        private void button_cloud_Click(object sender, EventArgs e)
        {
            // The cloud load reads from "bin", so the folder is created before the dialog opens.
            if (!System.IO.Directory.Exists("bin")) { System.IO.Directory.CreateDirectory("bin"); }

            pop_cloud cloud = new pop_cloud(ayear);
            DialogResult rst = cloud.ShowDialog();
            string rstd = cloud.Hakgidown;

            if (rst == System.Windows.Forms.DialogResult.Yes)
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // A semester chosen in the dialog that differs from the current one is adopted.
                // comboBox3 goes to index 0 for "1" and to index 1 for any other value.
                if (rstd != hakgi) 
                { 
                    hakgi = rstd; 
                    if (hakgi == "1") { comboBox3.SelectedIndex = 0; } else { comboBox3.SelectedIndex = 1; } 
                }

                // The snapshot is taken before the cloud data is loaded, so the load itself can be
                // undone.
                backup_db_undoredo();

                this.Cursor = System.Windows.Forms.Cursors.Default;

                if (load_tonghap_jujae_nae(hakgi, "bin"))
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                    dravalio.schoolmaster.apply_alldata.Form1 a1 = new dravalio.schoolmaster.apply_alldata.Form1(508);
                    a1.ShowDialog();

                    // While stok is false, clear_undoredo_stack does nothing. The topic combo,
                    // anoc and bigTitleAnoList are emptied before the reload so they are rebuilt
                    // from the new data.
                    stok = false;
                    anoc = ""; comboBox1.Items.Clear(); bigTitleAnoList.Clear();
                    load_data_sj(comboBox2.Text[0].ToString(), true);
                    get_all_subj_junggam(); //전과목 시수 가져오기

                    stok = true;
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    dataGridView2.Focus();
                }
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        //올인원 파일 만들기
        private void button5_Click(object sender, EventArgs e)
        {
            // The key passed to the zip routine is assembled from several fixed string pieces.
            string key0 = "scm";
            string key1 = "g";
            string key2 = "ood";

            // The bundle holds the two subject databases and usd.ini from the working folder.
            List<string> filelist = new List<string>();
            filelist.Add(".\\sj1.mdb");
            filelist.Add(".\\sj2.mdb");
            filelist.Add(".\\usd.ini");

            string headd = "ok";
            string tailll = "~!";

            string key = headd + key0 + key1 + key2 + key0 + tailll;

            DateTime dt = DateTime.Now;
            // The default name is "주제통합_" plus the year, month and day, each followed by its
            // Korean unit, with month and day not zero-padded.
            string datef = dt.Year.ToString() + "년" + dt.Month.ToString() + "월" + dt.Day.ToString() + "일";
            
            string filef = "주제통합_" + datef;
            dravalio.schoolmaster.db_out_in.Form1 dio = new dravalio.schoolmaster.db_out_in.Form1(1, this.Location, this.Size);
            dio.Ee_save_filename = filef;
            // Saves the listed files as one .smjt archive protected with the assembled key,
            // showing the given progress message.
            dio.savefile_progressbar_zip(filelist, "*.smjt|*.smjt", key, "자료를 파일로 저장하고 있습니다.", true);
        }
    }
}
