/*
 * Event handlers and helpers for one partial form that switch the selected subject and semester,
 * save those choices to ini files, and reload the grid through load_data. Alternate table names
 * are found by scanning Access table names for a subject prefix, and a chosen one is copied over
 * the current subject's table after a backup. The other shared state is a per-grade letter string
 * in smm.ini, in which one letter per subject picks the selected publisher entry. Flags such as
 * stok, copy_newjindo, gumjung_copy and jindo_jj_can gate these steps. After most changes, a true
 * result from set_ldb_fix(false) closes the form with reload_from set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.exc_jindo;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.kjuclass;
using System.Windows.Forms;

namespace dravalio.schoolmaster.edjindo2_form
{
	public sealed partial class edjindo : System.Windows.Forms.Form
	{
		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Runs on every subject change, and resets gumjung_copy and isfirstclick first so that
            // no earlier publisher edit or click state carries over to the new subject.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            gumjung_copy = false;
            isfirstclick = true;
			if (stok)
			{
                // In homeroom mode the combo text holds grade and class. "창체" and "창체-0-0" map to
                // the fixed key "0창_0" with grade "0". Any other entry takes its grade from the
                // fourth character, so the text must be at least four characters long. Both the
                // key and the combo index go to sj.ini so the choice can be restored later.
                if (isjundam)
                {
                    if (comboBox1.Text == "창체" || comboBox1.Text == "창체-0-0")
                    {
                        selected_subj = "0창_0";
                        ayear = "0";
                    }
                    else
                    {
                        selected_subj = get_jundam_st(comboBox1.Text);
                        ayear = comboBox1.Text[3].ToString();
                    }
                    inicls.IniControl.setIni(".\\sj.ini", "subjindo", "subj", selected_subj);
                    inicls.IniControl.setIni(".\\sj.ini", "subjindo", "subjindex", comboBox1.SelectedIndex.ToString());
                }
                else
                {
                    // Outside homeroom mode the subject key is only the first character of the
                    // combo text, and ayear is left as it was.
                    selected_subj = comboBox1.Text[0].ToString();
                    inicls.IniControl.setIni(".\\sj.ini", "subjindo", "subj", selected_subj);
                    inicls.IniControl.setIni(".\\sj.ini", "subjindo", "subjindex", comboBox1.SelectedIndex.ToString());
                }


                // ttemp is cleared only while set_jindo_sisu runs and is set back before
                // load_data, so code that reads ttemp can tell this recompute apart from normal
                // edits.
                ttemp = false;
                set_jindo_sisu();
                ttemp = true;
                
                load_data();
			}

            // Publisher state is refreshed after load_data, so set_gumjung_subj reads the ayear
            // set above.
            if (canedit_gumjung)
            {
                if (isjundam)
                {
                    set_hak_gumjunjong();
                }
                set_gumjung_subj();
            }
            load_jindo_joungyou();
            set_tonghap_sisu();
            dataGridView1.Focus();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // If set_ldb_fix(false) returns true, the form closes with reload_from set.
            // sj_update_info(10) still runs after Close is requested.
            if (false != set_ldb_fix(false))
            {
                reload_from = true;
                Close();
            }
            sj_update_info(10);
        }

        private void radioButton_hak1_CheckedChanged(object sender, System.EventArgs e)
		{
            // One handler covers both semester buttons, because CheckedChanged fires on hak1
            // whether it is checked or unchecked. hak1.Checked decides which semester is active.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            gumjung_copy = false;
            isfirstclick = true;
            set_hakgiidx();

			if (radioButton_hak1.Checked)
			{
				radioButton_hak1.ForeColor = Color.Crimson;
				radioButton_hak1.Font = new Font(this.Font, FontStyle.Bold);
                radioButton_hak2.ForeColor = Color.Black;
				radioButton_hak2.Font = new Font(this.Font, FontStyle.Regular);
				// The semester picks the database for ConStr1: sj1.mdb for semester 1 and sj2.mdb
				// for semester 2. save_db later opens this same string.
				ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
				if (stok) { inicls.IniControl.setIni(".\\usd.ini", "login", "hakgi", "1"); }
                selected_hakgi = "1";
            }
			else
			{
                radioButton_hak2.ForeColor = Color.Crimson;
				radioButton_hak2.Font = new Font(this.Font, FontStyle.Bold);
                radioButton_hak1.ForeColor = Color.Black;
				radioButton_hak1.Font = new Font(this.Font, FontStyle.Regular);
				ConStr1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
				if (stok) { inicls.IniControl.setIni(".\\usd.ini", "login", "hakgi", "2"); }
                selected_hakgi = "2";
            }

            // The homeroom subject list depends on the semester, so it is rebuilt. The old index
            // is kept when the new list is long enough, otherwise the first entry is selected. For
            // example, index 5 with 4 items falls back to 0.
            if (isjundam)
            {
                int cidx = comboBox1.SelectedIndex;
                set_combox_subjlist();
                if(comboBox1.Items.Count > cidx)
                {
                    comboBox1.SelectedIndex = cidx;
                }
                else
                {
                    comboBox1.SelectedIndex = 0;
                }

            }



			// set_jindo_sisu and set_tonghap_sisu run only outside homeroom mode. In homeroom mode
			// the reload rests on load_data and load_jindo_joungyou.
			if (stok)
            {
                ttemp = false;
                if (!isjundam)
                {
                    set_jindo_sisu();
                }
                
                load_data();
                set_dell_rowbutton();
                ttemp = true;
				
				if(!isjundam) { set_tonghap_sisu(); }
				load_jindo_joungyou();
				dataGridView1.Focus();
			}

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }





        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void load_jindo_joungyou()
        {
            // Uses the first character of the combo text as the subject and the current ayear.
            string asubj = comboBox1.Text[0].ToString();
            if (isjundam)
            {
                asubj = comboBox1.Text[0].ToString();
            }

            string ayearr = this.ayear;

            load_jindo_joungyou(asubj, ayearr);


        }




        private void load_jindo_joungyou(string subj, string ayearr)
        {
            // Table names match when they contain the prefix ayear + subject + publisher part +
            // "_". The semester radio picks whether sjall1.mdb or sjall2.mdb is scanned.
            string asubj = ayearr + subj + dravalio.schoolmaster.smhamsu.SubjectNameHelper.get_gumjungsubj(ayearr, subj) + "_";

            string hakggi = "1";
            if (radioButton_hak2.Checked)
            {
                hakggi = "2";
            }

            string conStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall1.mdb";
            if (hakggi == "2")
            {
                conStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sjall2.mdb";
            }

            // The list is cleared first, so a failed scan leaves only what was added before the
            // failure.
            this.jindo_joungryo.Clear();


            System.Data.OleDb.OleDbConnection jindo_con = new System.Data.OleDb.OleDbConnection(conStr);
            jindo_con.Open();




			// The restrictions array keeps only user tables, and column 2 of each schema row is
			// the table name.
			System.Data.DataTable dbSchema = jindo_con.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			
			for (int i = 0; i < dbSchema.Rows.Count; i++)
            {
                string tablename1 = dbSchema.Rows[i].ItemArray[2].ToString();
                // Names containing "TMPCLP" are skipped. So are names ending in "cc" or "mm". The
                // variant name is the segment after the first underscore. For a table "P_증1",
                // where P has no underscore, the name is "증1". Any exception from a name is
                // swallowed and that table is skipped.
                if (!tablename1.Contains("TMPCLP") && tablename1.Contains(asubj) )
                {
                    try
                    {
                        string ll = tablename1.Substring(tablename1.Length - 2);
                        if (ll != "cc" && ll != "mm")
                        {

                            this.jindo_joungryo.Add(tablename1.Split(new char[] { '_' })[1]);
                        }
                    }
                    catch { }
                }
            }

            jindo_con.Close();
            // Sorting before the insert keeps "기본" at index 0 whatever the other names are. The
            // list therefore always has at least one entry.
            this.jindo_joungryo.Sort();
            this.jindo_joungryo.Insert(0, "기본");


            // copy_newjindo is cleared so that no copy runs until the user picks a variant again.
            copy_newjindo = false;

            set_jindo_jj();

        }





        /// <summary>
        /// Maps jindo_joungryo onto the context menu in order. Item i shows name i, and items
        /// beyond the list are hidden. "기본" gets the pojun image in red, names containing "증" get
        /// plus in green, names containing "감" get minus in blue, and the rest have no image and
        /// black text. Names beyond the number of menu items get no item.
        /// </summary>
        private void set_contextmenu6_item()
        {
            int cnt = jindo_joungryo.Count;

            for (int i = 0; i < contextMenuStrip6.Items.Count; i++)
            {
                if (i < cnt)
                {
                    contextMenuStrip6.Items[i].Visible = true;
                    contextMenuStrip6.Items[i].Text = jindo_joungryo[i];

                    if (jindo_joungryo[i] == "기본")
                    {
                        contextMenuStrip6.Items[i].Image = img("imag\\pojun");
                        contextMenuStrip6.Items[i].ForeColor = Color.Red;
                    }
                    else if (jindo_joungryo[i].Contains("증"))
                    {
                        contextMenuStrip6.Items[i].Image = img("imag\\plus");
                        contextMenuStrip6.Items[i].ForeColor = Color.Green;
                    }
                    else if (jindo_joungryo[i].Contains("감"))
                    {
                        contextMenuStrip6.Items[i].Image = img("imag\\minus");
                        contextMenuStrip6.Items[i].ForeColor = Color.Blue;
                    }
                    else
                    {
                        contextMenuStrip6.Items[i].Image = null;
                        contextMenuStrip6.Items[i].ForeColor = Color.Black;
                    }
                }
                else
                {
                    contextMenuStrip6.Items[i].Visible = false;
                }
            }
        }

        private void set_jindo_jj()
        {
                comboBox_jj.Items.Clear();

                // With only "기본" the combo holds that single entry. Otherwise a "진도표 종류" header
                // comes first, followed by every name including "기본", so combo index i+1 matches
                // list index i.
                if (jindo_joungryo.Count == 1)
                {
                    comboBox_jj.Items.Add("기본");
                }
                else
                {
                    comboBox_jj.Items.Add("진도표 종류");
                    for (int i = 0; i < jindo_joungryo.Count; i++)
                    {
                        comboBox_jj.Items.Add(jindo_joungryo[i]);
                    }

                }

                // jindo_jj_can is cleared around the programmatic reset to index 0, so the commit
                // handler returns early on it.
                jindo_jj_can = false;
                comboBox_jj.SelectedIndex = 0;
                jindo_jj_can = true;
        }

        private void comboBox_jj_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (!jindo_jj_can)
            {
                dataGridView1.Focus();
                return;
            }
            // The header entry and homeroom "창체" or is_chang_y subjects only refocus the grid,
            // with no copy.
            if (comboBox_jj.Text == "진도표 종류")
            {
                dataGridView1.Focus();
                return;
            }

            if (isjundam)
            {
                if (comboBox1.Text.Contains("창체"))
                {
                    dataGridView1.Focus();
                    return;
                }

                if (is_chang_y(comboBox1.Text[0].ToString()))
                {
                    dataGridView1.Focus();
                    return;
                }
            }

            // A three-button confirm dialog. "No" and "Cancel" both reset the combo to its first
            // entry under the guard flag and return without copying. Only "Yes" goes on to the
            // copy.
            kjuclass.Form1 p = new kjuclass.Form1(2, true, "《 " + comboBox_jj.Text + " 》진도표로 바꾸시겠습니까?", "예", "아니오", "취소", kjuclass.Form1.poptext_aligion.center);
            p.kju_margin_x = 20;
            p.kju_image_view = true;
            p.kju_image_size = new Size(40, 40);
            p.kju_image = kjuclass.Form1.image_selection.how;
            p.kju_Parent_location = this.Location;
            p.kju_Parent_size = this.Size;
            p.kju_X_move = -10;
            DialogResult dr = p.ShowDialog();
            if (dr == DialogResult.No)
            {
                jindo_jj_can = false;
                comboBox_jj.SelectedIndex = 0;
                jindo_jj_can = true;
                return;

            }
            else if (dr == DialogResult.Cancel)
            {
                jindo_jj_can = false;
                comboBox_jj.SelectedIndex = 0;
                jindo_jj_can = true;
                return;
            }
            p.Dispose();




            // copy_newjindo must be true before load_jindo_joung, because copy_current_subj_jindo
            // does nothing while the flag is false.
            copy_newjindo = true;
            load_jindo_joung(comboBox_jj.Text);
            dataGridView1.Focus();

           
            if (false != set_ldb_fix(false))
            {
                reload_from = true;
                Close();
            }

        }

        private void 표준ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The clicked menu item's text is the variant name, so one handler can serve every
            // entry shown by set_contextmenu6_item.
            ToolStripMenuItem ss = (ToolStripMenuItem)sender;
            string selected_jindojoung = ss.Text;
            copy_newjindo = true;
            load_jindo_joung(selected_jindojoung);
        }

        /// <summary>
        /// Does nothing unless stok is true. Order matters here: cell selection and backup_temp run
        /// before the copy overwrites the current table. Then the dependent data is cleared, the
        /// all-data apply dialog is shown, and finally load_data and the dirty flags refresh the
        /// grid and mark it for saving.
        /// </summary>
        private void load_jindo_joung(string selected_jindojoung)
        {
            gumjung_copy = false;
            isfirstclick = true;

            if (stok)
            {

                re_select_cells(true);

                backup_temp();

                copy_current_subj_jindo(selected_jindojoung);





                // Only the subject key "국@@" gets the extra guksun_set_jindo step, under a wait
                // cursor.
                if (this.selected_subj == "국@@")
                {
                    this.Cursor = Cursors.WaitCursor;
                    guksun_set_jindo();
                    this.Cursor = Cursors.Default;
                }






                if (!isjundam)
                {
                    sm_main.Form_haksa fh = new sm_main.Form_haksa(1);
                    fh.jindo_dell_wnae("", "", "", this.selected_subj);
                    fh.Dispose();
                }
                else
                {
                    // In homeroom mode the key passed is the second character of selected_subj.
                    // For "0창_0" that is '창'.
                    sm_main.Form_haksa fh = new sm_main.Form_haksa(1);
                    fh.jindo_dell_wnae("", "", "", this.selected_subj[1].ToString());
                    fh.Dispose();
                }


                // Only outside homeroom mode is the subject's combined table fixed through
                // popup_subj_edit, for the current semester and the combo's first character.
                if (!isjundam) 
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    dravalio.schoolmaster.subj_tong.popup_subj_edit pse = new dravalio.schoolmaster.subj_tong.popup_subj_edit(1);
                    pse.fix_jujaetong_subj_jindo_new(get_hakgi(), comboBox1.Text[0].ToString(), false); 
                    pse.Dispose();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                
                dravalio.schoolmaster.apply_alldata.Form1 af = new dravalio.schoolmaster.apply_alldata.Form1(508);
                af.ShowDialog();
                af.Dispose();


				load_data();
				data_changed = true;
				jucha_changed = true;
                do_setchasi = false;
                data_changed_timesave = true;

                set_tonghap_sisu();
            }
        }






		/// <summary>
		/// Sets up the publisher combo. It exits when ismain is false, and it hides the group when
		/// editing is not allowed. Grades 3 and 4 show the combo for the seven letters "체음미영사수과".
		/// Grades 5 and 6 add "실". The local selected_subj hides the field of the same name.
		/// </summary>
		private void set_gumjung_subj()
		{


            if (!ismain) { return; }

            if (!canedit_gumjung)
            {
                groupBox_gumjung.Visible = false;
                return;
            }






            string selected_subj = comboBox1.Text[0].ToString();
            bool gv = false;
            if (this.ayear == "3" || this.ayear == "4")
			{
				if ("체음미영사수과".Contains(selected_subj))
				{
					comboBox_gumjung.Visible = true;
					gv = true;
				}
				else
				{
					comboBox_gumjung.Visible = false;
				}
			}
			else if (this.ayear == "5" || this.ayear == "6")
			{
				if ("실체음미영사수과".Contains(selected_subj))
				{
					comboBox_gumjung.Visible = true;
					gv = true;
				}
				else
				{
					comboBox_gumjung.Visible = false;
				}
            }
            else if (isjundam)
            {
                // Homeroom grade "0" is replaced by the grade in position 3 of the combo text when
                // the text has one, and the publisher string is reloaded from smm.ini.
                if (this.ayear == "0" && comboBox1.Text.Length > 3)
                {
                    ayear = comboBox1.Text[3].ToString();
                    gumjungfull = inicls.IniControl.getIni(".\\smm.ini", "gumjung", "subj");
                    set_hak_gumjunjong();
                }


                // After the grade is replaced, homeroom mode accepts the eight-letter set for
                // every grade, including 3 and 4.
                if (this.ayear == "3" || this.ayear == "4")
                {
                    if ("실체음미영사수과".Contains(selected_subj))
                    {
                        comboBox_gumjung.Visible = true;
                        gv = true;
                    }
                    else
                    {
                        comboBox_gumjung.Visible = false;
                    }
                }
                else
                {
                    if ("실체음미영사수과".Contains(selected_subj))
                    {
                        comboBox_gumjung.Visible = true;
                        gv = true;
                    }
                    else
                    {
                        comboBox_gumjung.Visible = false;
                    }
                }

            }
            else
			{
				comboBox_gumjung.Visible = false;

			}
			if (gv)
			{
				comboBox_gumjung.Items.Clear();
				OleDbConnection smsjcon2 = new OleDbConnection(this.ConStr_g);
				smsjcon2.Open();
				// OleDb binds '?' parameters by position, so the two AddWithValue calls must keep
				// this order; their names are not used. The LIKE pattern "%ayear%" matches rows
				// whose ayear field contains the grade digit.
				string str_sql = "Select chulpansa From subjlist Where ayear like ? and subj = ? order by anum";
				string subj_param = comboBox1.Text;
				string ssca_subj = "";
				// In homeroom mode the subject filter comes from get_jundam_subj2 instead of the
				// raw combo text.
				if (isjundam)
				{
					ssca_subj = get_jundam_subj2();
					subj_param = ssca_subj;
				}
					 
				OleDbCommand smsj_command = new OleDbCommand(str_sql, smsjcon2);
				smsj_command.Parameters.AddWithValue("@ayear", "%" + ayear + "%");
				smsj_command.Parameters.AddWithValue("@subj", subj_param);
				OleDbDataReader reader = smsj_command.ExecuteReader();
				while (reader.Read())
				{
					comboBox_gumjung.Items.Add(reader[0].ToString());
				}
				reader.Close();
				smsjcon2.Close();
				if (comboBox_gumjung.Items.Count > 0)
				{
                    // The initial selection comes from this grade's letter in gumjung for the
                    // subject. For example, letter 'C' gives index 2. Homeroom mode uses the first
                    // character of the homeroom subject name.
                    if (isjundam)
                    {
                        set_comboitem_select(comboBox_gumjung, get_gindex(gumjung, ssca_subj[0].ToString()));
                    }
                    else
                    {
                        set_comboitem_select(comboBox_gumjung, get_gindex(gumjung, comboBox1.Text));
                    }
				}
			}
		}

        /// <summary>
        /// Falls back to index 0 when idx is not below the item count. Any exception from setting
        /// the index is swallowed.
        /// </summary>
        private void set_comboitem_select(ComboBox cb, int idx)
        {
            try
            {
                if (cb.Items.Count > idx)
                {
                    cb.SelectedIndex = idx;
                }
                else
                {
                    cb.SelectedIndex = 0;
                }
            }
            catch { }
        }

        private void comboBox_gumjung_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only continues after comboBox_gumjung_Click has set gumjung_copy, which it does only
            // for superuser. Selection changes made by code are therefore ignored.
            if (!stok) { return; }
            if (!canedit_gumjung) { return; }
            if (!gumjung_copy)
            {
                return;
            }



			// Writes the chosen letter into the flat gumjungfull string at the index given by
			// get_subjindex, one character per slot, and rebuilds the string. For a string
			// "ABCDEFG_ABCDEFG_ABCDEFGH_ABCDEFGH", grade 4 "음" is index 9. Picking combo index 3
			// gives "D", so position 9 becomes 'D'.
			string gum_ = this.gumjungfull;
			List<string> ar_gums = new List<string>(50);
			for( int i = 0; i < gum_.Length; i++)
			{
				ar_gums.Add(gum_[i].ToString());
			}
            if (isjundam)
            {
                ar_gums[get_subjindex(ayear, comboBox1.Text[0].ToString())] = get_gum(comboBox_gumjung.SelectedIndex);
            }
			else
			{
				ar_gums[get_subjindex(this.ayear, this.selected_subj)] = get_gum(comboBox_gumjung.SelectedIndex);
			}
			string s_gum = "";

			for( int i = 0; i < ar_gums.Count; i++)
			{
				s_gum += ar_gums[i];
			}

			// The new string is saved to smm.ini and reloaded into gumjung before
			// copy_gumjung_subj copies the tables.
			inicls.IniControl.setIni(".\\smm.ini", "gumjung", "subj", s_gum);
			this.gumjungfull = s_gum;
			load_gumjungini(this.gumjungfull);
			copy_gumjung_subj();

            // After the copy, the subject's stored w_nae values are cleared. The all-data apply
            // dialog then runs, and the grid and variant list are reloaded because the table
            // prefix has changed.
            dell_subj_hangsajindo(comboBox1.Text);
			
			if (!isjundam) { 
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				dravalio.schoolmaster.subj_tong.popup_subj_edit pse = new dravalio.schoolmaster.subj_tong.popup_subj_edit(1);
				pse.fix_jujaetong_subj_jindo_new(get_hakgi(), comboBox1.Text[0].ToString(), false);
				pse.Dispose();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default; }

			
			dravalio.schoolmaster.apply_alldata.Form1 af = new dravalio.schoolmaster.apply_alldata.Form1(508);
			af.ShowDialog();
			af.Dispose();


			load_data();
            load_jindo_joungyou();

            // gumjung_copy is cleared so that a later selection change needs another click before
            // it saves again.
            gumjung_copy = false;
			data_changed = true;
            data_changed_timesave = true;
            dataGridView1.Focus();

            if (false != set_ldb_fix(false))
            {
                reload_from = true;
                Close();
            }  

		}

        private void dell_subj_hangsajindo(string subj)
        {
            OleDbConnection smcon_h = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            smcon_h.Open();
            // Sets w_nae to an empty string for every row matching the subject. In homeroom mode
            // the table is hangsasubj_j and the key is the text before the first '-'. For example,
            // "창체-0-0" gives "창체".
            string smquery_h = "update hangsasubj set w_nae = '' where ahsubj = ?";
            string ahsubj = subj;
            if(isjundam)
            {
				string[] hsub = subj.Split(new char[] { '-' });
				smquery_h = "update hangsasubj_j set w_nae = '' where ahsubj = ?";
				ahsubj = hsub[0];
            }
            OleDbCommand smcmd_h = new OleDbCommand(smquery_h, smcon_h);
            smcmd_h.Parameters.AddWithValue("@ahsubj", ahsubj);
            smcmd_h.ExecuteNonQuery();
            smcon_h.Close();
        }

        private void comboBox_gumjung_Click(object sender, EventArgs e)
        {
            // Only superuser arms the publisher change. Arming also selects cells and makes a
            // backup before any table is copied.
            if (superuser)
            {
                gumjung_copy = true;
            }
            else
            {
                gumjung_copy = false;
            }
            
            if (gumjung_copy)
            {
                re_select_cells(true);
                backup_temp();
                
            }

        }

        /// <summary>
        /// gumjungfull is split on '_' into four groups, for grades 3, 4, 5 and 6 in that order. In
        /// homeroom mode the grade is the first character of selected_subj, so "0창_0" matches none
        /// and gumjung keeps its old value.
        /// </summary>
        private void load_gumjungini()
        {
            if (ismain)
            {
                gumjungfull = inicls.IniControl.getIni(".\\smm.ini", "gumjung", "subj");
                string[] gums = gumjungfull.Split(new char[] { '_' });
                if(isjundam)
                {
                    if(selected_subj[0].ToString() == "3")
                    {
                        gumjung = gums[0];
                    }
                    else if (selected_subj[0].ToString() == "4")
                    {
                        gumjung = gums[1];
                    }
                    else if (selected_subj[0].ToString() == "5")
                    {
                        gumjung = gums[2];
                    }
                    else if (selected_subj[0].ToString() == "6")
                    {
                        gumjung = gums[3];
                    }
                }
                else
                { 
                    if (ayear == "3")
                    {
                        gumjung = gums[0];
                    }
				    else if(ayear == "4")
				    {
					    gumjung = gums[1];
                    }
                    else if (ayear == "5")
                    {
                        gumjung = gums[2];
                    }
                    else if (ayear == "6")
                    {
                        gumjung = gums[3];
                    }
                }
                
			}
        }

        /// <summary>
        /// Same grade-to-group choice, but it takes the string passed in and always uses ayear,
        /// even in homeroom mode.
        /// </summary>
        private void load_gumjungini(string gumjung_full)
        {
            if (ismain)
            {
                string[] gums = gumjung_full.Split(new char[] { '_' });

                if (ayear == "3")
                {
                    gumjung = gums[0];
                }
                else if (ayear == "4")
                {
                    gumjung = gums[1];
                }
                else if (ayear == "5")
                {
                    gumjung = gums[2];
                }
                else if (ayear == "6")
                {
                    gumjung = gums[3];
                }
            }
        }



		private void copy_gumjung_subj()
		{
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			List<string> asubjj = new List<string>();
            asubjj.Add(comboBox1.Text[0].ToString());
            
			dravalio.schoolmaster.smhamsu.SubjectNameHelper ssa = new dravalio.schoolmaster.smhamsu.SubjectNameHelper();
			// Ee_dell_jindo_mmcc is set on the helper before either copy call.
			ssa.Ee_dell_jindo_mmcc = true;
            // In homeroom mode every ar_jlist entry whose first two '-' fields match the combo
            // text's is turned into "second_firstCharOfFirst_third" and copied as a group.
            // Otherwise only the combo's first character is copied for the current grade.
            if (isjundam)
            {
                List<string> ss = new List<string>();
                string[] k = comboBox1.Text.Split(new char[] { '-' });
                foreach (string u in ar_jlist)
                {
                    string[] p = u.Split(new char[] { '-' });
                    if (p[0] == k[0] && p[1] == k[1])
                    {
                        ss.Add(p[1] + "_" + p[0][0] + "_" + p[2]);
                    }
                    
                }
                ssa.copy_jindo_table_j("sj", ss, "0");
            }
            else
            {
                ssa.copy_jindo_table("sj", asubjj, "0", ayear);
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

        private bool copy_current_subj_jindo(string selected_jindjoung)
        {
            // Returns false with no copy unless copy_newjindo was set. The second overload
            // rechecks the flag and clears it after copying.
            if (copy_newjindo)
            {

                string asubj = comboBox1.Text[0].ToString();
                string hakggi = "1";
                if (radioButton_hak2.Checked)
                {
                    hakggi = "2";
                }

                return copy_current_subj_jindo(asubj, hakggi, this.ayear, selected_jindjoung);


            }
            else
            {
                return false;
            }
        }

        private bool copy_current_subj_jindo(string subj, string hakgi, string ayearr, string selected_jindjoung)
        {
            if(copy_newjindo)
            { 
            bool ret = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            string asubj = subj;
                string subj_0 = dravalio.schoolmaster.smhamsu.SubjectNameHelper.get_gumjungsubj_asubj1(ayearr, subj);
                
                // The source table is ayear + subject part + "_" + variant name. The variant "기본"
                // uses the name with no suffix.
                string ajtablename = ayearr + subj_0 + "_" + selected_jindjoung;
                if (selected_jindjoung == "기본")
                {
                    ajtablename = ayearr + subj_0;
                }
                string jclass = "";
                // In homeroom mode the target is ayear + subject. When the combo text has at least
                // three '-' fields, "_" and the third field are added, so each class gets its own
                // table.
                if (isjundam) { asubj = ayearr + subj;

                    string[] cllsplt = comboBox1.Text.Split(new char[] { '-' });
                    if (cllsplt.Length >= 3) { jclass = asubj + "_" + cllsplt[2]; }
                    }
            
            dravalio.schoolmaster.smhamsu.SubjectNameHelper ssa = new dravalio.schoolmaster.smhamsu.SubjectNameHelper();
            if(isjundam)
            {
                if(jclass !="")
                {
                    ret = ssa.copy_directly_jindo_table("sj", ajtablename, jclass, hakgi);
                }
                else
                { 
				ret = ssa.copy_directly_jindo_table("sj", ajtablename, asubj, hakgi); }
            }
            else
            {
				ret = ssa.copy_directly_jindo_table("sj", ajtablename, asubj, hakgi); }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // The flag is cleared here, so a later call copies nothing until a new variant is
            // picked.
            copy_newjindo = false;
            return ret;

            }
            return false;
        }

        private void button_jindojoung_MouseUp(object sender, MouseEventArgs e)
        {
            // Opens the variant menu just beside the click point: 7 pixels right and 10 pixels up,
            // relative to the button.
            Point p = new Point(e.X + 7, e.Y - 10);
            contextMenuStrip6.Show(button_jindojoung, p);
        }

        private void comboBox2_Click(object sender, EventArgs e)
        {


            copy_newjindo = true;
        }
        /// <summary>
        /// Reads this grade's letter for the subject from aa, which is one group of gumjungfull,
        /// and turns A–Z into 0–25. Grades 3 and 4 use positions 0–6 for "체음미영사수과". Grades 5 and 6
        /// use positions 0–7 with "실" first. For grade 5 "체" with aa "CABDEFGH", the letter at
        /// position 1 is 'A', giving 0.
        /// </summary>
        private int get_gindex(string aa, string subj)
        {
            string aya = this.ayear;
            string bb = aa;
            
            if (aya == "3" || aya == "4")
            {
                string subb = subj[0].ToString();
                if(subb == "체")
                {
                    bb = aa[0].ToString();
                }
                else if (subb == "음")
                {
                    bb = aa[1].ToString();
                }
                else if (subb == "미")
                {
                    bb = aa[2].ToString();
                }
                else if (subb == "영")
                {
                    bb = aa[3].ToString();
                }
                else if (subb == "사")
                {
                    bb = aa[4].ToString();
                }
                else if (subb == "수")
                {
                    bb = aa[5].ToString();
                }
                else if (subb == "과")
                {
                    bb = aa[6].ToString();
                }
            }
            else if (aya == "5" || aya == "6")
            {
                string subb = subj[0].ToString();
                if (subb == "실")
                {
                    bb = aa[0].ToString();
                }
                else if (subb == "체")
                {
                    bb = aa[1].ToString();
                }
                else if (subb == "음")
                {
                    bb = aa[2].ToString();
                }
                else if (subb == "미")
                {
                    bb = aa[3].ToString();
                }
                else if (subb == "영")
                {
                    bb = aa[4].ToString();
                }
                else if (subb == "사")
                {
                    bb = aa[5].ToString();
                }
                else if (subb == "수")
                {
                    bb = aa[6].ToString();
                }
                else if (subb == "과")
                {
                    bb = aa[7].ToString();
                }
            }


            
            // Any letter outside A–Z, or an unmatched grade whose bb is still the whole group,
            // falls to the default of 25.
            int ret = 0;
            switch (bb)
            {
                case "A": ret = 0; break;
                case "B": ret = 1; break;
                case "C": ret = 2; break;
                case "D": ret = 3; break;
                case "E": ret = 4; break;
                case "F": ret = 5; break;
                case "G": ret = 6; break;
                case "H": ret = 7; break;
                case "I": ret = 8; break;
                case "J": ret = 9; break;
                case "K": ret = 10; break;
                case "L": ret = 11; break;
                case "M": ret = 12; break;
                case "N": ret = 13; break;
                case "O": ret = 14; break;
                case "P": ret = 15; break;
                case "Q": ret = 16; break;
                case "R": ret = 17; break;
                case "S": ret = 18; break;
                case "T": ret = 19; break;
                case "U": ret = 20; break;
                case "V": ret = 21; break;
                case "W": ret = 22; break;
                case "X": ret = 23; break;
                case "Y": ret = 24; break;
                case "Z": ret = 25; break;
                default: ret = 25; break;
            }
            return ret;
        }
        /// <summary>
        /// Inverse of the letter mapping in get_gindex: 0–25 map to "A"–"Z". Any other value,
        /// including -1 when nothing is selected, gives "A".
        /// </summary>
        public string get_gum(int i)
        {
            string ret = "A";
            switch(i)
            {
                case 0: ret = "A"; break;
                case 1: ret = "B"; break;
                case 2: ret = "C"; break;
                case 3: ret = "D"; break;
                case 4: ret = "E"; break;
                case 5: ret = "F"; break;
                case 6: ret = "G"; break;
                case 7: ret = "H"; break;
                case 8: ret = "I"; break;
                case 9: ret = "J"; break;
                case 10: ret = "K"; break;
                case 11: ret = "L"; break;
                case 12: ret = "M"; break;
                case 13: ret = "N"; break;
                case 14: ret = "O"; break;
                case 15: ret = "P"; break;
                case 16: ret = "Q"; break;
                case 17: ret = "R"; break;
                case 18: ret = "S"; break;
                case 19: ret = "T"; break;
                case 20: ret = "U"; break;
                case 21: ret = "V"; break;
                case 22: ret = "W"; break;
                case 23: ret = "X"; break;
                case 24: ret = "Y"; break;
                case 25: ret = "Z"; break;
                default: ret = "A"; break;
            }
            return ret;
        }
        /// <summary>
        /// Gives the character position of a subject in the whole gumjungfull string. The '_'
        /// separators take positions 7, 15 and 24, so grade 3 uses 0–6, grade 4 uses 8–14, grade 5
        /// uses 16–23 and grade 6 uses 25–32. Pairs that match nothing return 0.
        /// </summary>
        public int get_subjindex(string ayearr, string subj)
		{
			
			int ret = 0;
            if(ayearr == "3")
			{
				if (subj == "체")
				{
					ret = 0;
				}
				else if (subj == "음")
				{
					ret = 1;
				}
				else if (subj == "미")
				{
					ret = 2;
				}
				else if (subj == "영")
				{
					ret = 3;
				}
				else if (subj == "사")
				{
					ret = 4;
				}
				else if (subj == "수")
				{
					ret = 5;
				}
				else if (subj == "과")
				{
					ret = 6;
				}
            }
            else if(ayearr == "4")
			{
				if (subj == "체")
				{
					ret = 8;
				}
				else if (subj == "음")
				{
					ret = 9;
				}
				else if (subj == "미")
				{
					ret = 10;
				}
				else if (subj == "영")
				{
					ret = 11;
				}
				else if (subj == "사")
				{
					ret = 12;
				}
				else if (subj == "수")
				{
					ret = 13;
				}
				else if (subj == "과")
				{
					ret = 14;
				}
            }
            else if (ayearr == "5")
            {
                if (subj == "실")
                {
                    ret = 16;
                }
                else if (subj == "체")
                {
                    ret = 17;
                }
                else if (subj == "음")
                {
                    ret = 18;
                }
                else if (subj == "미")
                {
                    ret = 19;
                }
                else if (subj == "영")
                {
                    ret = 20;
                }
                else if (subj == "사")
                {
                    ret = 21;
                }
                else if (subj == "수")
                {
                    ret = 22;
                }
                else if (subj == "과")
                {
                    ret = 23;
                }
            }
            else if (ayearr == "6")
            {
                if (subj == "실")
                {
                    ret = 25;
                }
                else if (subj == "체")
                {
                    ret = 26;
                }
                else if (subj == "음")
                {
                    ret = 27;
                }
                else if (subj == "미")
                {
                    ret = 28;
                }
                else if (subj == "영")
                {
                    ret = 29;
                }
                else if (subj == "사")
                {
                    ret = 30;
                }
                else if (subj == "수")
                {
                    ret = 31;
                }
                else if (subj == "과")
                {
                    ret = 32;
                }
            }
            return ret;
			
		}

        public string get_gumname(string ayearr, string subj, string gumg_fullname)
        {
            // Splits the full string into its grade groups and passes them with grade and subject
            // to SubjectNameHelper.get_gumsubj_a.
            string[] gums = gumg_fullname.Split(new char[] { '_' });
            return  dravalio.schoolmaster.smhamsu.SubjectNameHelper.get_gumsubj_a(ayearr, subj, gums);
            
        }


		private void save_db()
		{
			// Saves only when both stokk and stok are set. It writes to the semester database held
			// in ConStr1 through the overload that takes an open connection.
			if(stokk && stok)
			{
                OleDbConnection con = new OleDbConnection(this.ConStr1);
                con.Open();
                save_db(con);
                con.Close();
            }
		}
	}
}
