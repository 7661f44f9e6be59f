/*
 * Removes entries from groups stored in the Access tables tongnae and tong_h, and keeps both grids
 * of the form matched to the database. Menu handlers confirm, call backup_db_undoredo, then send
 * tongnae rows to outlist_jujae and tong_h rows to outlist_jujae_h. outlist_jujae deletes by seno
 * and restores the linked source-subject row from its 'レ'-joined snapshot; outlist_jujae_h deletes
 * by sgno. Most database methods come in pairs: one opens its own connection and the other reuses
 * an open one, so batches share a connection and refresh the grids once. The stok flag is cleared
 * during reloads and then restored, so comboBox1's change handler ignores changes made by code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.smhamsu;
namespace dravalio.schoolmaster.subj_tong
{
    public partial class popup_subj_edit : Form
    {

        /// <summary>
        /// Removes the entry selected in dataGridView2 from its group. Nothing changes unless the
        /// confirmation dialog returns OK, and the backup is taken before any row is read or
        /// deleted.
        /// </summary>
        private void 주제통합학습에서제외ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pop_confirm_outlist pp = new pop_confirm_outlist();
            if (pp.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            backup_db_undoredo();
            // Only the row of the first selected cell is used, so at least one cell must be
            // selected. Column 6 holds the seno of the tongnae row the entry belongs to.
            int sindex = dataGridView2.SelectedCells[0].RowIndex;
            string jiktae = dataGridView2[1, sindex].FormattedValue.ToString();
            string seno = dataGridView2[6, sindex].FormattedValue.ToString();
            // Rows that came from tong_h are removed by their Column6 sgno instead of by seno.
            // Passing true for both flags resets the selected grid row and reloads everything.
            if (is_hangsa_dv2(sindex))
            {
                string sgno = dataGridView2["Column6", sindex].FormattedValue.ToString();
                outlist_jujae_h(sgno, true, true);
                return;
            }
            // Passing true for click_gridview2 makes outlist_jujae reset the currently selected
            // dataGridView2 row in place rather than searching for it by seno.
            outlist_jujae(jiktae, seno, true, true, get_hakgi());            
        }

        /// <summary>
        /// Same flow for a row chosen in dataGridView1. Its columns follow load_data_subj_tong: 2
        /// is the subject, 6 the seno and 8 the sgno.
        /// </summary>
        private void 교과통합에서제외ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pop_confirm_outlist pp = new pop_confirm_outlist();
            if (pp.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            backup_db_undoredo();
            int sindex = dataGridView1.SelectedCells[0].RowIndex;
            string subj = dataGridView1[2, sindex].FormattedValue.ToString();
            string seno = dataGridView1[6, sindex].FormattedValue.ToString();
            string sgno = dataGridView1[8, sindex].FormattedValue.ToString();
            // The back colour set by load_data_subj_tong is the only marker of a tong_h row here,
            // so changing those colours elsewhere would send such rows down the tongnae path.
            if (dataGridView1.Rows[sindex].DefaultCellStyle.BackColor == hangsa_color || dataGridView1.Rows[sindex].DefaultCellStyle.BackColor == hangsa_color_junil)
            {
                outlist_jujae_h(sgno, true, true);
                return;
            }
            // click_gridview2 is false because the matching dataGridView2 row has to be found by
            // its seno.
            outlist_jujae(subj, seno, false, true, get_hakgi());            
        }

        /// <summary>
        /// Removes several entries at once. Every dataGridView1 row is flattened into one
        /// 'レ'-joined string for the pop_outlist_multi dialog, which hands back seno values in
        /// Ee_rr and sgno values in Ee_hh.
        /// </summary>
        private void 주제통합학습에서제외여러개ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<string> ss = new List<string>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                ss.Add(dataGridView1["Column_1", i].FormattedValue.ToString() +"レ" +
                                dataGridView1["Column_2", i].FormattedValue.ToString() + "レ" +
                                dataGridView1["Column_3", i].FormattedValue.ToString() + "レ" +
                                dataGridView1["Column_4", i].FormattedValue.ToString() + "レ" +
                                dataGridView1["Column_5", i].FormattedValue.ToString() + "レ" +
                                dataGridView1["Column_7", i].FormattedValue.ToString() + "レ" +
                                dataGridView1["Column9", i].FormattedValue.ToString() + "レ" +
                                dataGridView1["Column_ilsu", i].FormattedValue.ToString());
            }
            
            List<string> rr = new List<string>();
            List<string> hh = new List<string>();
            pop_outlist_multi pp = new pop_outlist_multi();
            pp.Ee_nae = ss;
            if (pp.ShowDialog() == DialogResult.OK)
            {
                rr = pp.Ee_rr;
                hh = pp.Ee_hh;
            }
            // A cancelled dialog leaves both lists empty, so the method returns before the backup
            // and before any connection is opened.
            if (rr.Count == 0 && hh.Count == 0)
            {
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            backup_db_undoredo();
            // The file name is built from the first character of comboBox3's text, so a text
            // starting with "2" opens sj2.mdb. comboBox3 must not be empty.
            string cons0 = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj";
            char hakb = comboBox3.Text[0];
            OleDbConnection Conn = new OleDbConnection(cons0 + hakb.ToString() + ".mdb");
            Conn.Open();
            OleDbConnection Connyt = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Connyt.Open();
            // dogrid is false in both loops, so each removal only touches the database through the
            // shared connections. subj is passed empty because outlist_jujae takes the subject
            // from the tongnae row it reads.
            if(rr.Count > 0)
            {                
                foreach (string r in rr)
                {
                    outlist_jujae("", r, false, false, Conn, Connyt);
                }
            }
            if(hh.Count > 0)
            {                
                foreach (string h in hh)
                {
                    outlist_jujae_h(h, false, false, Conn);
                }
            }
            Conn.Close();
            Connyt.Close();

            Cursor.Current = Cursors.WaitCursor;
            // The grids are reloaded only after this modal form closes, and only once for the
            // whole batch.
            dravalio.schoolmaster.apply_alldata.Form1 pp2 = new dravalio.schoolmaster.apply_alldata.Form1(508);
            pp2.ShowDialog();
            reload_data_sj(true);
            db_changed = true;
            printapply = true;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Set on a user click and cleared again at the end of comboBox1_SelectedIndexChanged.
        /// </summary>
        private void comboBox1_Click(object sender, EventArgs e)
        {
            combox1click = true;
        }

        /// <summary>
        /// Reloads dataGridView1 for the group picked in comboBox1. set_dae_title_items keeps
        /// bigTitleAnoList index-aligned with the combo items, so the selected index maps straight
        /// to an ano.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // stok is false while code repopulates or selects in comboBox1, so those changes do
            // not start a reload.
            if (!stok)
            {
                return;
            }
            // Any failure of the lookup or the load is swallowed, and the colouring and focus
            // below still run.
            try
            {
                anoc = bigTitleAnoList[comboBox1.SelectedIndex];
                load_data_subj_tong(anoc, hakgi);
            }
            catch { }            
            stok = true;
            set_selected_jujae_color_jindo_datagridview2();
            combox1click = false;
            dataGridView2.Focus();
        }

        /// <summary>
        /// Colours columns 0 to 3 of each dataGridView2 row that has a seno in column 6. The colour
        /// is now_jujae if that seno belongs to the group loaded in dataGridView1, and all_jujae
        /// otherwise. Rows whose Column_ilsu2 is "4" or "6", and rows with an empty seno, keep
        /// their colour.
        /// </summary>
        private void set_selected_jujae_color_jindo_datagridview2()
        {
            // stok is saved and restored rather than set back to true, so a caller that had
            // already cleared it stays cleared.
            bool oklie = stok;
            stok = false;
            try
            {
                for (int i = 0; i < dataGridView2.Rows.Count; i++)
                {
                    string ss = dataGridView2[6, i].FormattedValue.ToString();
                    string hhaaddd = dataGridView2["Column_ilsu2", i].FormattedValue.ToString();
                    if (ss != "")
                    {
                        if (selected_jujae_seno.Contains(ss))
                        {
                            if (hhaaddd != "4" && hhaaddd != "6")
                            {
                                dataGridView2[2, i].Style.BackColor = dataGridView2[3, i].Style.BackColor = dataGridView2[1, i].Style.BackColor = dataGridView2[0, i].Style.BackColor = now_jujae;
                            }
                        }
                        else
                        {
                            if (hhaaddd != "4" && hhaaddd != "6")
                            {
                                dataGridView2[2, i].Style.BackColor = dataGridView2[3, i].Style.BackColor = dataGridView2[1, i].Style.BackColor = dataGridView2[0, i].Style.BackColor = all_jujae;
                            }
                        }
                    }
                }
            }
            catch { }
            stok = oklie;
        }

        /// <summary>
        /// Delegates each row's colour to set_dv2_backcolor. An exception stops the loop and leaves
        /// the later rows unchanged.
        /// </summary>
        private void set_allcell_color_jindo_datagridview2()
        {
            try
            {
                for (int i = 0; i < dataGridView2.Rows.Count; i++)
                {
                    set_dv2_backcolor(i);
                }
            }
            catch { }
        }

        /// <summary>
        /// Keeps dataGridView2 pointed at the row matching the clicked dataGridView1 row.
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            auto_select_gridview2_from_dg1();
        }

        /// <summary>
        /// Header clicks arrive with a row or column index of -1 and are ignored. A double-click
        /// whose first selected cell is in column 1 is also ignored; every other cell opens
        /// edit_jujae_chasi.
        /// </summary>
        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if (dataGridView1.SelectedCells[0].RowIndex < 0)
            {
                return;
            }
            int cc = dataGridView1.SelectedCells[0].ColumnIndex;
            if (cc < 0)
            {
                return;
            }
            else if (cc == 1)
            {               
                return;
            }
            edit_jujae_chasi(); 
        }

        /// <summary>
        /// Selects the first dataGridView2 row whose Column6 equals the Column9 value of the
        /// selected dataGridView1 row, then scrolls so that row sits away from the top edge.
        /// </summary>
        private void auto_select_gridview2_from_dg1()
        {
	        if (dataGridView1.SelectedCells.Count == 0)
	        {
		        return;
	        }
            if (dataGridView1.RowCount == 0 || dataGridView2.RowCount == 0)
	        {
		        return;
	        }
	
	        int sindex = dataGridView1.SelectedCells[0].RowIndex;

            if (sindex < 0)
	        {
		        return;
	        }

            string sgno = dataGridView1["Column9", sindex].FormattedValue.ToString();
            // If comboBox2 is on an entry whose first character maps through fix_subjsave to a
            // different value than the row's subject, comboBox2 is reset to index 0 before
            // searching.
            if (comboBox2.SelectedIndex != 0)
	        {
                if (fix_subjsave(comboBox2.Text[0].ToString()) != fix_subjsave(dataGridView1[2, sindex].FormattedValue.ToString()))
		        {
			        comboBox2.SelectedIndex = 0;
		        }
	        }
	
	        for (int i = 0; i < dataGridView2.Rows.Count; i++)
	        {
                if (dataGridView2["Column6", i].FormattedValue.ToString() == sgno)
		        {
			        dataGridView2[3, i].Selected = true;
                    try
                    {
                        // Scrolls so the match sits five rows below the top, but only when row i+5
                        // exists. For example, i = 12 in a 30-row grid sets the first displayed
                        // row to 7. For i below 5 the index is negative, the setter throws, and
                        // the catch leaves the scroll as it was.
                        if (dataGridView2.Rows.Count > i + 5)
                        {
                            int pp = i - 5;
                            dataGridView2.FirstDisplayedScrollingRowIndex = pp;
                        }
                    }
                    catch { }
			        break;
		        }
	        }
        }

        /// <summary>
        /// Opens sj plus ahakgi plus .mdb for this call only; the overload below does the work.
        /// </summary>
        private void set_dae_title_items(string ahakgi)
        {
            OleDbConnection Conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + ahakgi + ".mdb");
            Conn.Open();
            set_dae_title_items(ahakgi, Conn);
            Conn.Close();
        }
        
        /// <summary>
        /// Fills comboBox1 with one item per tong row for the term, sorted by sigi then ano. It
        /// fills bigTitleAnoList with the matching ano values in the same order, so an item index
        /// maps directly to its ano. The query matches hakgi against the argument followed by "학기",
        /// so "1" selects rows stored as "1학기".
        /// </summary>
        private void set_dae_title_items(string ahakgi, OleDbConnection Conn)
        {
            bool oklie = stok; 
            stok = false;
            comboBox1.Items.Clear();
            bigTitleAnoList.Clear();

            OleDbCommand cmd = new OleDbCommand("Select big_title, ano From tong where hakgi = '"+ahakgi.Replace("'", "''")+
                                                "학기' order by sigi, ano", Conn);
            OleDbDataReader OleRead = cmd.ExecuteReader();
            while(OleRead.Read())
            {
                comboBox1.Items.Add(ahakgi + "학기 - " + OleRead[0].ToString());
                bigTitleAnoList.Add(OleRead[1].ToString());
            }
            OleRead.Close();
            
            if (comboBox1.Items.Count > 0)
            {
                // The saved daejujae_select_index is reused when it is still in range and reset to
                // 0 otherwise. With no rows, comboBox1 stays empty and anoc keeps its old value.
                if (comboBox1.Items.Count <= daejujae_select_index)
                {
                    daejujae_select_index = 0;
                }
                comboBox1.SelectedIndex = daejujae_select_index;
                anoc = bigTitleAnoList[comboBox1.SelectedIndex];
            }
            stok = oklie;            
        }
        
        /// <summary>
        /// Opens the term's sj file for this call only.
        /// </summary>
        private void load_data_subj_tong(string anoo, string ahakgi)
        {
            OleDbConnection Conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + ahakgi + ".mdb");
            Conn.Open();
            load_data_subj_tong(anoo, ahakgi, Conn);
            Conn.Close();
        }
        
        /// <summary>
        /// Rebuilds dataGridView1 for group anoo: tongnae rows first, then tong_h rows, then it
        /// sorts and colours the tong_h rows. Every loaded seno goes into selected_jujae_seno,
        /// which the dataGridView2 colouring reads.
        /// </summary>
        private void load_data_subj_tong(string anoo, string ahahkgi, OleDbConnection Conn)
        {
            if (ee_subjedit_all)
            {
                return;//반제 추가 모드이면 
            }

            bool oklie = stok;
            // The first visible row is captured before clearing so the scroll position can be put
            // back after reloading.
            int firstindex = dataGridView1.FirstDisplayedScrollingRowIndex;
            stok = false;
            dataGridView1.Rows.Clear();
            selected_jujae_seno.Clear();
            // An empty ano or an empty combo refills the combo and takes its current ano. If the
            // ano is still empty, the method stops after the label update.
            if (anoo == "" || comboBox1.Items.Count == 0)
            {
                set_dae_title_items(ahahkgi, Conn);
                anoo = anoc;
            }
            set_new_sisu_label(anoo, Conn);
            if (anoo == "")
            {
                return;
            }
            OleDbCommand cmd = new OleDbCommand("Select mmdd, yuil, gyosi, so_title, subj, sdan, ssub, stjun, seno, sno, sgno, sp3 From tongnae Where ano = " + anoo + " order by sgno", Conn);
            OleDbDataReader OleRead = cmd.ExecuteReader();
            
            while (OleRead.Read())           
            {
                // Dates are shown as mmdd, "(", yuil, ")-" and the period text from fix_chasi_p1.
                // The insert methods parse this same shape back, so the two must stay in step.
                string mdgs = OleRead[0].ToString() + "(" + OleRead[1].ToString() + ")-" + fix_chasi_p1(OleRead[2].ToString());
                // Column 10 holds "1" for tongnae rows, while tong_h rows put their sil value
                // there.
                dataGridView1.Rows.Add(new object[] {mdgs,OleRead[3].ToString(), OleRead[4].ToString(), OleRead[5].ToString(), OleRead[6].ToString(),
                                                     OleRead[7].ToString(), OleRead[8].ToString(), OleRead[9].ToString(), OleRead[10].ToString(), conv_4num(OleRead[10].ToString()), "1", OleRead[11].ToString()});
                selected_jujae_seno.Add(OleRead[8].ToString());
            }
            OleRead.Close();

            List<string> hsno = new List<string>();
            List<string> jsno = new List<string>();
            cmd = new OleDbCommand("Select mmdd, yuil, gyosi, so_title, subj, sdan, ssub, stjun, seno, sno, sgno, sil, sp3 From tong_h Where ano = " + anoo + " order by sgno", Conn);
            OleRead = cmd.ExecuteReader();
            string bgs;
            while (OleRead.Read())
            {
                bgs = OleRead[0].ToString() + "(" + OleRead[1].ToString() + ")-" + fix_chasi_p1(OleRead[2].ToString());
                dataGridView1.Rows.Add(new object[] {bgs, OleRead[3].ToString(), OleRead[4].ToString(), OleRead[5].ToString(), OleRead[6].ToString(),
                                                     OleRead[7].ToString(), OleRead[8].ToString(), OleRead[9].ToString(), OleRead[10].ToString(), conv_4num(OleRead[10].ToString()),
                                                     OleRead[11].ToString(), OleRead[12].ToString()});
                selected_jujae_seno.Add(OleRead[8].ToString());
                // A sil of "6" gives the row hangsa_color_junil; any other sil gives hangsa_color.
                // Both lists hold sgno values.
                if (OleRead[11].ToString() == "6")
                {
                    jsno.Add(OleRead[10].ToString());
                }
                else
                {
                    hsno.Add(OleRead[10].ToString());
                }
            }
            OleRead.Close();
            try
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = firstindex;
            }
            catch { }
            // After sorting, rows are coloured by looking up their Column9 value in the two sgno
            // lists, so the colour does not depend on load order.
            dataGridView1.Sort(Column12, System.ComponentModel.ListSortDirection.Ascending);
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                string sgno = dataGridView1["Column9", i].FormattedValue.ToString();
                if (hsno.Contains(sgno))
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = hangsa_color;
                }
                else if (jsno.Contains(sgno))
                {
                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = hangsa_color_junil;
                }
            }
            stok = oklie;
        }

        /// <summary>
        /// Opens a connection from ConStr for the duration of the insert and returns the new seno.
        /// </summary>
        private string insert_subj_tong_db(string ano, string subj, string sgno, string mm_ddy_uil_gyosi, string dan, string ssub, string sno)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            string seno = insert_subj_tong_db(ano, subj, sgno, mm_ddy_uil_gyosi, dan, ssub, sno, Conn);
            Conn.Close();
            return seno;
        }

        /// <summary>
        /// Copies the source-subject row sno into group ano as a new tongnae row, and stores a
        /// snapshot so outlist_jujae can restore the source row later. The source row must exist,
        /// because the reader is indexed without checking the result of Read.
        /// </summary>
        private string insert_subj_tong_db(string ano, string subj, string sgno, string mm_ddy_uil_gyosi, string dan, string ssub, string sno, 
                                           OleDbConnection Conn)
        {
            string subject = fix_subjsave(subj); 

            // Parses the display date shape from load_data_subj_tong. For "0315(A)-3" this gives
            // mmdd "0315", yuil "A", and fix_chasi_m1("3") for the period.
            string mmdds = mm_ddy_uil_gyosi.Split('(')[0];
	        string yuiils = mm_ddy_uil_gyosi.Split('(')[1][0].ToString();
            string gyosis = fix_chasi_m1(mm_ddy_uil_gyosi.Split('-')[1]);
	        string sp3 = "";
	
	        string sgs = "";
	        string sgt = "";
	        string sjun = "";
	        string stjun = "";
	
	        string bigo = "";
	        string ayoung = "";
	        string sp_t = "";
	        string sp1 = "";
	        string wwsub = ssub;
            string so_title = "";
            string sp2 = "";
            string sungch_fileseq = "";

            OleDbCommand cmd = new OleDbCommand("Select sdan, sgs, sgt, sjun, stjun, ayoung, sp_t, sp3, sp2, sp1 From " + subject + " Where sno = " + sno, Conn);
            OleDbDataReader OleRead = cmd.ExecuteReader();
            OleRead.Read();
            // w_nae holds sdan, sgs, sgt, sjun, stjun, ayoung, sp_t and sp3 in this order, joined
            // by 'レ'. outlist_jujae restores them by index 0 to 7, so the order must match there.
            // sp1 and sp2 are copied onto the new row but not into the snapshot.
            string wnaed = OleRead[0].ToString() + "レ" + OleRead[1].ToString() + "レ" + OleRead[2].ToString() + "レ" + OleRead[3].ToString() + "レ" + OleRead[4].ToString() + "レ" + OleRead[5].ToString() + "レ" + OleRead[6].ToString() + "レ" + OleRead[7].ToString();
	
	        sgs = OleRead[1].ToString();
            sgt = OleRead[2].ToString();
            sjun = OleRead[3].ToString();
            stjun = OleRead[4].ToString();
            sp3 = OleRead[7].ToString();
            sp2 = OleRead[8].ToString();
            sp1 = OleRead[9].ToString();
            ayoung = OleRead[5].ToString();
            sp_t = OleRead[6].ToString();
            OleRead.Close();
            // w_ssub receives the original ssub, which outlist_jujae writes back later. The wwsub
            // column receives so_title, which is empty here, so a later removal makes no
            // insert_sjindo_hapded calls for this row.
            cmd = new OleDbCommand("insert into tongnae (ano, sgno, mmdd, yuil, gyosi, subj, sdan, ssub, w_ssub, w_nae, sno, sgs, sgt, sjun, stjun, ayoung, bigo, sp_t, sp3, sp2, sp1, wwsub, idx) values(" + ano + ", " + sgno + ", '" + mmdds + "', '" + yuiils + "', '" + gyosis + "', '" + subj.Replace("'", "''") + "', '" + dan.Replace("'", "''") + "', '" + ssub.Replace("'", "''") + "', '" + wwsub.Replace("'", "''") + "', '" + wnaed.Replace("'", "''") + "', " + sno + ", '" + sgs.Replace("'", "''") + "', '" + sgt.Replace("'", "''") + "', '" + sjun.Replace("'", "''") + "', '" + stjun.Replace("'", "''") + "', '" + ayoung.Replace("'", "''") + "', '" + bigo.Replace("'", "''") + "', '" + sp_t.Replace("'", "''") + "', '" + sp3.Replace("'", "''") + "', '" + sp2.Replace("'", "''") + "', '" + sp1.Replace("'", "''") + "', '" + so_title.Replace("'", "''") + "', '" + sungch_fileseq + "')", Conn);
	        cmd.ExecuteNonQuery();

	        // The new key is taken as the highest seno in the group, which assumes the row just
	        // inserted got the largest value. It is also added to selected_jujae_seno so the grid
	        // colouring includes it.
	        cmd = new OleDbCommand("Select seno From tongnae Where ano = " + ano + " order by seno desc ", Conn);
	        OleRead = cmd.ExecuteReader();
	        OleRead.Read();
	        string seno = OleRead[0].ToString();
	        OleRead.Close();
	        selected_jujae_seno.Add(seno);
	        return seno;
        }

        /// <summary>
        /// Opens a connection from ConStr for the duration of the insert.
        /// </summary>
        private string insert_hangsa_tong_db(string ano, string subj, string sgno, string mm_ddy_uil_gyosi, string dan, string ssub, string sno,
                                             string ilsu, string spt, string sungch)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            string seno = insert_hangsa_tong_db(ano, subj, sgno, mm_ddy_uil_gyosi, dan, ssub, sno, ilsu, spt, sungch, Conn);
            Conn.Close();
            return seno;
        }

        /// <summary>
        /// Adds a tong_h row for sgno to group ano, using the same date parsing as
        /// insert_subj_tong_db. ilsu is stored as sil and sungch as sp3.
        /// </summary>
        private string insert_hangsa_tong_db(string ano, string subj, string sgno, string mm_ddy_uil_gyosi, string dan, string ssub, string sno,
                                             string ilsu, string spt, string sungch, 
                                             OleDbConnection Conn)
        {            
            OleDbDataReader nReaderm = null;

            string mmdds = mm_ddy_uil_gyosi.Split('(')[0];
            string yuiils = mm_ddy_uil_gyosi.Split('(')[1][0].ToString();
            string gyosis = fix_chasi_m1(mm_ddy_uil_gyosi.Split('-')[1]);
            string ilsud = ilsu;
            string stjun = "";
            string ayoung = "";
            string sub = "";

            if (ilsu == "6")//중간에 잘라서 하는걸 대비. sgno는 유일해야해..
            {
                ssub = "";
                subj = "행사";
            }
            else
            {
                // For any other ilsu, stjun comes from table 행 by sgno.
                stjun = get_hangsa_bigo(sgno, Conn);
            }
            // For ilsu "6", dan doubles as w_ssub. Otherwise ayoung and sub come from the last 행
            // row with this sgno, and stay empty when none matches.
            if (ilsud == "6")
            {
                sub = dan;
            }
            else
            {
                OleDbCommand chgccmd = new OleDbCommand("Select ayoung, sub From 행 Where sgno = '" + sgno.Replace("'", "''") + "'", Conn);
                nReaderm = chgccmd.ExecuteReader();
                while (nReaderm.Read())
                {
                    ayoung = nReaderm[0].ToString();
                    sub = nReaderm[1].ToString();
                }
                nReaderm.Close();
            }
            
            OleDbCommand insert_coms = new OleDbCommand("insert into tong_h (ano, sdan, ssub, sgno, subj, sp_t, mmdd, yuil, gyosi, w_ssub, sil, sp3, ayoung, stjun) " +
                                                        "values('" + ano + "', '" + dan.Replace("'", "''") + "', '" + ssub.Replace("'", "''") + "', " + sgno + ", " +
                                                        "'" + subj.Replace("'", "''") + "', '" + spt.Replace("'", "''") + "', '" + mmdds + "', '" + yuiils + "', " +
                                                        "'" + gyosis + "', '" + sub.Replace("'", "''") + "', '" + ilsud + "', '" +sungch.Replace("'", "''") + "', '" + ayoung.Replace("'", "''") + "', '" + stjun.Replace("'", "''") + "')", Conn);
            insert_coms.ExecuteNonQuery();

            string sem = "";
            // Returns the highest seno for the group, or an empty string when the group has no
            // tong_h rows, and records it in selected_jujae_seno.
            OleDbCommand tbcmd = new OleDbCommand("Select seno From tong_h Where ano = " + ano + " order by seno desc ", Conn);
            nReaderm = tbcmd.ExecuteReader();
            while (nReaderm.Read())
            {
                sem = nReaderm[0].ToString();
                break;
            }
            nReaderm.Close();
            selected_jujae_seno.Add(sem);
            return sem;
        }

        /// <summary>
        /// Returns stjun from the last 행 row whose sgno matches, or an empty string when none does.
        /// </summary>
        private string get_hangsa_bigo(string sgno, OleDbConnection Connsj)
        {
            string stjun = "";
            OleDbCommand nCmdd = new OleDbCommand("Select stjun From 행 Where sgno  = '" + sgno.Replace("'", "''") + "'", Connsj);
            OleDbDataReader nReaderm = nCmdd.ExecuteReader();
            while (nReaderm.Read())
            {
                stjun = nReaderm[0].ToString();
            }
            nReaderm.Close();
            return stjun;
        }

        private string insert_subj_tong_db_core(string ano, string subj, string sgno, string mmdd, string yuil, string gyosi, string dan, string ssub, string sno, string wnae, string page, string page2, string junbimul, string bigo, string ayoung
                                                 , string spt, string sotitle, string sungch)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            string sem = insert_subj_tong_db_core(ano, subj, sgno, mmdd, yuil, gyosi, dan, ssub, sno, wnae, page, page2, junbimul, bigo, ayoung
                                                 , spt, sotitle, sungch, Conn);
            Conn.Close();
            return sem;
        }

        /// <summary>
        /// Inserts a tongnae row with every field supplied by the caller. ssub fills both ssub and
        /// w_ssub; page, page2, junbimul and bigo go into sgs, sgt, sjun and stjun; sungch goes
        /// into sp3. Unlike the other insert methods, it leaves selected_jujae_seno unchanged and
        /// just returns the highest seno for the group.
        /// </summary>
        private string insert_subj_tong_db_core(string ano, string subj, string sgno, string mmdd, string yuil, string gyosi, string dan, string ssub, string sno, string wnae, string page, string page2, string junbimul, string bigo, string ayoung
                                                 , string spt, string sotitle, string sungch, OleDbConnection Conn)
        {
            OleDbCommand insert_coms = new OleDbCommand("insert into tongnae (ano, sgno, mmdd, yuil, gyosi, subj, sdan, ssub, w_ssub, sno, w_nae, sgs, sgt, sjun, stjun, ayoung, sp_t, so_title, sp3) " +
                    "values(" + ano + ", " + sgno + ", '" + mmdd + "', '" + yuil + "', '" + gyosi + "', '" + subj.Replace("'", "''") + "', '" + dan.Replace("'", "''") + "', '" + ssub.Replace("'", "''") +
                    "', '" + ssub.Replace("'", "''") + "', " + sno + ", " +
                    "'" + wnae.Replace("'", "''") + "', " + "'" + page.Replace("'", "''") + "','" + page2.Replace("'", "''") + "','" + junbimul.Replace("'", "''") + "','" + bigo.Replace("'", "''") + "','" + ayoung.Replace("'", "''") + "', '" + spt.Replace("'", "''") + "', '" + sotitle.Replace("'", "''") + "', " +
                    "'" + sungch.Replace("'", "''") + "')", Conn);
            insert_coms.ExecuteNonQuery();

            OleDbCommand tbcmd = new OleDbCommand("Select seno From tongnae Where ano = " + ano + " order by seno desc ", Conn);

            OleDbDataReader nReaderm = tbcmd.ExecuteReader();
            nReaderm.Read();
            string sem = nReaderm[0].ToString();
            nReaderm.Close();
            return sem;
        }

        /// <summary>
        /// Links a source-subject row to a tongnae row by setting sp_i, which outlist_jujae later
        /// matches by seno, and clears sp1. spi and sno are placed unquoted, so both must be
        /// numeric text.
        /// </summary>
        private void edit_sj_sp_i(string subj, string sno, string spi, OleDbConnection Conn)
        {
            OleDbCommand nCmd = new OleDbCommand("update " + fix_subjsave(subj) + " set sp_i =" + spi + ", sp1 = '' where sno = " + sno, Conn);
            nCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Opens the term's sj file and year_table.mdb for one removal and closes both afterwards.
        /// </summary>
        public void outlist_jujae(string subj, string seno, bool click_gridview2, bool dogrid, string hakgii)
        {
            OleDbConnection Conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj" + hakgii + ".mdb");
            Conn.Open();            
            OleDbConnection Connyt = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Connyt.Open();
            outlist_jujae(subj, seno, click_gridview2, dogrid, Conn, Connyt);
            Conn.Close();
            Connyt.Close();
        }

        /// <summary>
        /// Deletes tongnae row seno, updates the year table for its sgno, then deals with the
        /// source-subject rows linked through sp_i. When jujaebok in smm.ini is "0", it only clears
        /// sp_i. Otherwise a snapshot of at least 8 fields restores the linked row, and a shorter
        /// one deletes it and adds a "학기말 총정리" row. With dogrid false, the grids and stok are left
        /// alone so batch callers can refresh once.
        /// </summary>
        public void outlist_jujae(string subj, string seno, bool click_gridview2, bool dogrid,
                                  OleDbConnection Conn, OleDbConnection Conny)
        {
            string tol = inicls.IniControl.getIni(@".\smm.ini", @"setm", @"jujaebok");
            bool labeling = true;
            if (tol == "0")
            {
                labeling = false;
            }
            bool oklie = stok;
            if (dogrid)
            {
                stok = false;
                this.Cursor = Cursors.AppStarting;
            }

            string dann = "";
            string ssubb = "";
            string naee = "";
            string wset = "";
            string setheme = "";
            string sgno = "";
            
            // Only the first matching row is read. If none exists, the fields stay empty and subj
            // keeps the caller's value.
            string cons = "Select w_ssub, w_nae, wwsub, subj, sdan, ssub, sgno From tongnae where seno = " + seno;
            OleDbCommand cmd3 = new OleDbCommand(cons, Conn);
            OleDbDataReader OleRead = cmd3.ExecuteReader();
            while (OleRead.Read())
            {
                wset = OleRead[0].ToString();
                naee = OleRead[1].ToString();
                setheme = OleRead[2].ToString();
                subj = OleRead[3].ToString();
                dann = OleRead[4].ToString();
                ssubb = OleRead[5].ToString();
                sgno = OleRead[6].ToString();
                break;
            }
            OleRead.Close();
            cons = "delete from tongnae where seno = " + seno;
            OleDbCommand cmd = new OleDbCommand(cons, Conn);
            cmd.ExecuteNonQuery();
            set_jujaetonghap_yeartable(sgno, false, Conny);

            int sindex = 0;
            try
            {
                if (dogrid)
                {
                    sindex = dataGridView2.SelectedCells[0].RowIndex;
                }
            }
            catch { }

            // An empty or missing w_nae splits to a single element, which sends the removal to the
            // branch that deletes the source row instead of restoring it.
            string[] naer = naee.Split(new char[] { 'レ' });
            if (naer.Length >= 8 && labeling)//그해 교과통합학습이 삭제되었는데 isidx6으로 주제통합만 삭제하면 드롭박스가 늘어나는 버그가 생김.
            {
                // Writes the snapshot back field by field, restores ssub from w_ssub, and clears
                // sp_i on every row whose sp_i is this seno.
                cons = "update " + fix_subjsave(subj) + " set sp_i = null, ssub = '" + wset.Replace("'", "''") + "', sdan = '" + naer[0].Replace("'", "''") + "', " +
                "sgs = '" + naer[1].Replace("'", "''") + "', sgt = '" + naer[2].Replace("'", "''") + "', sjun = '" + naer[3].Replace("'", "''") + "'," +
                " stjun = '" + naer[4].Replace("'", "''") + "', ayoung = '" + naer[5].Replace("'", "''") + "', sp_t = '" + naer[6].Replace("'", "''") + "'," +
                "sp3 = '" + naer[7].Replace("'", "''") + "'  where sp_i = " + seno;
                cmd = new OleDbCommand(cons, Conn);
                cmd.ExecuteNonQuery();
                if (ssubb != wset)  //지도안을 통해 새로 생성된 경우.
                {
                    // Removes only the first row of the subject's cc table whose dan and nae equal
                    // the tongnae row's sdan and ssub.
                    cons = "Select sno From " + fix_subjsave(subj) + "cc Where dan = '" + dann.Replace("'", "''") + "' and nae = '" + ssubb.Replace("'", "''") + "'";
                    OleDbCommand cm = new OleDbCommand(cons, Conn);
                    OleRead = cm.ExecuteReader();
                    while (OleRead.Read())
                    {
                        cons = "delete from " + fix_subjsave(subj) + "cc where sno = " + OleRead[0].ToString();
                        cmd = new OleDbCommand(cons, Conn);
                        cmd.ExecuteNonQuery(); 
                        break;
                    }
                    OleRead.Close();
                }
                if(setheme != "")
                {
                    // wwsub holds 'コ'-separated entries, and each one is passed to
                    // insert_sjindo_hapded.
                    string[] sungs = setheme.Split(new char[] { 'コ' });
                    foreach (string s in sungs)
                    {
                        insert_sjindo_hapded(s, Conn);
                    }
                }
                // With click_gridview2, the selected dataGridView2 row is reset; otherwise the
                // first row whose column 6 equals seno is reset. Either way its cell colours
                // return to the row default, its seno is cleared, and column 3 shows the restored
                // ssub.
                if (dogrid)
                {
                    int uppy = 0;
                    if (click_gridview2)
                    {
                        sindex = dataGridView2.SelectedCells[0].RowIndex;
                        dataGridView2[2, sindex].Style.BackColor = dataGridView2[3, sindex].Style.BackColor = dataGridView2[1, sindex].Style.BackColor = dataGridView2[0, sindex].Style.BackColor = dataGridView2.Rows[sindex].DefaultCellStyle.BackColor;
                        dataGridView2[6, sindex].Value = "";
                        dataGridView2[3, sindex].Value = wset;
                        uppy = sindex;
                    }
                    else
                    {
                        for (int i = 0; i < dataGridView2.Rows.Count; i++)
                        {
                            if (dataGridView2[6, i].FormattedValue.ToString() == seno)
                            {
                                dataGridView2[2, i].Style.BackColor = dataGridView2[3, i].Style.BackColor = dataGridView2[1, i].Style.BackColor = dataGridView2[0, i].Style.BackColor = dataGridView2.Rows[i].DefaultCellStyle.BackColor;
                                dataGridView2[6, i].Value = "";
                                dataGridView2[3, i].Value = wset;
                                uppy = i;
                                break;
                            }
                        }
                    }
                    // When the restored sgs is one of these names, column 1 shows the name's first
                    // character and column 2 shows the restored sdan.
                    if (naer[1] == "자율활동" || naer[1] == "동아리활동" || naer[1] == "봉사활동" || naer[1] == "진로활동" || naer[1] == "안전한생활")
                    {
                        dataGridView2[1, uppy].Value = naer[1][0].ToString();
                        dataGridView2[2, uppy].Value = naer[0];
                    }
                }
            }
            else if(labeling)
            {
                // This branch deletes the linked rows and appends a summary row at row count plus
                // 2, then renumbers all sno values from 1 in sno order. For example, if 19 rows
                // remain after the delete, the new row gets sno 21, and the renumbering closes any
                // gaps to give 1 to 20.
                string tabb = fix_subjsave(subj);
                cons = "delete from " + tabb + " where sp_i = " + seno;
                cmd = new OleDbCommand(cons, Conn);
                cmd.ExecuteNonQuery();
                cons = "Select count(sno) From " + tabb;
                cmd = new OleDbCommand(cons, Conn); 
                int nums = (int)cmd.ExecuteScalar() + 2;
                cons = "insert into " + tabb + "(sno, sdan, ssub, scs, sct) values(" + nums.ToString() + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                // Table 통 also records the subject in ayoung, and table 창 records the full name
                // from convert_to_fullname in sgs.
                if (tabb == "통")
                {
                    cons = "insert into " + tabb + "(sno, ayoung, sdan, ssub, scs, sct) values(" + nums.ToString() + ", '" + subj.Replace("'", "''") + "', '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1')";
                }
                else if (tabb == "창")
                {
                    string bigos0 = smhamsu.ContinueNameHelper.convert_to_fullname(subj);
                    cons = "insert into " + tabb + "(sno, sdan, ssub, scs, sct, sgs) values(" + nums.ToString() + ", '학기말 총정리', '한 학기 동안 배운 내용 총정리하기', '1', '1', '" + bigos0.Replace("'", "''") + "')";
                }
                cmd = new OleDbCommand(cons, Conn);
                cmd.ExecuteNonQuery();
                int seq = 1;
                cons = "Select sno From " + tabb + " order by sno";
                OleDbCommand cmd2 = new OleDbCommand(cons, Conn);
                OleRead = cmd2.ExecuteReader();
                while (OleRead.Read())
                {
                    cons = "update " + tabb + " set sno  = " + seq.ToString() + " where sno = " + OleRead[0].ToString();
                    cmd = new OleDbCommand(cons, Conn);
                    cmd.ExecuteNonQuery();
                    seq++;
                }
                OleRead.Close();
                // After renumbering, 창 and 통 each get their own follow-up recalculation.
                if (tabb == "창")
                {
                    apply_changche_jindo(null, Conn, hakgi);
                }
                if (tabb == "통")
                {
                    set_yeartime_tong(Conny, Conn);
                }
            }
            else
            {
                // With jujaebok "0" only the link is dropped; the source row's fields are not
                // restored.
                cons = "update " + fix_subjsave(subj) + " set sp_i = null where sp_i = " + seno;
                cmd = new OleDbCommand(cons, Conn);
                cmd.ExecuteNonQuery();
            }

            // Runs on every path, with or without a grid refresh.
            setting_con_chasi_fix("", "", Conn);
            // dataGridView1 is reloaded first because that refills selected_jujae_seno, which the
            // dataGridView2 colouring reads afterwards.
            if (dogrid)
            {
                load_data_subj_tong(anoc, hakgi, Conn);
                load_data_sj(Conny, Conn);
                adjust_jujae_mmdd_gridviewcell(Conn);
                set_selected_jujae_color_jindo_datagridview2();
                setting_dv2_firstindex();
                select_jujae_selected_sell();
                db_changed = true;
                printapply = true;
                stok = oklie;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens a connection from ConStr rather than the term-specific file, for a single tong_h
        /// removal.
        /// </summary>
        public void outlist_jujae_h(string sgno, bool click_gridview2, bool dogrid)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            outlist_jujae_h(sgno, click_gridview2, dogrid, Conn);
            Conn.Close();            
        }

        /// <summary>
        /// Deletes every tong_h row with this sgno and swallows database errors; unlike
        /// outlist_jujae, it touches no source-subject table or year table. With dogrid it reloads
        /// dataGridView1, and dataGridView2 only when click_gridview2 is true, so the multi-remove
        /// path relies on its own final reload.
        /// </summary>
        public void outlist_jujae_h(string sgno, bool click_gridview2, bool dogrid,
                                    OleDbConnection Conn)
        {
            bool oklie = stok;
            if (dogrid)
            {
                stok = false;
                this.Cursor = Cursors.AppStarting;
            }
            string cons;                                    
            OleDbCommand cmd;
            try
            {
                cons = "delete from tong_h where sgno = " + sgno;
                cmd = new OleDbCommand(cons, Conn);
                cmd.ExecuteNonQuery();
            }
            catch { }
           
            if (dogrid)
            {
                load_data_subj_tong(anoc, hakgi, Conn);
                if (click_gridview2)
                {
                    load_data_sj(null, Conn);
                    adjust_jujae_mmdd_gridviewcell(Conn);
                    set_selected_jujae_color_jindo_datagridview2();
                    setting_dv2_firstindex();
                    select_jujae_selected_sell();
                }
                db_changed = true;
                printapply = true;
                stok = oklie;
                if (dogrid)
                {
                 this.Cursor = Cursors.Default;
                }
            }
        }
    }
}
