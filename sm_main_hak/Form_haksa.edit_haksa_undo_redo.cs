/*
 * Lets the user edit the school calendar's holidays and vacation dates, and keeps file-snapshot
 * undo and redo for those edits. Each edit ends in backup_db, which copies sm_md.mdb and usd.ini
 * into back_dir under a rising serial number and pushes that serial onto undo_db; do_undo and
 * do_redo copy a chosen snapshot back and call load_all. The form's lifecycle ties these together.
 * Load saves a pre-edit copy in the user directory and, after a restart, keeps the old snapshots.
 * Closing either applies saved changes and relaunches the main module, or writes the stacks to
 * setm.ini so a restarted instance can restore them. Window position is kept in the registry, and
 * a background thread checks the server for new schedules.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;
using haksa_com1;
using Microsoft.Win32;
using System.IO;
using dravalio.web_hamsu;
using dravalio.schoolmaster.loading_form;
using dravalio.schoolmaster.set_yeartable_subilsu;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.apply_alldata;
using dravalio.schoolmaster.sisucan_form;

namespace sm_main_hak
{
    public sealed partial class Form_haksa : Form
    {
        /// <summary>
        /// Opens Form_huupil for the holiday whose date key aa ("mm.dd") is shown in a list, and
        /// writes the result back into the matching days entry. bb is passed to the dialog as Ny;
        /// the menu handlers pass 3, 7 or 50, which are among the huha codes the first query
        /// accepts.
        /// </summary>
        void edit_huupil_gonghuil(string aa, byte bb)
        {
            string nayoung, h_huha, nodata;
            nayoung = aa;

            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            string sql = "Select nayoung, huha, huyear From huhangsa Where (huha in ('3', '50', '7', '31', '0')) and (shmd = ?)";

            OleDbCommand myCommand = new OleDbCommand(sql, Conn);
            myCommand.Parameters.AddWithValue("?", nayoung);
            OleDbDataReader myReader = myCommand.ExecuteReader();
            // The result of Read is not checked, so this path expects a huhangsa row for the date;
            // with none, reading the columns throws.
            myReader.Read();
            nayoung = myReader[0].ToString();
            h_huha = myReader[1].ToString();
            nodata = myReader[2].ToString();
            myReader.Close();

            Form_huupil f5 = new Form_huupil(h_huha, nodata, nayoung);
            // The date key is split into month and day, e.g. "05.05" gives Mm "05" and Dd "05".
            string[] mdd = aa.Split('.');
            f5.Mm = mdd[0];
            f5.Dd = mdd[1];

            // This second query gives the weekday text, the week label and mdno, the day's 1-based
            // position, which is used below to index days.
            sql = "Select ay, atweek, mdno From sm_md_haksa where amd = ?";
            OleDbCommand huCommand = new OleDbCommand(sql, Conn);
            huCommand.Parameters.AddWithValue("?", aa);
            OleDbDataReader myReader2 = huCommand.ExecuteReader();
            myReader2.Read();
            string whatday = myReader2[0].ToString();
            string huweek = myReader2[1].ToString();
            int huno = int.Parse(myReader2[2].ToString());
            myReader2.Close();

            f5.Label_whatday = whatday;
            f5.Nyname = nayoung;
            f5.Huweek_come = huweek;
            f5.Huno_come = huno.ToString();
            f5.Ny = bb; //selectedItem edit

            huno--; //list0 start, db 1 Start
            // Maps the day's current Ilsu onto the code the dialog starts with. 21 or 26 gives 26,
            // 22 or 27 gives 27, 23 gives 23, and 15 or 28 gives 28. Any other Ilsu leaves
            // Nyny_jungbok as the dialog set it. Example: a day with Ilsu 22 opens with
            // Nyny_jungbok 27.
            if ((days[int.Parse(huno.ToString())].Ilsu == 21) || (days[int.Parse(huno.ToString())].Ilsu == 26))
            {
                f5.Nyny_jungbok = 26;
            }
            else if ((days[int.Parse(huno.ToString())].Ilsu == 22) || (days[int.Parse(huno.ToString())].Ilsu == 27))
            {
                f5.Nyny_jungbok = 27;
            }
            else if ((days[int.Parse(huno.ToString())].Ilsu == 23))
            {
                f5.Nyny_jungbok = 23;
            }
            else if ((days[int.Parse(huno.ToString())].Ilsu == 15) || (days[int.Parse(huno.ToString())].Ilsu == 28))
            {
                f5.Nyny_jungbok = 28;
            }

            // The connection stays open while the modal dialog is up and is closed only after it
            // returns.
            f5.ShowDialog();
            Conn.Close();
            if (f5.DialogResult == System.Windows.Forms.DialogResult.Yes)
            {
                // On Yes, an overlap code of 26, 27, 28 or 23 from the dialog is stored as Ilsu;
                // only otherwise is the dialog's Nyny used. Example: Nyny_jungbok 27 stores 27
                // whatever Nyny holds.
                if (f5.Nyny_jungbok == 26)
                {
                    days[int.Parse(huno.ToString())].Ilsu = 26;
                }
                else if (f5.Nyny_jungbok == 27)
                {
                    days[int.Parse(huno.ToString())].Ilsu = 27;
                }
                else if (f5.Nyny_jungbok == 28)
                {
                    days[int.Parse(huno.ToString())].Ilsu = 28;
                }
                else if (f5.Nyny_jungbok == 23)
                {
                    days[int.Parse(huno.ToString())].Ilsu = 23;
                }
                else
                {
                    days[int.Parse(huno.ToString())].Ilsu = f5.Nyny;
                }

                days[int.Parse(huno.ToString())].Naeyoung = f5.Nyname;

                // The weekday day counts are recomputed first, then both holiday lists are
                // reloaded and the vacation-related values are set again from the updated days.
                set_yuil_ilsu();
                load_huupil();
                load_gonghuil();
                set_dangibanghak();
            } //Ok btn click
            f5.Dispose();

            //저장을 위한 변수
            hu_changed = true;
            try
            {
                //올라간 경우에만 작동한다.
                set_cansisu_punsung();
            } catch { }

            // A snapshot is pushed after every edit dialog, including one that was cancelled, so
            // each call adds one undo step.
            backup_db(); //..set haksa [2016-05-16]
        }

        /// <summary>
        /// A listView1 row whose second column reads "토요휴업일" is edited with code 7, and any other
        /// row with 3. The first selected row's text is the date key.
        /// </summary>
        void 수정ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //수정
            if (listView1.SelectedItems[0].SubItems[1].Text == "토요휴업일") edit_huupil_gonghuil(this.listView1.SelectedItems[0].Text, 7);
            else edit_huupil_gonghuil(this.listView1.SelectedItems[0].Text, 3);
        }
        /// <summary>
        /// Rows of listView2 are always edited with code 50.
        /// </summary>
        void 수정ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            //수정
            edit_huupil_gonghuil(this.listView2.SelectedItems[0].Text, 50); //공휴일시 병행수업
        }
        /// <summary>
        /// Removes the basesmmd entry chosen by hakdel, the code left by the last label the mouse
        /// entered. The row's baseno and basemd are read before the delete, because the later steps
        /// need them once the row is gone.
        /// </summary>
        void dell_haksa()
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            string sql;
            string stn;
            string scmd;
            sql = "Select baseno, basemd  From basesmmd Where abase = ? ";

            OleDbCommand scm = new OleDbCommand(sql, Conn);
            scm.Parameters.AddWithValue("?", hakdel.ToString());
            OleDbDataReader sdr = scm.ExecuteReader();
            sdr.Read();
            stn = sdr[0].ToString();
            scmd = sdr[1].ToString();
            sdr.Close();

            scm = new OleDbCommand("delete from basesmmd where abase = ? ", Conn);
            scm.Parameters.AddWithValue("?", hakdel.ToString());
            scm.ExecuteNonQuery();

            // baseno is 1-based; for example, a stored "4" becomes list index 3.
            int nl = int.Parse(stn); //1Start -> List0Start
            nl--;

            //예정일과 실행일을 삭제시켜준다. 
            set_base_hugotoil_naeyoung(scmd, nl, Conn);

            // The derived counts and vacation values are recomputed on the same open connection
            // after the entry is cleared.
            setpillsu(Conn);
            set_yuil_ilsu(Conn);
            set_hanghak1(Conn);
            set_hanghak2(Conn);
            set_weekilsu(Conn);

            //저장을 위한 변수
            bang_changed = true;
            try
            {
                //올라간 경우에만 작동한다.
                set_cansisu_punsung(Conn);
            }
            catch { }

            Conn.Close();

        }


        /// <summary>
        /// Does the same as the parameterless overload, but on a connection the caller opened and
        /// still owns: it neither opens nor closes Conn.
        /// </summary>
        void dell_haksa(OleDbConnection Conn)
        {
            string sql;
            string stn;
            string scmd;
            sql = "Select baseno, basemd  From basesmmd Where abase = ? ";

            OleDbCommand scm = new OleDbCommand(sql, Conn);
            scm.Parameters.AddWithValue("?", hakdel.ToString());
            OleDbDataReader sdr = scm.ExecuteReader();
            sdr.Read();
            stn = sdr[0].ToString();
            scmd = sdr[1].ToString();
            sdr.Close();

            scm = new OleDbCommand("delete from basesmmd where abase = ? ", Conn);
            scm.Parameters.AddWithValue("?", hakdel.ToString());
            scm.ExecuteNonQuery();

            int nl = int.Parse(stn); //1Start -> List0Start
            nl--;

            //예정일과 실행일을 삭제시켜준다. 
            set_base_hugotoil_naeyoung(scmd, nl, Conn);

            setpillsu(Conn);
            set_yuil_ilsu(Conn);
            set_hanghak1(Conn);
            set_hanghak2(Conn);
            set_weekilsu(Conn);

            //저장을 위한 변수
            bang_changed = true;
            try
            {
                //올라간 경우에만 작동한다.
                set_cansisu_punsung(Conn);
            }
            catch { }

        }

        void 삭제ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            //편제상 학생 휴업일 삭제
            dell_haksa();
        }
        /// <summary>
        /// When both first-half vacation labels show dates, the period is updated from base entries
        /// "2" and "3" before the delete runs on the same connection. Example: "7" and "20" are
        /// passed as "7.20".
        /// </summary>
        void 삭제ToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();


            //학생 상반기
            //상반기 방학 기간 up date
            if (label_sst.Text != "" && label_sla.Text != "")
            {
                string ss_mm = sellect_base_num("2", Conn);
                string ss_dd = sellect_base_num("3", Conn);
                set_sobanggigan(ss_mm + "." + ss_dd, Conn);
            }

            dell_haksa(Conn); //sm_main에 호출하 되도록.

            Conn.Close();
        }
        /// <summary>
        /// Same as the first-half handler, but for the second-half vacation with base entries "5"
        /// and "6".
        /// </summary>
        void 삭제ToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            //학생 하반기
            //하반기 방학 기간 up date
            if (label_wst.Text != "" && label_wla.Text != "")
            {
                string ss_mm = sellect_base_num("5", Conn);
                string ss_dd = sellect_base_num("6", Conn);
                set_wobanggigan(ss_mm + "." + ss_dd, Conn);
            }

            dell_haksa(Conn); //sm_main에 호출하 되도록.

            Conn.Close();
        }
        /// <summary>
        /// Base entry "7" is parsed as an int; a non-numeric value throws out of this handler
        /// before anything is deleted. set_end_banghak runs after the deletion, so it works on the
        /// updated data.
        /// </summary>
        void 삭제ToolStripMenuItem5_Click(object sender, EventArgs e)
        {
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();

            //학생 재량휴업일
            //종전 개학당일이면 개학당일을 ...set....
            set_bombanghae(int.Parse(sellect_base_num("7", Conn)), Conn);

            dell_haksa(Conn); //sm_main에 호출하 되도록.
            set_end_banghak(Conn);
            Conn.Close();
        }



        void label_si_MouseEnter(object sender, EventArgs e)
        {

        }
        void label_si_MouseLeave(object sender, EventArgs e)
        {

        }
        void label_si_MouseUp(object sender, MouseEventArgs e)
        {
            show_popup_message(info_haksa_edit);
        }
        /// <summary>
        /// Each label's MouseEnter stores its code in hakdel: 8 here, 4 for two, 9 for jolupsik, 7
        /// for jong, 2 and 3 for sst and sla, 5 and 6 for wst and wla. MouseLeave only restores the
        /// color, so hakdel keeps the last code until another label is entered.
        /// </summary>
        void label_ipjaksik_MouseEnter(object sender, EventArgs e)
        {
            label1_iphaksik.ForeColor = Color.Red;
            hakdel = 8;
        } //입력정보               
        void label_ipjaksik_MouseLeave(object sender, EventArgs e)
        {
            label1_iphaksik.ForeColor = Color.Green;
        }
        void label_ipjaksik_MouseUp(object sender, MouseEventArgs e)
        {
            show_popup_message(info_haksa_edit);
        }
        void label_two_MouseEnter(object sender, EventArgs e)
        {
            label1_two.ForeColor = Color.Red;
            hakdel = 4;
        } //방학시작일
        void label_two_MouseLeave(object sender, EventArgs e)
        {
            label1_two.ForeColor = Color.MediumVioletRed;
        }
        void label_two_MouseUp(object sender, MouseEventArgs e)
        {
            show_popup_message(info_haksa_edit);
        }
        void label_jolupsik_MouseEnter(object sender, EventArgs e)
        {
            label1_jolupsik.ForeColor = Color.Red;
            hakdel = 9;
        } //입력정보
        void label_jolupsik_MouseLeave(object sender, EventArgs e)
        {
            label1_jolupsik.ForeColor = Color.Green;
        }
        void label_jolupsik_MouseUp(object sender, MouseEventArgs e)
        {
            show_popup_message(info_haksa_edit);
        }
        void label_jong_MouseEnter(object sender, EventArgs e)
        {
            label1_jong.ForeColor = Color.Red;
            hakdel = 7;
        } //중간고사
        void label_jong_MouseLeave(object sender, EventArgs e)
        {
            label1_jong.ForeColor = Color.SteelBlue;
        }
        void label_jong_MouseUp(object sender, MouseEventArgs e)
        {
            show_popup_message(info_haksa_edit);
        }
        void label_sst_MouseEnter(object sender, EventArgs e)
        {
            label1_sust.ForeColor = Color.Red;
            hakdel = 2;
        } //상반기 방학
        void label_sst_MouseLeave(object sender, EventArgs e)
        {
            label1_sust.ForeColor = Color.Black;
        }
        void label_sst_MouseUp(object sender, MouseEventArgs e)
        {
            show_popup_message(info_haksa_edit);
        }
        void label_sla_MouseEnter(object sender, EventArgs e)
        {
            label1_sula.ForeColor = Color.Red;
            hakdel = 3;
        } //상반기 방학 끝
        void label_sla_MouseLeave(object sender, EventArgs e)
        {
            label1_sula.ForeColor = Color.Black;
        }
        void label_sla_MouseUp(object sender, MouseEventArgs e)
        {
            show_popup_message(info_haksa_edit);
        }
        void label_wst_MouseEnter(object sender, EventArgs e)
        {
            label1_wist.ForeColor = Color.Red;
            hakdel = 5;
        } //하반기방학
        void label_wst_MouseLeave(object sender, EventArgs e)
        {
            label1_wist.ForeColor = Color.Black;
        }
        void label_wst_MouseUp(object sender, MouseEventArgs e)
        {
            show_popup_message(info_haksa_edit);
        }
        void label_wla_MouseEnter(object sender, EventArgs e)
        {
            label1_wila.ForeColor = Color.Red;
            hakdel = 6;
        } //하반기방학 끝
        void label_wla_MouseLeave(object sender, EventArgs e)
        {
            label1_wila.ForeColor = Color.Black;
        }
        void label_wla_MouseUp(object sender, MouseEventArgs e)
        {
            show_popup_message(info_haksa_edit);
        }
        void set_yeartable_ilsu(string aa)
        {
            set_yeartable.sub_ilsu = aa;
        }
        /// <summary>
        /// Runs before the form is shown, and sets up the saved-state copy, window position and
        /// undo baseline.
        /// </summary>
        void Form_haksa_Load(object sender, EventArgs e)
        {
            // The user-directory copy made here is the pre-edit state that the No choice in
            // FormClosing copies back.
            copy_db_to_user("sm_md.mdb"); //user copy.
            load_regi();
            this.Activate();
            // The loading form may already be closed; any error from closing it is ignored.
            try
            {
                loadform.Close();
            }
            catch { }

            // A restarted instance skips this, so the snapshots left in back_dir by the previous
            // process stay for set_restart_stack.
            if (!restart_form)
                backup_first_db();

            if (Class1.reg_user_not()) //db user check
            {
                //무료사용자는 클라우드 없음. 
                button_cloud.Enabled = false;
                pictureBox_cloud.Enabled = false;
            }
            else
            {
                //정상 사용자
                Class1.IsConnectedToInternet();
            }

            // From here on clear_undoredo_stack is allowed to act.
            stok = true;
        }

        void Form_haksa_Shown(object sender, EventArgs e)
        {
           
            // A restart from FormClosed stores ldb as "1"; it is reset here to "0", and a new
            // snapshot is taken after the saved stacks are put back.
            if (restart_form) //logdb(?) 불안정할 시.
            {
                IniControl.setIni(".\\setm.ini", "set", "ldb", "0");
                restart_form = false;
                bang_changed = true; //이전상태 저장 
                set_restart_stack();
                backup_db();
            }

            padan_imsihuupil();
        }
        /// <summary>
        /// Saves the window position, then asks about unsaved edits unless the close is part of a
        /// reload.
        /// </summary>
        void Form_haksa_FormClosing(object sender, FormClosingEventArgs e)
        {
            save_regi();

            if (reload_from) return; //from reload

            if (is_notsaved)
            {
                dravalio.schoolmaster.kjuclass.Form1 f = new dravalio.schoolmaster.kjuclass.Form1(3, true, " 변경된 내용을 저장하시겠습니까?  ", "예", "아니오", "취소", dravalio.schoolmaster.kjuclass.Form1.poptext_aligion.txtleftimgright)
                {
                    quavavex_margin_x = 20,
                    quavavex_image_view = true,
                    quavavex_image_size = new Size(40, 40),
                    quavavex_image = dravalio.schoolmaster.kjuclass.Form1.image_selection.question,
                    quavavex_Parent_location = Location,
                    quavavex_Parent_size = Size,
                    quavavex_X_move = -10
                };
                DialogResult result = f.ShowDialog();
                // Yes only sets is_saved; FormClosed does the applying and copying.
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    is_saved = true;
                }
                else if (result == System.Windows.Forms.DialogResult.No)
                {
                    // No overwrites the working sm_md.mdb with the user-directory copy, made at
                    // Load or by the last button4 save.
                    copy_db_form_user("sm_md.mdb");
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    // Cancel keeps the form open with every edit and the undo stacks intact.
                    e.Cancel = true;
                }
                f.Dispose();
            }
        }
        /// <summary>
        /// Handles either a reload, which hands the undo state to a new process, or a normal close,
        /// which applies saved changes, clears the snapshots and starts the main module.
        /// </summary>
        void Form_haksa_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (reload_from)
            {
                // ldb "1" marks a restart. ldbnum holds the two stack sizes, e.g. 3 undo and 1
                // redo entries give "3-1"; set_restart_stack checks only that it splits into two
                // parts.
                IniControl.setIni(".\\setm.ini", "set", "ldb", "1");
                IniControl.setIni(".\\setm.ini", "set", "ldbnum", undo_db.Count.ToString() + "-" + redo_db.Count.ToString());
                save_undoredo_db();

                // The process starts and this method returns before back_dir is deleted, so the
                // snapshot files survive for the restarted instance.
                Process newp = new Process();
                newp.StartInfo.FileName = "sm_main_hak.dll";
                newp.StartInfo.UseShellExecute = false;
                newp.Start();
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            // is_saved is set by the Yes choice in FormClosing or by button4.
            if (is_saved)
            {
                IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
                IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
                IniControl.setIni(".\\tempset.ini", "set", "timem", "학사일정-휴업일 작업 후"); //start 이벤트 타이머용

                // The apply step runs only if a holiday or vacation change was made, and is not
                // tied to is_notsaved.
                if ((two_reok) || (hu_changed) || (bang_changed))
                {
                    // Administrators get mode 103, placed using this form's size and location;
                    // other users get mode 502.
                    if (isadmin)
                    {

                        dravalio.schoolmaster.apply_alldata.Form1 f_apply = new dravalio.schoolmaster.apply_alldata.Form1(103, this.Size, this.Location);
                        f_apply.ShowDialog();
                        f_apply.Dispose();
                    }
                    else
                    {
                        dravalio.schoolmaster.apply_alldata.Form1 f_apply = new dravalio.schoolmaster.apply_alldata.Form1(502);
                        f_apply.ShowDialog();
                    }
                    
                    //복사 (a database not made yet is made from its schema when first opened)
                    foreach (string f in new string[] { "year_table.mdb", "sj1.mdb", "sj2.mdb" })
                        using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + f)) c.Open();
                    copy_db_to_user("sm_md.mdb");
                    copy_db_to_user("year_table.mdb");
                    copy_db_to_user("sj1.mdb");
                    copy_db_to_user("sj2.mdb");
                    copy_db_to_user("usd.ini");
                }
            }
            //xml 백업*** 삭제
            try
            {
                // Removes every undo and redo snapshot; a failure is ignored, and the folder is
                // recreated empty below.
                Directory.Delete(back_dir, true); //폴더와 폴더안에 모든것을 삭제함.
            }
            catch { }

            if (!Directory.Exists(back_dir))
            {
                Directory.CreateDirectory(back_dir);
            }

            //폼상태 전송
            try
            {
                // The main module to relaunch depends on isadmin.
                string exename = "ssmain.dll";
                if (isadmin)
                    exename = "ssmain_adm.dll";

                Process newp = new Process();
                newp.StartInfo.FileName = exename;
                newp.StartInfo.UseShellExecute = false;
                newp.Start();
            }
            catch { }

        }
        /// <summary>
        /// Stores the window position under RegSetting, creating the key on first use.
        /// </summary>
        void save_regi()
        {
            // A minimized form's Location is not its normal position, so nothing is written then.
            if (WindowState == FormWindowState.Minimized) return;

            try
            {
                RegistryKey hakSetting = Registry.CurrentUser.OpenSubKey(RegSetting, true);
                if (hakSetting == null)
                {
                    //최초 사용자인 경우.
                    hakSetting = Registry.CurrentUser.CreateSubKey(RegSetting);
                }

                int X, Y;
                try
                {
                    X = this.Location.X;
                    Y = this.Location.Y;
                }
                catch
                {
                    X = 10;
                    Y = 10;
                }
                // Large coordinates are reset, e.g. X 1200 is stored as 10; values below the
                // limits are stored as they are.
                if (X > 1000) X = 10;
                if (Y > 600) Y = 10;

                hakSetting.SetValue("positionX", X, RegistryValueKind.DWord);
                hakSetting.SetValue("positionY", Y, RegistryValueKind.DWord);
                hakSetting.Close();
            }
            catch { }
        }
        /// <summary>
        /// Puts the form back at its stored position if that position passes the checks below;
        /// otherwise the designer's start position stays.
        /// </summary>
        void load_regi()
        {
            RegistryKey hakSetting = Registry.CurrentUser.OpenSubKey(RegSetting);
            if (hakSetting != null)
            {
                int scx, scy;
                scx = Screen.PrimaryScreen.Bounds.Width;
                scy = Screen.PrimaryScreen.Bounds.Height;

                try
                {
                    int X = 10, Y = 10;
                    string xx, yy;
                    // A missing value makes ToString throw; the catch leaves the position
                    // unchanged.
                    xx = hakSetting.GetValue("positionX").ToString();
                    yy = hakSetting.GetValue("positionY").ToString();
                    // A value of five or more characters is not parsed, and 10 is kept for both X
                    // and Y.
                    if ((xx.Length < 5) && (yy.Length < 5))
                    {
                        X = int.Parse(xx);
                        Y = int.Parse(yy);
                    }
                    if (X > 1000) X = 10;
                    if (Y > 600) Y = 10;
                    // The position is used only if it lies inside the primary screen's bounds.
                    if ((X < scx) && (Y < scy))
                    {
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(X, Y);
                    }
                }
                catch { }
                hakSetting.Close();
            }
        }
        /// <summary>
        /// Copies a file from the working directory into the user directory named in usd.ini,
        /// overwriting it. The directory is read only once.
        /// </summary>
        void copy_db_to_user(string dbname) //file lock
        {
            if (userdir == "")
            {
                userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            }
            string f1 = dbname;
            string f2 = (userdir + "\\" + dbname);
            File.Copy(f1, f2, true);
        }
        /// <summary>
        /// Reverse of copy_db_to_user: the user-directory copy overwrites the working file.
        /// </summary>
        void copy_db_form_user(string dbname) //file lock
        {
            if (userdir == "")
            {
                userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            }
            string f1 = userdir + "\\" + dbname;
            string f2 = dbname;
            File.Copy(f1, f2, true);
        }
        void button1_Click(object sender, EventArgs e)
        {
            view_yuil_gijunsisu();
        }
        /// <summary>
        /// After the dialog closes, the values it may have changed are recomputed.
        /// </summary>
        void view_yuil_gijunsisu()
        {
            dravalio.schoolmaster.sisucan_form.Form1 f = new dravalio.schoolmaster.sisucan_form.Form1();
            f.Ayear = ayear;
            f.ShowDialog();
            f.Dispose();

            set_cansisu_punsung();
            set_yuil_gijusisu_hakyun();//2016-09-23 수정시 적용되도록.
        }

        /// <summary>
        /// undo_db is used as a stack whose last element is the top. When it grows past
        /// db_saved_maxinum, the oldest serial's two snapshot files are deleted and it is dropped.
        /// Example: with a limit of 20, the 21st push removes element 0.
        /// </summary>
        void push_undo(int db_serial)
        {
            undo_db.Add(db_serial);
            if (undo_db.Count > db_saved_maxinum)
            {
                File.Delete(back_dir + undo_db[0].ToString());
                File.Delete(back_dir + undo_db[0].ToString() + backupfile2); //stack file 용량증가
                undo_db.RemoveAt(0);
            }
        }
        /// <summary>
        /// Same trimming rule as push_undo, applied to the redo stack.
        /// </summary>
        void push_redo(int db_serial) //add function 2016-08-30
        {
            redo_db.Add(db_serial);
            if (redo_db.Count > db_saved_maxinum)
            {
                File.Delete(back_dir + redo_db[0].ToString());
                File.Delete(back_dir + redo_db[0].ToString() + backupfile2); //stack file 용량증가
                redo_db.RemoveAt(0);
            }
        }
        /// <summary>
        /// Takes the top serial off the stack. It throws on an empty list; the undo picture calls
        /// do_undo only when set_undo_redo_button found enough entries.
        /// </summary>
        int pop_undo()
        {
            int i = undo_db.Count - 1; //마지막 값 가져옴.
            int db_serial = undo_db[i]; //마지막 값 가져옴.
            undo_db.RemoveAt(i); //마지막 값 삭제
            return db_serial;
        }
        int pop_redo() //add function 2016-08-30
        {
            int i = redo_db.Count - 1; //마지막 값 가져옴.
            int db_serial = redo_db[i]; //마지막 값 가져옴.
            redo_db.RemoveAt(i); //마지막 값 삭제
            return db_serial;
        }
        /// <summary>
        /// Starts the snapshot history anew: back_dir is emptied, serial 0 gets the current
        /// sm_md.mdb and usd.ini, and 0 becomes the only undo entry the method adds.
        /// </summary>
        void backup_first_db()
        {
            //최초 xml백업
            if (!Directory.Exists(back_dir))
            {
                Directory.CreateDirectory(back_dir);
            }
            else
            {
                Directory.Delete(back_dir, true);
                Directory.CreateDirectory(back_dir);
            }

            //logdb 은 backdb에 별도로 넣지 않는다. 조건을 알 수 없다.
            File.Copy("sm_md.mdb", back_dir + "0", true); //file lock
            File.Copy("usd.ini", back_dir + "0" + backupfile2, true);
            push_undo(0);

            toolTip1.SetToolTip(this.pictureBox30, "다시실행");
            toolTip1.SetToolTip(this.pictureBox29, "되돌리기");
        }
        /// <summary>
        /// Snapshots the current state under redo_current, pushes that serial and advances the
        /// counter, so every snapshot gets its own file name.
        /// </summary>
        void backup_db()
        {
            string backupfile = back_dir + redo_current.ToString();
            File.Copy("sm_md.mdb", backupfile, true); //file lock
            File.Copy("usd.ini", backupfile + backupfile2, true);

            push_undo(redo_current);
            redo_current++;

            // undo2time means the top undo entry equals the current state. An undo must then skip
            // it, and the button check does not count it as undoable.
            undo2time = true;
            set_undo_redo_button();

            is_notsaved = true;
            button4.Enabled = true;
        }
        /// <summary>
        /// Saves the current state as a redo snapshot, then restores the previous undo state. Trace
        /// with redo_current 1, after one edit: undo_db is [0,1] and redo_current 2. Undo copies
        /// state to 2 and pushes it to redo, then pops 1, and because undo2time is set also pops 0,
        /// and restores snapshot 0. undo_db is now empty, so the block at the end stores the
        /// restored state as 3 and pushes it.
        /// </summary>
        void do_undo()
        {
            File.Copy(".\\sm_md.mdb", back_dir + redo_current.ToString(), true); //file lock
            File.Copy(".\\usd.ini", back_dir + redo_current.ToString() + backupfile2, true);

            push_redo(redo_current); //초기값 pop push_undo
            int db_serial = pop_undo();
            // The first pop only removes the snapshot of the current state that backup_db pushed;
            // the second gives the state to return to.
            if (undo2time) db_serial = pop_undo();

            string ff = back_dir + db_serial.ToString();

            File.Copy(ff, ".\\sm_md.mdb", true);
            File.Copy(ff + backupfile2, ".\\usd.ini", true);
            load_all();

            redo_current++;
            undo2time = false;

            // Keeps a base entry for the restored state so the next undo or redo has a top to work
            // from, and marks it as equal to the current state.
            if (undo_db.Count == 0)
            {
                File.Copy("sm_md.mdb", back_dir + redo_current.ToString(), true); //파일알 백업.
                File.Copy("usd.ini", back_dir + redo_current.ToString() + backupfile2, true);
                push_undo(redo_current);
                redo_current++;
                undo2time = true;
            }
        }
        /// <summary>
        /// Pushes the current state onto undo_db, then restores the top redo snapshot. undo2time is
        /// cleared because the new undo top is the state before the redo, not the current one.
        /// </summary>
        void do_redo() //add function 2016-08-30
        {
            File.Copy(".\\sm_md.mdb", back_dir + redo_current.ToString(), true); //file lock
            File.Copy(".\\usd.ini", back_dir + redo_current.ToString() + backupfile2, true);

            push_undo(redo_current); //현재의 상태를 저장
            int db_serial = pop_redo(); //이후의 상태를 가져옴.

            string ff = back_dir + db_serial.ToString();

            File.Copy(ff, ".\\sm_md.mdb", true);
            File.Copy(ff + backupfile2, ".\\usd.ini", true);
            load_all();

            redo_current++;
            undo2time = false;
        }
        void set_undo_redo_button()
        {
            int chkundo = 0;
            // When the undo top equals the current state, more than one entry is needed, e.g. [5]
            // alone leaves the undo picture disabled.
            if (undo2time || undo2time) chkundo = 1;

            if (undo_db.Count > chkundo)
            {
                picturebox_undo_enable = true;
                this.pictureBox29.Image = global::sm_main_hak.Properties.Resources.blue17_back;
            }
            else
            {
                picturebox_undo_enable = false;
                this.pictureBox29.Image = global::sm_main_hak.Properties.Resources.blue17_back_b7;
            }

            if (redo_db.Count > 0)
            {
                picturebox_redo_enable = true;
                this.pictureBox30.Image = global::sm_main_hak.Properties.Resources.blue17_next;
            }
            else
            {
                picturebox_redo_enable = false;
                this.pictureBox30.Image = global::sm_main_hak.Properties.Resources.blue17_next_b7;
            }
        }
        void pictureBox29_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
                this.pictureBox29.Image = global::sm_main_hak.Properties.Resources.blue17_back_c;
        }
        void pictureBox29_MouseEnter(object sender, EventArgs e)
        {
            set_undo_redo_button();
            if (picturebox_undo_enable)
                this.pictureBox29.Image = global::sm_main_hak.Properties.Resources.blue17_back_m;
        }
        /// <summary>
        /// The undo runs only if the last refresh enabled it, and the pictures are refreshed after
        /// it.
        /// </summary>
        void pictureBox29_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable) 
                do_undo();

            set_undo_redo_button();
        }
        void pictureBox29_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }
        void pictureBox30_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
                this.pictureBox30.Image = global::sm_main_hak.Properties.Resources.blue17_next_c;
        }
        void pictureBox30_MouseEnter(object sender, EventArgs e)
        {
            set_undo_redo_button();
            if (picturebox_redo_enable)
                this.pictureBox30.Image = global::sm_main_hak.Properties.Resources.blue17_next_m;
        }
        /// <summary>
        /// The redo runs only if the last refresh enabled it, and the pictures are refreshed after
        /// it.
        /// </summary>
        void pictureBox30_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
                do_redo();

            set_undo_redo_button();
        }
        void pictureBox30_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }

        /// <summary>
        /// Returns true when the Access lock file sm_md.ldb exists. When clecrstack is set, the
        /// user is also told that undo is not possible and the undo history is reset.
        /// </summary>
        bool set_ldb_fix(bool clecrstack)
        {
            string[] ldbf = { "sm_md.ldb" };
            foreach (string filename in ldbf)
            {
                if (File.Exists(filename))
                {
                    if (clecrstack)
                    {
                        this.show_popup_message("자료가 잠겨있어서 되돌릴 수가 없습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.infomation);
                        clear_undoredo_stack();
                    }
                    return true; //becase_single_user
                }
            }
            return false; //is_single_user
        }

        /// <summary>
        /// Does nothing until Load has set stok. Otherwise it clears both stacks and starts a new
        /// history whose only entry is the current state as serial 0.
        /// </summary>
        void clear_undoredo_stack()
        {
            if (stok)
            {
                undo_db.Clear();
                redo_db.Clear();
                set_undo_redo_button();

                try
                {
                    //한번 상태를 비울때만 백업을 새로 생성. 탈출 이후에 명령은 비워지기만 한다.
                    Directory.Delete(back_dir, true); //폴더와 폴더안에 모든것을 삭제함.
                    Directory.CreateDirectory(back_dir);
                }
                catch { }
                backup_first_db(); //최초 백업 - 화일
            }
        }
        /// <summary>
        /// Writes each stack to setm.ini as serials joined by commas in push order, e.g. [0,3,5]
        /// becomes "0,3,5" and an empty stack "", plus the next serial number.
        /// </summary>
        void save_undoredo_db()
        {
            string db_serial = "";
            //push 된순서대로 재시작시 채움
            for (int i = 0; i < undo_db.Count; i++)
            {
                db_serial += undo_db[i].ToString() + ",";
            }
            IniControl.setIni(".\\setm.ini", "set", "ldb_undodb", db_serial.TrimEnd(','));

            db_serial = "";
            for (int i = 0; i < redo_db.Count; i++)
            {
                db_serial += redo_db[i].ToString() + ",";
            }
            IniControl.setIni(".\\setm.ini", "set", "ldb_redodb", db_serial.TrimEnd(','));

            IniControl.setIni(".\\setm.ini", "set", "ldb_redo_current", redo_current.ToString());
        }

        /// <summary>
        /// to restart form : for logdb lock
        /// </summary>
        void set_restart_stack()
        {

            // Restores the stacks and the serial counter that save_undoredo_db wrote before a
            // reload. The stored lists are read only if ldbnum has exactly two '-'-separated
            // parts.
            try
            {
                //ldb에 의한 상태복원
                string[] ldbnumcan = IniControl.getIni(".\\setm.ini", "set", "ldbnum").Split('-');
                if (ldbnumcan.Length == 2)
                {
                    string restoredb;
                    //undo_db
                    restoredb = IniControl.getIni(".\\setm.ini", "set", "ldb_undodb");
                    // A value equal to "error" is skipped, and empty pieces are ignored, so an
                    // empty list adds nothing.
                    if (restoredb != "error")
                    {
                        ldbnumcan = restoredb.Split(',');
                        for (int i = 0; i < ldbnumcan.Length; i++)
                        {
                            if (ldbnumcan[i] != "")
                            {
                                undo_db.Add(int.Parse(ldbnumcan[i]));//undo_db key
                            }
                        }
                    }

                    //redo_db
                    restoredb = IniControl.getIni(".\\setm.ini", "set", "ldb_redodb");
                    if (restoredb != "error")
                    {
                        ldbnumcan = restoredb.Split(',');
                        for (int i = 0; i < ldbnumcan.Length; i++)
                        {
                            if (ldbnumcan[i] != "")
                            {
                                redo_db.Add(int.Parse(ldbnumcan[i]));//redo_db key
                            }
                        }
                    }

                    //redo_current
                    restoredb = IniControl.getIni(".\\setm.ini", "set", "ldb_redo_current");
                    if (restoredb != "error")
                    {
                        redo_current = int.Parse(restoredb);
                    }
                }
            }
            catch
            {
                // On any failure, such as a non-numeric serial, the history is dropped and a new
                // serial 0 snapshot is taken.
                undo_db.Clear();
                redo_db.Clear();
                backup_first_db(); //최초 백업 - 화일
            }

            set_undo_redo_button();
        }

        /// <summary>
        /// Saves without closing: it runs only if this session changed holidays or vacations. It
        /// marks the state saved and copies sm_md.mdb and usd.ini into the user directory, which
        /// becomes the copy a later No in FormClosing returns to.
        /// </summary>
        void button4_Click(object sender, EventArgs e)
        {
            //우리가 막 한것만 작동
            if ((two_reok) || (hu_changed) || (bang_changed))
            {
                is_saved = true; //to miss saveinfo
                is_notsaved = false;
                button4.Enabled = false;

                //평가원 임베디드로 인해서...저장해야됨.
                IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
                IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
                IniControl.setIni(".\\tempset.ini", "set", "timem", "학사일정-휴업일 작업 후"); //start 이벤트 타이머용

                //복사
                copy_db_to_user("sm_md.mdb");
                copy_db_to_user("usd.ini");
            }
        }

        /// <summary>
        /// The check runs on a background thread, so it does not keep the process alive after the
        /// form closes.
        /// </summary>
        void start_web_load_thread()
        {
            webthread = new Thread(new ThreadStart(loadweb_setlabel));
            webthread.IsBackground = true;
            webthread.Start();
        }
        void loadweb_setlabel()
        {
            dravalio.web_hamsu.Form1 f = new dravalio.web_hamsu.Form1(1);
            string newmessage = f.read_filetime_nae_noform(g_server + upfilename, g_server + db_info);
            f.Dispose();

            // The result is sent to the UI thread through Invoke, because do_working_threadwork
            // changes controls.
            event_webthred mwork = this.do_working_threadwork;
            Invoke(mwork, new object[] { newmessage });
        }
        /// <summary>
        /// Decides from the server message whether to show the new-schedule notice.
        /// </summary>
        void do_working_threadwork(string aaa)
        {
            sm_main.Form_haksa clf = new sm_main.Form_haksa(1, this.Location, this.Size);
            // A message equal to "ロ", one containing "#0", or one without "レ" hides the status
            // items and stops here.
            if ((aaa == "ロ") || (aaa.Contains("#0")) || (!aaa.Contains("レ")))
            {
                set_toolstatuslabel_unvisual();
                return;
            }
            string aa = clf.get_uptime_info(aaa, ayear);//작년 자료 없음.
            // Results "1" and "2" both show the new-schedule icon, a tooltip for 4000 ms and a
            // sound; anything else hides the status items.
            if (aa == "1")
            {
                set_toolstatuslabel_visual();
                pictureBox_cloud.Image = img(@".\imag\newa");
                toolTip_cloud.Show("새로 올라온 행사일정이 있습니다. 여기를 클릭해서 다운받으세요.", this, new Point(430, -30), 4000); //new version
                new SoundPlayer() { SoundLocation = ".\\soun\\ballon" }.Play(); 
            }
            else if (aa == "2")
            {
                set_toolstatuslabel_visual();
                pictureBox_cloud.Image = img(@".\imag\newa");
                toolTip_cloud.Show("새로 올라온 행사일정이 있습니다. 여기를 클릭해서 다운받으세요.", this, new Point(430, -30), 4000); //new version
                new SoundPlayer() { SoundLocation = ".\\soun\\ballon" }.Play();
            }
            else
            {
                set_toolstatuslabel_unvisual();
                set_toolstatuslabel_after_updown("");
            }
        }

        void set_statusbuttonimage()
        {
            button_cloud.Image = img(@".\imag\mi_webdown");
            내려받기특별보충계획ToolStripMenuItem.Image = img(@".\imag\web_down_arrow2");
            자료올리기학교공유방ToolStripMenuItem.Image = img(@".\imag\web_up_arrow2");
            // Only administrators see the upload item and its separator.
            if (!isadmin)
            {
                자료올리기학교공유방ToolStripMenuItem.Visible = false;
                toolStripSeparator1.Visible = false;
            }
        }
        void button_cloud_MouseUp(object sender, MouseEventArgs e)
        {
            Button btn = (Button)sender;
            Point mp = new Point(e.X + 7, e.Y);
            contextMenuStrip7.Show(btn, mp);
            // The server address is read from inis.ini the first time the menu opens, before any
            // of its items can be clicked.
            if (g_server == "") g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
        }
        void 학교공부방에자료올리기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The upload question is asked only when loginuserok returns true.
            if (!new Class1().loginuserok()) return;
            question_upload_sisup();
        }
    }
}
