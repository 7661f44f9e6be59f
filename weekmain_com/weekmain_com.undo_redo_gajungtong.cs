/*
 * Gives the weekly-plan control file-based undo and redo, and wires up its save, print, option and
 * menu handlers. Before each edit is saved, backup_db_undoredo copies every file in
 * backup_file_arr into back_dir under the number redo_current, and pushes that number onto
 * undo_db. It also pushes the previous semester and week selections onto parallel stacks. do_undo
 * and do_redo save the current files as the opposite kind of snapshot, copy a popped snapshot back
 * over the live files, and then restore the combobox selections. The undo_redo flag makes
 * backup_db_undoredo return at once while those selections are being restored. The button and
 * label handlers only act when set_undo_redo_button has enabled them, which needs both a snapshot
 * number and a saved selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices; //Dll

using dravalio.schoolmaster.inicls;

namespace weekmain_com
{
    public sealed partial class weekmain_com : UserControl
    {
        /// <summary>
        /// Takes the newest snapshot number from the end of undo_db. The caller must check that the
        /// list is not empty, because a count of 0 gives index -1 and the lookup throws.
        /// </summary>
        private int pop_undo()
        {
            int aa = undo_db.Count - 1;
            int res = undo_db[aa];
            undo_db.RemoveAt(aa);
            return res;
        }

        /// <summary>
        /// Takes the newest snapshot number from the end of redo_db. Like pop_undo, it needs at
        /// least one entry.
        /// </summary>
        private int pop_redo()
        {
            int aa = redo_db.Count - 1;
            int res = redo_db[aa];
            redo_db.RemoveAt(aa);
            return res;
        }

        /// <summary>
        /// Saves each live file under back_dir with the name "&lt;redo_current&gt;_&lt;index&gt;".
        /// For example, with redo_current 3 and two files, it writes "3_0" and "3_1". A copy left
        /// under the same number is overwritten.
        /// </summary>
        private void copydb_to_backup_undoredo()
        {
            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                string sfile = redo_current.ToString() + "_" + i.ToString();
                string tp = back_dir + sfile;
                // A file not made yet (the letter document gat) has nothing to keep.
                if (System.IO.File.Exists(backup_file_arr[i]))
                System.IO.File.Copy(backup_file_arr[i], tp, true);
            }
        }

        /// <summary>
        /// fromdirdb is back_dir plus a snapshot number. Each "_&lt;index&gt;" file is copied back
        /// over the matching live file and then deleted, so a snapshot can be restored only once.
        /// Indexes that were never saved are skipped, and those live files keep their current
        /// contents.
        /// </summary>
        private void copydb_from_backup_undoredo(string fromdirdb)
        {
            for (int i = 0; i < backup_file_arr.Length; i++)
            {
                string fp = fromdirdb + "_" + i.ToString();
                if (!System.IO.File.Exists(fp)) continue;
                System.IO.File.Copy(fp, backup_file_arr[i], true);
                System.IO.File.Delete(fp);
            }
        }

        /// <summary>
        /// Empties back_dir by deleting and recreating it, so snapshot numbers from a previous
        /// session cannot clash with new ones. It then records the current selections as the
        /// starting point for the first undo entry. Errors from the delete or the recreate are
        /// swallowed.
        /// </summary>
        private void backup_first_db()
        {
            if (System.IO.Directory.Exists(back_dir))
            {
                try
                {
                    System.IO.Directory.Delete(back_dir, true);
                    System.IO.Directory.CreateDirectory(back_dir);
                }
                catch { }
            }
            else
            {
                System.IO.Directory.CreateDirectory(back_dir);
            }
            pre_hakgi = comboBox2.SelectedIndex;
            pre_week = comboBox1.SelectedIndex;
        }

        /// <summary>
        /// Returns at once during an undo or redo, so that restoring the comboboxes does not record
        /// a new snapshot.
        /// </summary>
        private void backup_db_undoredo()
        {
            if (undo_redo) return;
            // The selection stacks get the view as it was before this edit. pre_week and pre_hakgi
            // then move to the current view, so the next edit pushes this one.
            stack_un3c.Push(pre_week);
            stack_un3r.Push(pre_hakgi);
            pre_hakgi = comboBox2.SelectedIndex;
            pre_week = comboBox1.SelectedIndex;

            // Copies the live files under the current number before the caller saves, so the
            // snapshot holds the contents from before the edit. The number is then pushed and
            // advanced, so each snapshot name is used only once.
            copydb_to_backup_undoredo();
            push_undo(redo_current); redo_current++;
            set_undo_redo_button();
        }

        private void do_undo()
        {
            // The current view goes onto the redo selection stacks first, pairing it with the redo
            // snapshot taken next.
            set_form_pre_undo();
            copydb_to_backup_undoredo(); //현재의 db를 redo로 보관!
            push_redo(redo_current);
            // Trace: after two edits, undo_db is [0,1] and redo_current is 2. The current files
            // are saved as 2 and redo_db becomes [2]. Snapshot 1 is restored and deleted, and
            // redo_current becomes 3.
            int numm = pop_undo();
            string from = back_dir + numm.ToString();
            copydb_from_backup_undoredo(from);
            redo_current++;
            // When the last undo entry has just been used, the restored state is saved again as a
            // new undo snapshot, so undo_db does not stay empty.
            if (undo_db.Count == 0)
            {
                copydb_to_backup_undoredo(); //현재의 db를 undo로 보관!
                push_undo(redo_current);
                redo_current++;
            }

            set_form_after_undo();
        }

        /// <summary>
        /// Mirrors do_undo with the lists swapped. The current files become an undo snapshot, and
        /// the newest redo snapshot is restored and deleted. It has no refill step for an empty
        /// list.
        /// </summary>
        private void do_redo()
        {
            set_form_pre_redo();
            copydb_to_backup_undoredo(); //현재의 db를 undo로 보관!
            push_undo(redo_current);
            int numm = pop_redo();
            string from = back_dir + numm.ToString();
            copydb_from_backup_undoredo(from);
            redo_current++;

            set_form_after_redo();
        }

        /// <summary>
        /// Enables undo only when there is a snapshot number and a saved week to return to, and
        /// likewise for redo. The enabled flag is what every click handler checks, and the image
        /// and label follow it.
        /// </summary>
        private void set_undo_redo_button()
        {
            int n = 0;
            if (undo_db.Count > n && stack_un3c.Count > 0)
            {
                picturebox_undo_enable = true;
                pictureBox_undo.Image = global::weekmain_com.Properties.Resources.blue17_back;
                label_undo.Enabled = true;
            }
            else
            {
                picturebox_undo_enable = false;
                pictureBox_undo.Image = global::weekmain_com.Properties.Resources.blue17_back_b7;
                label_undo.Enabled = false;
            }
            if (redo_db.Count > 0 && stack_re3c.Count > 0)
            {
                picturebox_redo_enable = true;
                pictureBox_redo.Image = global::weekmain_com.Properties.Resources.blue17_next;
                label_redo.Enabled = true;
            }
            else
            {
                picturebox_redo_enable = false;
                pictureBox_redo.Image = global::weekmain_com.Properties.Resources.blue17_next_b7;
                label_redo.Enabled = false;
            }
        }

        /// <summary>
        /// Pairs the view being left with the redo snapshot that do_undo is about to take.
        /// </summary>
        private void set_form_pre_undo()
        {
            stack_re3c.Push(pre_week);
            stack_re3r.Push(pre_hakgi);
        }

        /// <summary>
        /// Pairs the view being left with the undo snapshot that do_redo is about to take.
        /// </summary>
        private void set_form_pre_redo()
        {
            stack_un3c.Push(pre_week);
            stack_un3r.Push(pre_hakgi);
        }

        /// <summary>
        /// The flag stays set until the selections are restored, so selection-change side effects
        /// do not record snapshots.
        /// </summary>
        private void set_form_after_undo()
        {
            undo_redo = true;
            int c2 = stack_un3r.Pop();
            int c1 = stack_un3c.Pop();
            // When the semester differs, only comboBox2 is set, and the stored week index is not
            // applied. Otherwise only the week combobox is set.
            if (c2 != pre_hakgi)
                comboBox2.SelectedIndex = c2;
            else
                comboBox1.SelectedIndex = c1;
            // When neither selection changes, no change event reloads the view, so the restored
            // files are loaded explicitly.
            if (c2 == pre_hakgi && c1 == pre_week)
                load_weekdata();

            // Reads the selections back from the comboboxes, rather than from c1 and c2, so
            // pre_week also covers the case where only the semester was set.
            pre_hakgi = comboBox2.SelectedIndex;
            pre_week = comboBox1.SelectedIndex;
            undo_redo = false;
        }

        /// <summary>
        /// Same restore logic as set_form_after_undo, popping from the redo selection stacks
        /// instead.
        /// </summary>
        private void set_form_after_redo()
        {
            undo_redo = true;
            int c2 = stack_re3r.Pop();
            int c1 = stack_re3c.Pop();
            if (c2 != pre_hakgi)
                comboBox2.SelectedIndex = c2;
            else
                comboBox1.SelectedIndex = c1;
            if (c2 == pre_hakgi && c1 == pre_week)
                load_weekdata();
            pre_hakgi = comboBox2.SelectedIndex;
            pre_week = comboBox1.SelectedIndex;
            undo_redo = false;
        }
        
        /// <summary>
        /// Shows the pressed image. The undo itself runs on mouse-up.
        /// </summary>
        private void pictureBox_undo_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = global::weekmain_com.Properties.Resources.blue17_back_c;
            }
        }       

        /// <summary>
        /// Recomputes the enabled state before showing the hover image, so a disabled button keeps
        /// its grey image.
        /// </summary>
        private void pictureBox_undo_MouseEnter(object sender, EventArgs e)
        {
            set_undo_redo_button();
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = global::weekmain_com.Properties.Resources.blue17_back_m;
            }
        }

        /// <summary>
        /// Runs the undo only when it is enabled, and always refreshes the images afterwards, which
        /// also drops the pressed image.
        /// </summary>
        private void pictureBox_undo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                do_undo();
            }
            set_undo_redo_button();
        }

        /// <summary>
        /// Resets the image to the plain enabled or disabled one.
        /// </summary>
        private void pictureBox_undo_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }

        /// <summary>
        /// Redo counterpart of the undo mouse-down. It only shows the pressed image.
        /// </summary>
        private void pictureBox_redo_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = global::weekmain_com.Properties.Resources.blue17_next_c;
            }
        }

       /// <summary>
       /// Refreshes the enabled state first, then shows the hover image only if redo is possible.
       /// </summary>
       private void pictureBox_redo_MouseEnter(object sender, EventArgs e)
        {
            set_undo_redo_button();
            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = global::weekmain_com.Properties.Resources.blue17_next_m;
            }
        }

        /// <summary>
        /// Runs the redo when it is enabled, and refreshes the images in either case.
        /// </summary>
        private void pictureBox_redo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                do_redo();
            }
            set_undo_redo_button();
        }

        private void pictureBox_redo_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }

        /// <summary>
        /// The label acts as a second undo trigger. It turns red while pressed and shares the
        /// enabled flag with the picture box.
        /// </summary>
        private void label_undo_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                pictureBox_undo.Image = global::weekmain_com.Properties.Resources.blue17_back_c;
                label_undo.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Unlike the picture box handler, the images are refreshed only when an undo actually ran.
        /// </summary>
        private void label_undo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                label_undo.ForeColor = System.Drawing.Color.Black;
                do_undo();
                set_undo_redo_button();
            }
        }

        /// <summary>
        /// Redo counterpart of label_undo_MouseDown.
        /// </summary>
        private void label_redo_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                pictureBox_redo.Image = global::weekmain_com.Properties.Resources.blue17_next_c;
                label_redo.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Redo counterpart of label_undo_MouseUp.
        /// </summary>
        private void label_redo_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                label_redo.ForeColor = System.Drawing.Color.Black;
                do_redo();
                set_undo_redo_button();
            }
        }

        //2017.07.14
        private void textBox_jj1_Validated(object sender, EventArgs e)
        {
            // The flag marks an unsaved change. The snapshot is taken before the save so it holds
            // the earlier text, and the flag is cleared so that leaving the box again does not
            // create a duplicate snapshot.
            if (junbimul_change_undo)
            {
                backup_db_undoredo();
                save_junbimul_gajungtongsin(false);
                junbimul_change_undo = false;
            }
        }

        private void textBox_gajung1_Validated(object sender, EventArgs e)
        {
            // Same snapshot-then-save order as the first text box, driven by its own change flag.
            if (gajung_change_undo)
            {
                backup_db_undoredo();
                save_junbimul_gajungtongsin(false);
                gajung_change_undo = false;
            }
        }

        private void textBoxb_1_Validated(object sender, EventArgs e)
        {
            // Same snapshot-then-save order, using redo_banggahu_change as the change flag.
            if (redo_banggahu_change)
            {
                backup_db_undoredo();
                save_junbimul_gajungtongsin(false);
                redo_banggahu_change = false;
            }
        }

        private void textBox7_Validated(object sender, EventArgs e)
        {
            // Same snapshot-then-save order, using undo_achim_change as the change flag.
            if (undo_achim_change)
            {
                backup_db_undoredo();
                save_junbimul_gajungtongsin(false);
                undo_achim_change = false;
            }
        }        

        //저장과 db 외부로의 복사
        private void button44_Click(object sender, EventArgs e)
        {
            //주간학습안내 저장 및 db의 외부로의 흐름을 본 user control에 넣는다
            save_junbimul_gajungtongsin(false);
            // Saves first, so the copies made here include the latest edits.
            copy_db_to_user("sj1.mdb");
            copy_db_to_user("sj2.mdb");
            copy_db_to_user("year_table.mdb");
            copy_db_to_user("gat"); //강화유리공간창 폴더(스케치, 미디어등)
            // Clears the changed state and writes "1" to the two ini flags.
            db_changed = false;
            db_saved = true;
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\tempset.ini", "set", "timem", "주간학습안내 작업 후");
        }

        private void checkBox_name_CheckStateChanged(object sender, EventArgs e)
        {
            // Any CheckBox may share this handler. Checked boxes turn crimson and unchecked boxes
            // turn gray.
            CheckBox cb = (CheckBox)sender;
            if (cb.Checked)
                cb.ForeColor = System.Drawing.Color.Crimson;
            else
                cb.ForeColor = System.Drawing.Color.Gray;
        }

        /// <summary>
        /// Only the first character of comboBox2.Text is passed as the semester. An empty text
        /// makes the indexing throw.
        /// </summary>
        private void button45_Click(object sender, EventArgs e)
        {
            //hakgibunchul
            string hakgi = comboBox2.Text[0].ToString();
            dravalio.schoolmaster.suh_sigiedit.Form1 f1= new dravalio.schoolmaster.suh_sigiedit.Form1();
            f1.Hakgi_com = hakgi;
            f1.ShowDialog();
            f1.Dispose();            
        }        

        private void copy_gajungtongsin_hwpfile()
        {
        }

        private void save_gajungtong_hwp()
        {
        }

        private void button48_Click(object sender, EventArgs e)
        {
        }       

        //연동프로그램 및 DB 공통적용 시작
        public void hwpctrl_dispose()
        {
            //hwp프로긋 빠져나감
            copy_db_to_user("gat"); //강화유리공간창 폴더(스케치, 미디어등)
                          //백업DB스트링
            dravalio.schoolmaster.smhamsu.SmHelper.copy_sj_to_backupdir();
        }

        private void set_hwp_gajungtong_page()
        {
        }

        private void set_hwp_gajungtong_page_refresh()
        {
        }
 
        private void set_font_height(string fontt, int height_hwpunit)
        {
        }
        
        private void set_hwp_mundan()
        {
        }

        private void get_ga_cell_width()
        {
        }

        /// <summary>
        /// Returns true in every case.
        /// </summary>
        private bool hwp_is_nae()
        {
            return true;
        }

        /// <summary>
        /// Returns an empty string in every case.
        /// </summary>
        private string carret_hwp_nextline()
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string in every case.
        /// </summary>
        private string get_caret_position()
        {
            return "";
        }
       
        /// <summary>
        /// Returns an empty string in every case.
        /// </summary>
        private string hwp_get_gajungtong()
        {
            return "";
        }

        /// <summary>
        /// Returns null, so any caller that reads the result must handle null.
        /// </summary>
        private List<string> hwp_get_gajungtong_lines()
        {
            return null;
        }

        /// <summary>
        /// Drops every "\n" and splits on "\r". For example, "a\r\nb\r\n" gives "a", "b" and a
        /// trailing "". An argument that is null throws.
        /// </summary>
        private List<string> get_string_lines(string aa)
        {
            string[] aas = aa.Replace("\n", "").Split('\r');
            List<string> ss = new List<string>(aas);
            
            return ss;
        }

        private void textBox_gajung1_KeyDown(object sender, KeyEventArgs e)
        {
            // Records which text box received the key. The gajungtong_hwp flag then chooses
            // between the editor view and the sample view.
            clicktextbox = (TextBox)sender;
            if (gajungtong_hwp)
            {
                view_gajungtongsin_edit_hwp("");
            }
            else
            {
                view_gajngtongsin_sample();
            }
        }

        private void textBox_gajung1a_Click(object sender, EventArgs e)
        {
            tb_gonggi_select = (TextBox)sender;
        }

        private void textBoxb_1_Click(object sender, EventArgs e)
        {
            clicktextbox = (TextBox)sender;
        }

        /// <summary>
        /// Acts only while stok is set. It stores the checkbox as "1" or "0" under jugan/bsj and
        /// reloads the week view.
        /// </summary>
        private void checkBox_bsj_CheckedChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                string bb = "0";
                if (checkBox_bsj.Checked)
                    bb = "1";
                dravalio.schoolmaster.inicls.IniControl.setIni(".\\smm.ini", "jugan", "bsj", bb);
                load_weekdata();
            }
        }

        /// <summary>
        /// RowIndex is -1 for the column header, so the menu appears only for data rows. It opens
        /// at the screen cursor, shifted 5 pixels right and 15 pixels up.
        /// </summary>
        private void dataGridView1_CellMouseUp(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv1 = (DataGridView)sender;
            if (e.RowIndex >= 0)
            {
                System.Drawing.Point pt = new System.Drawing.Point(System.Windows.Forms.Control.MousePosition.X + 5, System.Windows.Forms.Control.MousePosition.Y - 15);
                contextMenuStrip4.Show(pt);
            }
        }

        /// <summary>
        /// Stores the chosen index and passes the same index on to set_max_pgysi.
        /// </summary>
        private void comboBox_maxgysi_SelectedIndexChanged(object sender, EventArgs e)
        {
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\smm.ini", "jugan", "maxgysi", comboBox_maxgysi.SelectedIndex.ToString());
            set_max_pgysi(comboBox_maxgysi.SelectedIndex); //max_pgyosi 재조정
        }

        /// <summary>
        /// Saves the checkbox state and then rebuilds the class name display.
        /// </summary>
        private void checkBox6a_CheckedChanged(object sender, EventArgs e)
        {
            save_smm_ini(checkBox6a, "check6a");
            set_hakbanname();
        }

        /// <summary>
        /// Same pattern as checkBox6a, saved under the key check6b.
        /// </summary>
        private void checkBox6b_CheckedChanged(object sender, EventArgs e)
        {
            save_smm_ini(checkBox6b, "check6b");
            set_hakbanname();
        }

        /// <summary>
        /// IsHmlPrint chooses the hml path or the make_hwp(2) path. On the hml path, checkBox5
        /// picks make_hml3 when unchecked and hml_make_subj3 when checked.
        /// </summary>
        private void 과목형ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsHmlPrint)
            {
                if (checkBox5.Checked == false)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                    make_hml3();
                }
                else
                {
                    hml_make_subj3();
                }
            }
            else
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                make_hwp(2); //과목형
                
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves first so the generator reads the current plan. checkBox2 chooses the bold-line
        /// table method, and the first character of comboBox2 is passed as the semester.
        /// </summary>
        private void hml_make_subj3()
        {
            save_junbimul_gajungtongsin(false);
            dravalio.schoolmaster.sm_hml_maker.Form1 f1 = new dravalio.schoolmaster.sm_hml_maker.Form1(1);
            if (checkBox2.Checked)
            {
                //굵은 선
                f1.h_weektable3j(ayear, aban, comboBox2.Text[0].ToString(), CurrentWeekNumber.ToString(), label_weekday.Text, true, "", true);
            }
            else
            {
                f1.h_weektable3(ayear, aban, comboBox2.Text[0].ToString(), CurrentWeekNumber.ToString(), label_weekday.Text, true, "", true);
            }                     
        }

        /// <summary>
        /// This variant builds its generator form from this control's size and location instead of
        /// the constant 1, and uses the 3d table methods.
        /// </summary>
        private void hml_make_subj3d()
        {
            save_junbimul_gajungtongsin(false);
            dravalio.schoolmaster.sm_hml_maker.Form1 f1 = 
                new dravalio.schoolmaster.sm_hml_maker.Form1(this.Size, this.Location); //width//toppos

            if (checkBox2.Checked)
            {
                //굵은 선
                f1.h_weektable3dj(ayear, aban, comboBox2.Text[0].ToString(), CurrentWeekNumber.ToString(), label_weekday.Text, true, "", true);
            }
            else
            {
                f1.h_weektable3d(ayear, aban, comboBox2.Text[0].ToString(), CurrentWeekNumber.ToString(), label_weekday.Text, true, "", true);     
            }
        }

        /// <summary>
        /// IsHmlPrint chooses hml_make_subj_time or make_hwp(3), showing a wait cursor around the
        /// hwp path.
        /// </summary>
        private void 과목형시간표ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsHmlPrint)
            {
                //hml방식
                hml_make_subj_time();
            }
            else
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                make_hwp(3); //과목형시간
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves, then checkBox2 (bold lines) and checkBox1 together choose one of four table
        /// methods. Each one runs on a newly created generator form.
        /// </summary>
        private void hml_make_subj_time()
        {
            save_junbimul_gajungtongsin(false);
            if (checkBox2.Checked)
            {
                //굵은선
                if (checkBox1.Checked)
                {
                    new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_weektable3tjg(
                    ayear, aban, comboBox2.Text[0].ToString(), CurrentWeekNumber.ToString(), label_weekday.Text, true, "", true);
                }
                else
                {
                    new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_weektable3tj(
                    ayear, aban, comboBox2.Text[0].ToString(), CurrentWeekNumber.ToString(), label_weekday.Text, true, "", true);
                }
            }
            else
            {
                if (checkBox1.Checked)
                {
                    new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_weektable3tg(
                    ayear, aban, comboBox2.Text[0].ToString(), CurrentWeekNumber.ToString(), label_weekday.Text, true, "", true);
                }
                else
                {
                    new dravalio.schoolmaster.sm_hml_maker.Form1(1).h_weektable3t(
                    ayear, aban, comboBox2.Text[0].ToString(), CurrentWeekNumber.ToString(), label_weekday.Text, true, "", true);
                }              
            }
        }

        //추가8.12       
        private void button1_MouseUp(object sender, MouseEventArgs e)
        {
            System.Drawing.Point pt = new System.Drawing.Point(e.X + 7, e.Y - 15);
            contextMenuStrip5.Show(button1, pt);
        }

        /// <summary>
        /// IsHmlPrint chooses hml_make_subj3d or make_hwp(4).
        /// </summary>
        private void 과목형동학년시간표ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (IsHmlPrint)
            {
                hml_make_subj3d();
            }
            else
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                make_hwp(4); //과목형 동학년간표
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Acts only while stok is set, storing "1" or "0" under viewhangsa without reloading the
        /// view.
        /// </summary>
        private void checkBox_hangsa_CheckedChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                string bb = "0";                
                if (checkBox_hangsa.Checked)
                    bb = "1";
                dravalio.schoolmaster.inicls.IniControl.setIni(".\\smm.ini", "jugan", "viewhangsa", bb);
            }
        }

        /// <summary>
        /// Like the hangsa option, but under viewsungchi, and it also reloads the week view.
        /// </summary>
        private void checkBox_sungchi_CheckedChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                string bb = "0";
                if (checkBox_sungchi.Checked)
                    bb = "1";
                dravalio.schoolmaster.inicls.IniControl.setIni(".\\smm.ini", "jugan", "viewsungchi", bb);
                load_weekdata();
            }
        }

        /// <summary>
        /// click_sub1 is used as the table name and click_tag as the index into arranow and
        /// arrsub_y. The query runs only when both give non-empty values.
        /// </summary>
        private void 차시학습바로가기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (click_sub1 == "") return;
            try
            {
                int ig = int.Parse(click_tag);
                string igno = arranow[ig];
                if (igno == "") return;
                
                string gyear = ayear;
                string hakgi = get_hakgi();
                string gyosi = arrsub_y[ig];
                gyosi = dravalio.schoolmaster.smhamsu.SmHelper.convert_tolongname(gyosi);
                string gyodan = "";
                string subject = "";
                string ca2 = "";
                string ga2 = "";
                // If several rows match, the values from the last row read are kept. If no row
                // matches, all four stay empty.
                OleDbConnection conn = new OleDbConnection(ConStr);
                conn.Open();                
                OleDbCommand cmd2 = new OleDbCommand("Select sdan, ssub, scs, sgs From " + click_sub1 + " Where sgno = ?", conn);
                cmd2.Parameters.AddWithValue("?", igno);
                OleDbDataReader rd2 = cmd2.ExecuteReader();
                while (rd2.Read())
                {
                    gyodan = rd2[0].ToString();
                    subject = rd2[1].ToString();
                    ca2 = rd2[2].ToString();
                    ga2 = rd2[3].ToString(); //개인진도
                }
                rd2.Close();
                conn.Close();                
                // Any error on the way, such as a non-numeric tag, an index out of range or a
                // database failure, is swallowed, and nothing opens.
                dravalio.schoolmaster.sm_todaywork.Form1 f1 = new dravalio.schoolmaster.sm_todaywork.Form1(1);
                f1.open_chasi_haksup(gyear, hakgi, gyosi, gyodan, subject, ca2, ga2);
                f1.Dispose();
            }
            catch { }
        }

        /// <summary>
        /// Saves the option, rebuilds the subject list and reloads the view, so the colouring
        /// follows at once.
        /// </summary>
        private void checkBox_jundam_color_CheckedChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                save_smm_ini(checkBox_jundam_color, "jundam_color");
                set_jundam_color_nn();
                load_weekdata();
            }
        }

        /// <summary>
        /// Only saves the option, and the view is not reloaded.
        /// </summary>
        private void checkBox_hangsa_color_CheckedChanged(object sender, EventArgs e)
        {
            if (stok)
            {
                save_smm_ini(checkBox_hangsa_color, "hangsa_color");
            }
        }

        /// <summary>
        /// Rebuilds the list only while the option is checked. When it is unchecked, the old
        /// entries stay. The ini value is split on commas and empty parts are dropped, so "a,,b,"
        /// gives "a" and "b".
        /// </summary>
        private void set_jundam_color_nn()
        {
            if (checkBox_jundam_color.Checked) //정담우영역
            {
                jundam_color_nn.Clear();
                string[] aa = dravalio.schoolmaster.inicls.IniControl.getIni(".\\smm.ini", "jugan", "jundam_color_nn").Split(',');
                foreach (string s1 in aa)
                {
                    if (s1 != "")
                        jundam_color_nn.Add(s1);
                }
            }
        }

        /// <summary>
        /// Runs on a click that leaves the box checked. It opens the subject dialog, then re-reads
        /// the list the dialog may have changed and reloads the view.
        /// </summary>
        private void checkBox_jundam_color_Click(object sender, EventArgs e)
        {
            if (checkBox_jundam_color.Checked)
            {
                dravalio.schoolmaster.hmake_week.set_jundam_subj f2 =
                    new dravalio.schoolmaster.hmake_week.set_jundam_subj();
                f2.ShowDialog();
                f2.Dispose();
                set_jundam_color_nn();
                load_weekdata();
            }
        }
    }
}
