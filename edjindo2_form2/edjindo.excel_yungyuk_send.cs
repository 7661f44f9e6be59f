/*
 * Exports activity progress tables and keeps the 창y work table in step with the main 창 table. It
 * also moves or copies grid rows between the semester databases sj1.mdb and sj2.mdb, and merges or
 * splits periods in dataGridView1. Exports go out either through the hf_save_subjyearplan week or
 * date layouts, or through exc_jindo and a copy of excel\sampexl.xlsx. When comboBox2 picks a
 * single area, selected_subj becomes "창y" and copy_selected_yungyuk rebuilds 창y from that area's 창
 * rows. save_selected_yungyuk then resizes the area's rows in 창 to match 창y and overwrites them
 * row by row. Row-editing menus copy every file in backup_file_arr into a bin folder first, and
 * call backup_db_undoredo2 only when the edit reports success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;

using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.edit_hangsasubjform;
using dravalio.schoolmaster.exc_jindo;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.set_jucha_aweekt2;
using dravalio.schoolmaster.smhamsu;
using System.IO;
using System.Diagnostics;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.hf_save_subjyearplan;

namespace dravalio.schoolmaster.edjindo2_form2
{
    public partial class edjindo : Form
    {
        /// <summary>
        /// The weekk flag picks the layout: true calls the week-based save and false calls the
        /// date-based save. Both receive the same area list, category list and semester.
        /// </summary>
        private void save_sjindo(bool weekk)
        {
            // The folder is relative to Environment.CurrentDirectory, which other handlers here
            // restore after save dialogs.
            if (!Directory.Exists("hwp")) Directory.CreateDirectory("hwp");

            Cursor.Current = Cursors.WaitCursor;
            new smhamsu.Form_smhamsu(1).check_hangsasunj_huhangsa();

            // save_db runs first and the modal apply_alldata form with mode 509 follows. The
            // export below starts only after that dialog is closed.
            save_db();

            apply_alldata.Form1 f0 = new apply_alldata.Form1(509);
            f0.ShowDialog();

            List<string> ss = new List<string>();
            List<string> cc = new List<string>();

            // "전체" builds the four codes 자, 동, 봉, 진, plus 안 when ayear is "1" or "2", giving five
            // codes. A single area uses the first character of the combo text, so "동아리활동" yields
            // "동". Each code gets a matching "창체" entry in cc, so both lists always have the same
            // length.
            if (comboBox2.Text == "전체")
            {
                ss.Add("자"); cc.Add("창체");
                ss.Add("동"); cc.Add("창체");
                ss.Add("봉"); cc.Add("창체");
                ss.Add("진"); cc.Add("창체");
                if (ayear == "1" || ayear == "2")
                {
                    ss.Add("안"); cc.Add("창체");
                }
            }
            else 
            {
                ss.Add(comboBox2.Text[0].ToString());
                cc.Add("창체");
            }

            // The area codes go out as a string array while the categories stay a List.
            string[] s = new string[ss.Count];
            for (int i = 0; i < ss.Count; i++) s[i] = ss[i];

            // hak stays 0 if neither semester radio button is checked.
            int hak = 0;
            if (radioButton_hak1.Checked) hak = 1;
            else if (radioButton_hak2.Checked) hak = 2;

            // f1 is created with mode 1 and disposed after whichever save call runs.
            hf_save_subjyearplan.Form1 f1 = new hf_save_subjyearplan.Form1(1);

            if (weekk)
            {
                f1.save_sisucheck_jindo_week_hml_selectedsubj_f(cc, hak, s);
            }
            else
            {
                f1.save_sisucheck_jindo_nal_hml_selectedsubj_f(cc, hak, s);
            }

            f1.Dispose();

            Cursor.Current = Cursors.Default;
        }

        private void 양식1주별ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            save_sjindo(true);
        }

        private void 양식2날짜별ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            save_sjindo(false);
        }

        /// <summary>
        /// Also creates the hwp folder in advance, then opens contextMenuStrip4 beside the click
        /// point. The offset is 7 pixels right and 15 up, relative to button_print.
        /// </summary>
        private void button_print_MouseUp(object sender, MouseEventArgs e)
        {
            if (!Directory.Exists("hwp")) Directory.CreateDirectory("hwp");

            Point p = new Point(e.X + 7, e.Y - 15);
            contextMenuStrip4.Show(button_print, p);
        }

        /// <summary>
        /// pop_excelall runs modally with ayear and must return OK before anything is copied. The
        /// copy source is save_excelfilename, which save_excel_file sets.
        /// </summary>
        private void button_excel_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists("excel")) Directory.CreateDirectory("excel");

            bool filechek = false;

            pop_excelall f1 = new pop_excelall(ayear);
            f1.Owner = this;
            DialogResult dlgresult = f1.ShowDialog();
            if (dlgresult == DialogResult.OK) filechek = true;
            f1.Dispose();

            if (filechek)
            {
                if (filechek)
                {
                    SaveFileDialog sfd1 = new SaveFileDialog();
                    sfd1.Title = "진도표 엑셀파일로 저장하기";
                    // The file name suggested in the dialog is the same name as the generated
                    // file, without its folder.
                    sfd1.FileName = Path.GetFileName(save_excelfilename);
                    sfd1.Filter = "엑셀파일 (*.xlsx)|*.xlsx";

                    if (sfd1.ShowDialog() == DialogResult.OK)
                    {
                        string a1 = sfd1.FileName;

                        // An existing target is deleted first, and the copy also overwrites, so a
                        // stale file at the chosen path is always replaced.
                        if (File.Exists(a1)) File.Delete(a1);
                        File.Copy(save_excelfilename, a1, true);

                        // aa keeps the chosen folder for the Explorer option in the confirmation
                        // popup.
                        string aa = Path.GetDirectoryName(sfd1.FileName);
                        // A SaveFileDialog can change the process working directory, so
                        // save_currentdir is restored on both the OK and cancel paths. Without it,
                        // relative paths such as "excel" and "hwp" would resolve elsewhere.
                        Environment.CurrentDirectory = save_currentdir;

                        // The confirmation popup has close, open-folder and cancel buttons. Only a
                        // No result acts: it opens the target folder.
                        kjuclass.Form1 f2 = new kjuclass.Form1(2, true, "진도표를 엑셀파일로 저장했습니다.", "닫기", "폴더열기", "취소", kjuclass.Form1.poptext_aligion.Left);
                        f2.kju_margin_x = 20;
                        f2.kju_image_view = true;
                        f2.kju_image_size = new Size(40, 40);
                        f2.kju_image = kjuclass.Form1.image_selection.info;
                        f2.kju_Parent_location = TopLevelControl.Location;
                        f2.kju_Parent_size = TopLevelControl.Size;
                        f2.kju_X_move = -10;

                        DialogResult resultdlg = f2.ShowDialog();
                        if (resultdlg == DialogResult.Yes)
                        {
                        }
                        else if (resultdlg == DialogResult.No)
                        {
                            Process.Start("explorer.exe", aa);
                        }
                        f2.Dispose();
                    }
                    else
                    {
                        Environment.CurrentDirectory = save_currentdir;
                    }
                }
            }
        }

        /// <summary>
        /// yuyuk true builds per-area codes: 자, 동 and 진 for ayear "1" or "2", and 자, 동, 봉 and 진
        /// otherwise. yuyuk false passes only "창". openfile is false, so no save dialog appears
        /// here.
        /// </summary>
        public void save_excel_popup(bool yuyuk)
        {
            List<string> g1 = new List<string>();

            if (yuyuk)
            {
                if (ayear == "1" || ayear == "2")
                {
                    g1.Add("자");
                    g1.Add("동");
                    g1.Add("진");
                }
                else
                {
                    g1.Add("자");
                    g1.Add("동");
                    g1.Add("봉");
                    g1.Add("진");
                }
            }
            else g1.Add("창");

            save_excel_file(g1, yuyuk, false);
        }       
        /// <summary>
        /// Builds the Excel file in the excel folder. Callers then either copy it elsewhere
        /// themselves (button_excel_Click) or pass openfile true to get a save dialog here.
        /// </summary>
        public void save_excel_file(List<string> sub, bool yungyuk, bool openfile)
        {
            Cursor.Current = Cursors.WaitCursor;

            // The database is written only when jucha_changed or data_changed is set.
            // set_jucha_aweekt2.Class1.set_jucha2 then runs for "창".
            if (jucha_changed || data_changed)
            {
                save_db();
                set_jucha_aweekt2.Class1.set_jucha2("창", "");
            }

            // Semester defaults to 1 unless the second radio button is checked, unlike save_sjindo
            // where it can stay 0.
            int hak = 1;
            if (radioButton_hak2.Checked) hak = 2;

            exc_jindo.Form1 f0 = new exc_jindo.Form1(1);

            // save_currentdir is captured here and later used by both save dialogs to restore the
            // working directory.
            save_currentdir = Environment.CurrentDirectory;
            string source = save_currentdir + "\\excel\\sampexl.xlsx";
            // For ayear "3" and semester 2, the destination is excel\3학년_2학기_창체진도표.xlsx under the
            // current directory. The same path is stored in save_excelfilename.
            string destination = save_excelfilename = save_currentdir + "\\excel\\" + ayear + "학년_" + hak + "학기_" + "창체진도표.xlsx";

            // The copy from sampexl.xlsx happens only after save_jindo_excel returns. The
            // destination therefore gets whatever that template file holds at that point.
            f0.save_jindo_excel(sub, hak, yungyuk, ayear);

            f0.Dispose();

            if (File.Exists(destination)) File.Delete(destination);
            File.Copy(source, destination, true);

            Cursor.Current = Cursors.Default;

            // With openfile, the generated file is copied to a user-chosen path and a popup
            // confirms the copy. Cancelling leaves only the file in the excel folder.
            if (openfile)
            {
                SaveFileDialog sfd1 = new SaveFileDialog();
                sfd1.Title = "진도표 엑셀파일로 저장하기";
                sfd1.FileName = Path.GetFileName(save_excelfilename);
                sfd1.Filter = "엑셀파일 (*.xlsx)|*.xlsx";

                if (sfd1.ShowDialog() == DialogResult.OK)
                {
                    string a1 = sfd1.FileName;

                    if (File.Exists(a1)) File.Delete(a1);
                    File.Copy(destination, a1, true);

                    show_popup_message("진도표를 엑셀파일로 저장했습니다.", kjuclass.Form1.image_selection.ok);
                }
                Environment.CurrentDirectory = save_currentdir;
            }
        }

        /// <summary>
        /// "전체" works on the full 창 table and enables comboBox_ex. A single area switches
        /// selected_subj to the 창y work table, copies the area name into comboBox_ex and locks it.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)//교육과정별
        {
            Cursor.Current = Cursors.WaitCursor;

            selected_yungyuk = comboBox2.Text;

            if (comboBox2.Text == "전체")
            {
                selected_subj = "창";
                comboBox_ex.Enabled = true;
            }
            else
            {
                selected_subj = "창y";
                comboBox_ex.Text = comboBox2.Text;
                comboBox_ex.Enabled = false;
            }

            // stok gates the reload, so the grid and database are untouched while it is false.
            if (stok)
            {
                set_datagridview_yungyuk_item();

                // 창y is rebuilt before load_data, and comboBox2 already holds the new area at that
                // point.
                copy_selected_yungyuk();                
                load_data();

                set_sample_color();
                set_toolstrip_label();
            }
            Cursor.Current = Cursors.Default;
            dataGridView1.Focus();
        }

        
        /// <summary>
        /// Opens and closes its own connection around the overload that does the work. For "전체" it
        /// returns before connecting.
        /// </summary>
        private void copy_selected_yungyuk()
        {
            if (comboBox2.Text == "전체") return;

            OleDbConnection Conn = new OleDbConnection(ConStr1);            
            Conn.Open();

            copy_selected_yungyuk(Conn);

            Conn.Close();
        }
        private void copy_selected_yungyuk(OleDbConnection Conn)
        {
            if (comboBox2.Text == "전체") return;

            try
            {
                // The drop is wrapped so a missing 창y table does not stop the rebuild.
                OleDbCommand cmd0 = new OleDbCommand("drop table 창y", Conn);
                cmd0.ExecuteNonQuery();
            }
            catch { }

            int ssnoo = 0;
            try
            {
                // SELECT INTO creates 창y from the area's rows, and ExecuteNonQuery returns the
                // number of rows copied. If the statement throws, ssnoo stays 0.
                OleDbCommand cmd = new OleDbCommand("select * into 창y from 창 where sgs = ? order by sno", Conn);
                cmd.Parameters.AddWithValue("@sgs", comboBox2.Text);
                ssnoo = cmd.ExecuteNonQuery();
            } 
            catch { }

            try
            {
                // Both an empty area and a failed copy lead to this single-row insert, so 창y
                // normally holds at least one row for the grid.
                if (ssnoo == 0)//초기화가 안되어 있는 경우
                {
                    OleDbCommand cmd = new OleDbCommand("insert into 창y (sno, sgs) values(1, ?)", Conn);
                    cmd.Parameters.AddWithValue("@sgs", comboBox2.Text);
                    cmd.ExecuteNonQuery();
                }
            }
            catch { }

            // Renumbers sno as 1..n in the existing sno order, matching rows by sno2. For example,
            // sno values 4, 9 and 15 become 1, 2 and 3.
            OleDbCommand cmd1 = new OleDbCommand("Select sno2 From 창y order by sno", Conn);
            OleDbDataReader rd1 = cmd1.ExecuteReader();

            int f1 = 1;
            while (rd1.Read())
            {
                OleDbCommand cmd2 = new OleDbCommand("update 창y set sno = " + f1 + " where sno2 = " + rd1[0], Conn);
                cmd2.ExecuteNonQuery();
                f1++;
            }
            rd1.Close();
        }

        /// <summary>
        /// Writes the rows of 창y back into 창 for the area in selected_yungyuk. Nothing happens when
        /// it is "전체".
        /// </summary>
        private void save_selected_yungyuk(bool set_sgno)
        {
            if (selected_yungyuk == "전체") return;

            OleDbConnection Conn = new OleDbConnection(ConStr1);
            Conn.Open();

            save_selected_yungyuk(set_sgno, Conn);

            Conn.Close();
        }
        private void save_selected_yungyuk(bool set_sgno, OleDbConnection Conn)
        {
            if (selected_yungyuk == "전체") return;

            // s1 counts the area's rows in 창 and s2 counts the rows in 창y. Their difference
            // decides whether 창 gains or loses rows.
            OleDbCommand cmd0 = new OleDbCommand("Select count(sno) From 창 Where sgs = ?", Conn);
            cmd0.Parameters.AddWithValue("@sgs", selected_yungyuk);
            int s1 = (int)cmd0.ExecuteScalar();
            int s2 = (int)new OleDbCommand("Select count(sno) From 창y", Conn).ExecuteScalar();

            OleDbDataReader rd1;

            // When 창y is longer, blank area rows are appended with sno continuing after the total
            // count of 창. For example, with 40 rows in 창, 10 in the area and 12 in 창y, sno 41 and
            // 42 are inserted.
            if (s2 > s1)
            {
                int nu1 = (int)new OleDbCommand("Select count(sno) From 창", Conn).ExecuteScalar() + 1;

                for (int i = 0; i < (s2 - s1); i++)
                {
                    OleDbCommand cmdi = new OleDbCommand("insert into 창 (sno, sgs) values(" + nu1 + ", ?)", Conn);
                    cmdi.Parameters.AddWithValue("@sgs", selected_yungyuk);
                    cmdi.ExecuteNonQuery();
                    nu1++;
                }
            }
            else if (s2 < s1)
            {
                // When 창y is shorter, every sno in 창 is first shifted to 5000 and up, keeping the
                // same order. This frees the range 1..n for the final renumbering.
                OleDbCommand cmd1 = new OleDbCommand("Select sno From 창 order by sno", Conn);
                rd1 = cmd1.ExecuteReader();

                int f1 = 5000;
                while (rd1.Read())
                {
                    OleDbCommand cmd2 = new OleDbCommand("update 창 set sno = " + f1 + " where sno = " + rd1.GetInt32(0), Conn);
                    cmd2.ExecuteNonQuery();
                    f1++;
                }
                rd1.Close();

                List<int> allsno = new List<int>();
                OleDbCommand cmd5 = new OleDbCommand("Select sno From 창 Where sgs = ? order by sno", Conn);
                cmd5.Parameters.AddWithValue("@sgs", selected_yungyuk);
                rd1 = cmd5.ExecuteReader();
                while (rd1.Read())
                {
                    allsno.Add(rd1.GetInt32(0));
                }
                rd1.Close();
                // After reversing, the list starts at the area's highest sno, so the loop deletes
                // the area's last rows. With 10 area rows and 8 in 창y, the two highest are
                // removed.
                allsno.Reverse();

                for (int i = 0; i < (s1 - s2); i++)
                {
                    OleDbCommand cmd6 = new OleDbCommand("delete from 창 where sno = " + allsno[i], Conn);
                    cmd6.ExecuteNonQuery();
                }

                // The whole 창 table is renumbered 1..n in the shifted order, matching rows by
                // sno2.
                OleDbCommand cmd3 = new OleDbCommand("Select sno2 From 창 order by sno", Conn);
                rd1 = cmd3.ExecuteReader();

                f1 = 1;
                while (rd1.Read())
                {
                    OleDbCommand cmd4 = new OleDbCommand("update 창 set sno = " + f1 + " where sno2 = " + rd1.GetInt32(0), Conn);
                    cmd4.ExecuteNonQuery();
                    f1++;
                }
                rd1.Close();
            }

            // The area's sno2 keys are taken in sno order. After resizing, their count matches the
            // 창y rows, so the i-th 창y row overwrites the i-th area row.
            List<int> ss = new List<int>();
            OleDbCommand cmd7 = new OleDbCommand("Select sno2 From 창 Where sgs = ? order by sno", Conn);
            cmd7.Parameters.AddWithValue("@sgs", selected_yungyuk);
            rd1 = cmd7.ExecuteReader();
            while (rd1.Read())
            {
                ss.Add(rd1.GetInt32(0));
            }
            rd1.Close();

            // Seventeen columns are copied by position, and every value is written as quoted text
            // with single quotes doubled.
            OleDbCommand cmd8 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, sp_t, sp1, sp2, sp3, ayoung, h From 창y order by sno", Conn);
            rd1 = cmd8.ExecuteReader();

            int nn = 0;
            while (rd1.Read())
            {
                new OleDbCommand("update 창 set sdan = '" + rd1[0].ToString().Replace("'", "''") + "', ssub = '" + rd1[1].ToString().Replace("'", "''") + "', scs = '" + rd1[2].ToString().Replace("'", "''") + "', sct = '" + rd1[3].ToString().Replace("'", "''") + "', sgs= '" + rd1[4].ToString().Replace("'", "''") + "', sgt = '" + rd1[5].ToString().Replace("'", "''") + "', sjun = '" + rd1[6].ToString().Replace("'", "''") + "', stjun = '" + rd1[7].ToString().Replace("'", "''") + "', sil = '" + rd1[8].ToString().Replace("'", "''") + "', sgno = '" + rd1[9].ToString().Replace("'", "''") + "', aweekt = '" + rd1[10].ToString().Replace("'", "''") + "', sp_t = '" + rd1[11].ToString().Replace("'", "''") + "', sp1 = '" + rd1[12].ToString().Replace("'", "''") + "', sp2 = '" + rd1[13].ToString().Replace("'", "''") + "', sp3 = '" + rd1[14].ToString().Replace("'", "''") + "', ayoung = '" + rd1[15].ToString().Replace("'", "''") + "', h = '" + rd1[16].ToString().Replace("'", "''") + "' where sno2 = " + ss[nn], Conn).ExecuteNonQuery();
                nn++;
            }
            rd1.Close();

            // set_jucha reuses this connection, and only when set_sgno is true.
            if (set_sgno) set_jucha(Conn);
        }


        private void set_datagridview_yungyuk_item()
        {

        }

        /// <summary>
        /// Maps an area name to 0..3. "전체", both 자율 names and any unknown text all give 0.
        /// </summary>
        private int get_yungyuk_index(string yungyuk)
        {
            if (yungyuk == "전체") return 0;
            else if (yungyuk == "자율활동" || yungyuk == "자율⋅자치활동") return 0;
            else if (yungyuk == "동아리활동") return 1;
            else if (yungyuk == "봉사활동") return 2;            
            else if (yungyuk == "진로활동") return 3;

            return 0;
        }

        /// <summary>
        /// Opens the schedule-subject editor for the checked semester. Only when it reports
        /// Ee_reload does the grid reload and the form mark itself changed, enabling the save
        /// button.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {            
            string h = "1";
            if (radioButton_hak2.Checked) h = "2";

            edit_hangsasubjform.Form1 f1 = new edit_hangsasubjform.Form1(h, true,ayear);
            f1.Selectsubj = "창체";
            f1.ShowDialog();

            if (f1.Ee_reload)
            {
                load_data();
                data_changed = true;
                button_save.Enabled = true;
                data_changed_timesave = true;
            }
            f1.Dispose();
        }

        /// <summary>
        /// Moves the selected rows to the other semester's database. The first character of the
        /// menu item's text picks the target: "1" sends to semester 1 and anything else to semester
        /// 2.
        /// </summary>
        private void 다른학기로보내기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            re_select_cells(true);//선택한거 없으면 전체선택




            // backup_temp runs before any row leaves the source database.
            backup_temp();

            if (((ToolStripMenuItem)sender).Text[0].ToString() == "1")
            {
                send_to_1hak(selected_subj, false);
            }
            else
            {
                send_to_2hak(selected_subj, false);
            }

            re_load_data();//불러오기 지역의 데이터그리드에서 변경사항 확인후 다시 불러옴.  자동삭제된경우 반드시 실행되어야함.

            set_dell_rowbutton();
            data_changed = true;
            data_changed_timesave = true;
            set_sample_color();
            set_toolstrip_label();

            set_haldongsisu();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Same as the move handler, but with copyok true no source row is ever deleted. For that
        /// reason re_load_data is not called.
        /// </summary>
        private void 다른학기로복사하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            re_select_cells(true);

            backup_temp();

            if (((ToolStripMenuItem)sender).Text[0].ToString() == "1")
            {
                send_to_1hak(selected_subj, true);
            }
            else
            {
                send_to_2hak(selected_subj, true);
            }

            set_dell_rowbutton();
            data_changed = true;
            data_changed_timesave = true;
            set_sample_color();
            set_toolstrip_label();

            set_haldongsisu();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Copies rows from sj2.mdb into sj1.mdb. Selected cells are reduced to sorted distinct row
        /// indices. A row whose is_hjg value is "1" is always skipped, a row with "" is taken, and
        /// any other value is taken only when copyok is true.
        /// </summary>
        private void send_to_1hak(string subjj, bool copyok)
        {           
            int count1 = dataGridView1.SelectedCells.Count;
            List<int> sirows = new List<int>(count1);
            for (int i = 0; i < count1; i++)
            {
                int row1 = dataGridView1.SelectedCells[i].RowIndex;
                if (sirows.Contains(row1) == false) { sirows.Add(row1); }
            }
            sirows.Sort();
            count1 = sirows.Count;

            List<string> szrows = new List<string>(count1);
            foreach (int row1 in sirows)
            {
                string w1 = is_hjg(row1);

                if (w1 != "1")
                {
                    if (copyok || w1 == "")
                    {
                        szrows.Add(dataGridView1["Column_sno2", row1].FormattedValue.ToString());
                    }
                }
            }

            string ss2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            string ss4 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";

            OleDbConnection Conn1 = new OleDbConnection(ss2);
            Conn1.Open();

            OleDbConnection Conn2 = new OleDbConnection(ss4);
            Conn2.Open();

            // Inserted rows get sno values from 7000 upward, so three rows become 7000, 7001 and
            // 7002. The renumbering is left to set_jucha_jindo_new_subj.
            int a1 = 7000;
            for (int i = 0; i < szrows.Count; i++)
            {
                OleDbCommand cmd5 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp1, sp2, sp3, sp_i, h From 창 Where sno2 = " + szrows[i], Conn2);
                OleDbDataReader rd5 = cmd5.ExecuteReader();
                while (rd5.Read())
                {
                    // Only some of the read columns are inserted. The reader positions are 0–8,
                    // 11, 12, 14, 15 and 17, so sgno, aweekt, sp1 and sp_i are not carried over.
                    new OleDbCommand("insert into 창 ( sno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, ayoung, sp_t, sp2, sp3, h) values(" + a1 + ", '" + rd5[0].ToString().Replace("'", "''") + "', '" + rd5[1].ToString().Replace("'", "''") + "', '" + rd5[2].ToString().Replace("'", "''") + "', '" + rd5[3].ToString().Replace("'", "''") + "', '" + rd5[4].ToString().Replace("'", "''") + "', '" + rd5[5].ToString().Replace("'", "''") + "', '" + rd5[6].ToString().Replace("'", "''") + "', '" + rd5[7].ToString().Replace("'", "''") + "', '" + rd5[8].ToString().Replace("'", "''") + "', '" + rd5[11].ToString().Replace("'", "''") + "', '" + rd5[12].ToString().Replace("'", "''") + "', '" + rd5[14].ToString().Replace("'", "''") + "', '" + rd5[15].ToString().Replace("'", "''") + "', '" + rd5[17].ToString().Replace("'", "''") + "')", Conn1).ExecuteNonQuery();
                    a1++;

                    // In a move, the source row is deleted only when both sp_i and sp1 are empty.
                    // Otherwise it stays in the source and also appears in the target.
                    if (copyok == false)
                    {
                        if (rd5[16].ToString() == "" && rd5[13].ToString() == "")
                        {
                            new OleDbCommand("delete from 창 where sno2 = " + szrows[i], Conn2).ExecuteNonQuery();
                        }
                    }
                }
                rd5.Close();
            }

            OleDbConnection Conn3 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conn3.Open();

            // Both semesters are recalculated with year_table.mdb: semester 1 on sj1.mdb and
            // semester 2 on sj2.mdb.
            apply_alldata.Form1 f2 = new apply_alldata.Form1("1");
            f2.set_jucha_jindo_new_subj("1", "창", Conn3, Conn1);
            f2.set_jucha_jindo_new_subj("2", "창", Conn3, Conn2);
            f2.Dispose();

            Conn3.Close();

            Conn1.Close();
            Conn2.Close();
        }

        /// <summary>
        /// Mirror of send_to_1hak with the direction reversed: rows are read from sj1.mdb, inserted
        /// into sj2.mdb, and in a move deleted from sj1.mdb under the same sp_i and sp1 rule.
        /// </summary>
        private void send_to_2hak(string subjj, bool copyok)//true 이면 사용하지 않은 차시도 복사하기
        {            
            int count1 = dataGridView1.SelectedCells.Count;
            
            List<int> sirows = new List<int>(count1);
            for (int i = 0; i < count1; i++)
            {
                int row1 = dataGridView1.SelectedCells[i].RowIndex;
                if (sirows.Contains(row1) == false) { sirows.Add(row1); }
            }
            sirows.Sort();
            count1 = sirows.Count;

            List<string> szrows = new List<string>(count1);
            foreach (int row1 in sirows)
            {
                string w1 = is_hjg(row1);

                if (w1 != "1")
                {
                    if (copyok || w1 == "")
                    {
                        szrows.Add(dataGridView1["Column_sno2", row1].FormattedValue.ToString());
                    }
                }
            }

            string ss2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
            string ss4 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";

            OleDbConnection Conn1 = new OleDbConnection(ss2);
            Conn1.Open();

            OleDbConnection Conn2 = new OleDbConnection(ss4);
            Conn2.Open();

            int a1 = 7000;
            for (int i = 0; i < szrows.Count; i++)
            {
                OleDbCommand cmd5 = new OleDbCommand("Select sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, sgno, aweekt, ayoung, sp_t, sp1, sp2, sp3, sp_i, h From 창 Where sno2 = " + szrows[i], Conn1);
                OleDbDataReader rd5 = cmd5.ExecuteReader();
                while (rd5.Read())
                {
                    new OleDbCommand("insert into 창 ( sno, sdan, ssub, scs, sct, sgs, sgt, sjun, stjun, sil, ayoung, sp_t, sp2, sp3, h) values(" + a1 + ", '" + rd5[0].ToString().Replace("'", "''") + "', '" + rd5[1].ToString().Replace("'", "''") + "', '" + rd5[2].ToString().Replace("'", "''") + "', '" + rd5[3].ToString().Replace("'", "''") + "', '" + rd5[4].ToString().Replace("'", "''") + "', '" + rd5[5].ToString().Replace("'", "''") + "', '" + rd5[6].ToString().Replace("'", "''") + "', '" + rd5[7].ToString().Replace("'", "''") + "', '" + rd5[8].ToString().Replace("'", "''") + "', '" + rd5[11].ToString().Replace("'", "''") + "', '" + rd5[12].ToString().Replace("'", "''") + "', '" + rd5[14].ToString().Replace("'", "''") + "', '" + rd5[15].ToString().Replace("'", "''") + "', '" + rd5[17].ToString().Replace("'", "''") + "')", Conn2).ExecuteNonQuery();
                    a1++;

                    if (copyok == false)
                    {
                        if (rd5[16].ToString() == "" && rd5[13].ToString() == "")
                        {
                            new OleDbCommand("delete from 창 where sno2 = " + szrows[i], Conn1).ExecuteNonQuery();
                        }
                    }
                }
                rd5.Close();
            }

            OleDbConnection Conn3 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conn3.Open();

            apply_alldata.Form1 f2 = new apply_alldata.Form1("1");
            f2.set_jucha_jindo_new_subj("1", "창", Conn3, Conn1);
            f2.set_jucha_jindo_new_subj("2", "창", Conn3, Conn2);
            f2.Dispose();

            Conn3.Close();

            Conn1.Close();
            Conn2.Close();
        }

        /// <summary>
        /// Backs up every file in backup_file_arr into bin, overwriting earlier copies. It then
        /// asks twomake_selected_jindo to split the first selected cell's row for the checked
        /// semester.
        /// </summary>
        private void 차시늘리기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists("bin")) Directory.CreateDirectory("bin");

            foreach (string item in backup_file_arr)
            {
                File.Copy(item, "bin\\" + item, true);
            }

            string hak = "1";
            if (radioButton_hak2.Checked) hak = "2";

            int r1 = dataGridView1.SelectedCells[0].RowIndex;
            if (twomake_selected_jindo(selected_subj, r1, true, hak))
            {
                re_select_cells(true);
                backup_db_undoredo2();
            }
        }

        /// <summary>
        /// Only rows whose is_hjg value is "" count, and at least two are needed. Only the two
        /// lowest row indices are merged, so selecting rows 3, 5 and 8 merges 3 and 5.
        /// </summary>
        private void 선택한차시합치기감축ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0) return;
            
            List<int> ii = new List<int>();
            DataGridViewSelectedCellCollection s1 = dataGridView1.SelectedCells;
            for (int i = 0; i < s1.Count; i++)
            {
                int f1 = s1[i].RowIndex;
                if (ii.Contains(f1) == false)
                {
                    if (is_hjg(f1) == "")
                    {
                        ii.Add(f1);
                    }
                }
            }
            ii.Sort();


            if (ii.Count >= 2)
            {
                if (!Directory.Exists("bin")) Directory.CreateDirectory("bin");

                foreach (string item in backup_file_arr)
                {
                    File.Copy(item, "bin\\" + item, true);
                }

                // The semester comes from get_hakgi here, while the neighbour-merge handlers read
                // the radio button directly.
                if (hapchigi_selected_jindo(selected_subj, ii[0], ii[1], true, 200, get_hakgi()))
                {
                    re_select_cells(true);
                    backup_db_undoredo2();
                }
            }
        }

        private void 이전차시와합치기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0) return;

            string hak = "1";
            if (radioButton_hak2.Checked) hak = "2";

            int i = dataGridView1.SelectedCells[0].RowIndex;
            // The search starts one row above the selection and returns -1 when no mergeable
            // previous row exists. In that case a warning is shown and no backup is made.
            int i1 = fix_index_except_fixchasi_up(i - 1);
            int i2 = i;

            if (i1 == -1)
            {
                show_popup_message("합칠 수 있는 이전 차시가 존재하지 않습니다.", kjuclass.Form1.image_selection.warning);
                return;
            }

            if (!Directory.Exists("bin")) Directory.CreateDirectory("bin");

            foreach (string item in backup_file_arr)
            {
                File.Copy(item, "bin\\" + item, true);
            }

            if (hapchigi_selected_jindo(selected_subj, i1, i2, true, 200, hak))
            {
                re_select_cells(true);
                backup_db_undoredo2();
            }
        }

        private void 다음차시와합치기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView1.SelectedCells.Count == 0) return;

            string hak = "1";
            if (radioButton_hak2.Checked) hak = "2";

            int i = dataGridView1.SelectedCells[0].RowIndex;
            // The search starts one row below the selection. The earlier row is passed first, as
            // in the previous-row merge.
            int i1 = fix_index_except_fixchasi_down(i + 1);

            if (i1 == -1)
            {
                show_popup_message("합칠 수 있는 다음 차시가 존재하지 않습니다.", kjuclass.Form1.image_selection.warning);
                return;
            }

            if (!Directory.Exists("bin")) Directory.CreateDirectory("bin");

            foreach (string item in backup_file_arr)
            {
                File.Copy(item, "bin\\" + item, true);
            }
            
            if (hapchigi_selected_jindo(selected_subj, i, i1, true, 200, hak))
            {
                re_select_cells(true);
                backup_db_undoredo2();
            }
        }

        /// <summary>
        /// Returns a row index linked to the first selected cell. Without linked periods, it
        /// returns that row, or the row above it when prehap is set. Otherwise it walks down while
        /// Column2 keeps matching cc1 + " -n-" with n counting up from the parsed start number. At
        /// the first mismatch in row v it returns v - 1 when ismakedouble is set and v - 2
        /// otherwise.
        /// </summary>
        private int conv_conmaxchais(bool ismakedouble, bool prehap)
        {
            if (dataGridView1.SelectedCells.Count == 0) return 0;

            int plusn = -2;
            if (ismakedouble) plusn = -1;

            int s_index1 = dataGridView1.SelectedCells[0].RowIndex;
            int t_row1 = dataGridView1.RowCount;

            string sdan1 = dataGridView1["Column1", s_index1].FormattedValue.ToString();
            string chasi = dataGridView1["Column2", s_index1].FormattedValue.ToString();
            string result2 = dravalio.schoolmaster.smhamsu.Class1.get_continue_nae_chasi(chasi);

            if (result2 == "0")
            {
                if (prehap) return (s_index1 - 1);
                else return s_index1;
            }
            else//연계차시가 있다는 의미
            {
                // result2 holds a prefix and a start number separated by 'ロ'. The number must
                // parse as an int.
                string[] str123 = result2.Split('ロ');
                string cc1 = str123[0];
                int start_chasi_num = int.Parse(str123[1]);

                int getindex = -1;

                // The walk begins at the selected row itself. For example, with start 3, rows 5
                // and 6 matching the prefix with " -3-" and " -4-", and row 7 not matching, v is 7
                // and the result is 6 or 5.
                for (int v = s_index1; v < t_row1; v++)
                {
                    string new_chasi = cc1 + " -" + start_chasi_num.ToString() + "-";

                    if (dataGridView1["Column2", v].FormattedValue.ToString() != new_chasi)
                    {
                        getindex = v + plusn;
                        break;
                    }
                    start_chasi_num++;
                }

                // A negative result falls back to the selected row. If every row to the end
                // matched, the row count plus plusn is used instead.
                if (getindex != -1)
                {
                    if (getindex >= 0) return getindex;
                    else return s_index1;
                }
                else
                {
                    int lastindex = t_row1 + plusn;
                    if (lastindex >= 0) return lastindex;
                    else return s_index1;
                }
            }
        }
    }
}
