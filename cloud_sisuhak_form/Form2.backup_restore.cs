/*
 * Makes, lists, deletes and restores zip archives of the signed-in user's database folder, and
 * syncs a shared sm_md.mdb with a cloud server. backup_db_auto writes a timestamped .asmbd
 * archive, thins same-day duplicates and caps the count; backup_db_tempdb writes a .smbd archive
 * after first trying to repair broken .mdb files through mdb_test_repair and is_ok_mdb.
 * load_backdb and load_backdb_auto fill listView3 and listView2 from those folders, and the
 * context-menu handlers restore through mycom_db_bokwon or delete a file. download_gg,
 * upload_myyear_to_gg and gg_copy_bin share the lazily filled fields ayear, gg and g_server. Most
 * settings are read from and written to usd.ini, tempset.ini and inis.ini through ie.getIni and
 * ie.setIni.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ie = dravalio.schoolmaster.inicls.IniControl;
using System.Data.OleDb;
using dravalio.schoolmaster.db_out_in;
using Microsoft.Win32;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.g_siilsu_get;
using System.Data;

namespace dravalio.schoolmaster.cloud_sisuhak_form
{
    public sealed partial class Form2 : Form
    {
        /// <summary>
        /// Builds a .smbd archive in backup_db2\&lt;user&gt; and returns {user, date text}. When
        /// the login user in usd.ini reads "error", it returns two empty strings and writes
        /// nothing.
        /// </summary>
        public string[] backup_db_tempdb() 
        {
            string user = "";
            string datetxt = "";
            // Memo text that becomes the seventh underscore field of the archive name, which
            // load_backdb shows after the seconds.
            string backmemo = "불완전 종료 후 임시 저장";
            string d_user = ie.getIni(@".\usd.ini", "login", "user");

            if (d_user == "error")
            {
                string[] aa0 = { user, datetxt };
                return aa0;
            }

            user = d_user;

            string userdir = Path.Combine("backup_db2", d_user);
            if (!Directory.Exists(userdir)) { Directory.CreateDirectory(userdir); }

            // Starting value for the newest-time search. If no .mdb file passes the check, the
            // archive name and the date text are built from 1960-01-01 00:00:00.
            DateTime last_time = new DateTime(1960, 1, 1);
            // Lists the user's working folder, which is relative to the current directory, not the
            // backup_db2 folder created above.
            string[] dbfile = Directory.GetFiles(d_user);

            List<string> dbf = new List<string>();

            for (int i = 0; i < dbfile.Length; i++)
            {
                // Only the bare file name is kept, so the access time, the repair check and the
                // zip input below all refer to a file of that name relative to the current working
                // directory.
                string onlyfile = Path.GetFileName(dbfile[i]);

                DateTime ltime = File.GetLastAccessTime(onlyfile);

                // Every file that passes or is repaired goes into the archive, whatever its
                // extension; a file that fails the check is left out of the archive.
                if (mdb_test_repair(onlyfile))
                {
                    dbf.Add(onlyfile);
                    // Only .mdb files count toward the newest access time that names the archive.
                    if (Path.GetExtension(onlyfile) == ".mdb")
                    {                                        
                        if (DateTime.Compare(ltime, last_time) > 0) // 최신것을 찾는다.  
                        {
                            last_time = ltime;
                        }                                                
                    }
                }
            }

            // Each part is zero-padded by two_out, so names sort in time order; for example
            // 2021-03-05 09:04:07 gives 2021_03_05_09_04_07_<memo>.smbd.
            string zipname = last_time.Year.ToString() + "_" + two_out(last_time.Month) + "_" + two_out(last_time.Day)
                              + "_" + two_out(last_time.Hour) + "_" + two_out(last_time.Minute)
                              + "_" + two_out(last_time.Second) + "_" + backmemo + ".smbd";

            datetxt = last_time.Month.ToString() + "월 " + last_time.Day.ToString() + "일 "
                      + last_time.Hour.ToString() + "시 " + last_time.Minute.ToString() + "분";

            // Sets tempsave=1 in the setting section of usd.ini when the archive is built.
            ie.setIni(@".\usd.ini", "setting", "tempsave", "1");

            string[] aa = { "zip", "PLACEHOLDER", "key", "_" };
            // The zip key is assembled from the array pieces in a fixed order. The same assembly
            // appears in backup_db_auto and mycom_db_bokwon, so archives written here can be
            // opened by the restore path.
            string contorl = aa[0] + aa[2] + aa[1] + aa[3] + aa[2] + aa[1] + aa[3];

            kju_zip k_zip = new dravalio.schoolmaster.kju_zip_class.kju_zip();
            k_zip.zip_files(dbf, userdir + @"\" + zipname, contorl);

            string[] aa1 = { user, datetxt };
            return aa1;
        }

        /// <summary>
        /// Returns true when the file may go into the archive. It first tries an open test, then
        /// replaces a broken file from a copy that opens, first from backup_rescue\&lt;user&gt;\
        /// and then from &lt;user&gt;\.
        /// </summary>
        private bool mdb_test_repair(string dbb)
        {
            // Files that are not .mdb are never opened and always pass.
            if (Path.GetExtension(dbb) != ".mdb")
            {
                return true;
            }

            // These three database names pass without being opened.
            string[] noneed = { "bname.mdb", "danwonp.mdb", "gipil.mdb" } ;
            foreach (string str in noneed)
            {
                if (dbb == str) { return true; }
            }

            if (is_ok_mdb(dbb))
            {
                return true;
            }

            // 복구된 비상용 파일이 있는지 체크. 
            string user_dirr = ie.getIni(@".\usd.ini", "login", "user");

            string rdir = "backup_rescue" + @"\" + user_dirr + @"\";
            if (Directory.Exists(rdir))
            {
                string rdbb = rdir + @"\" + dbb;
                if (File.Exists(rdbb))
                {
                    if (is_ok_mdb(rdbb))
                    {
                        try
                        {
                            // Overwrites the broken working copy. If the copy throws, the error is
                            // swallowed and the next source is tried.
                            File.Copy(rdbb, dbb, true);
                            return true;
                        }
                        catch { }
                    }
                }
            }

            // Second source is the user's own working folder, using the same name.
            rdir = user_dirr + @"\";
            if (Directory.Exists(rdir))
            {
                string rdbb = rdir + @"\" + dbb;
                if (File.Exists(rdbb))
                {
                    if (is_ok_mdb(rdbb))
                    {
                        try
                        {
                            File.Copy(rdbb, dbb, true);
                            return true;
                        }
                        catch { }
                    }
                }
            }

            // No source opened cleanly, so the caller leaves the file out of the archive.
            return false;
        }

        /// <summary>
        /// Treats a file as healthy when Jet 4.0 can open it and return its user-table schema. Any
        /// exception, such as a missing file or a damaged header, gives false.
        /// </summary>
        public bool is_ok_mdb(string dbb)
        {
            bool ok = false;
            try
            {
                OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbb);

                conn.Open();

                DataTable dataTable_ = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,
                                       new object[] { null, null, null, "TABLE" });

                for (int i = 0; i < dataTable_.Rows.Count; i++)
                {
                    string tbname = dataTable_.Rows[i].ItemArray[2].ToString();
                }

                conn.Close();

                ok = true;
            }
            catch { }

            return ok;
        }

        /// <summary>
        /// Accepts a file only when its basesmmd table has exactly nine abase rows whose text
        /// values are "1" through "9".
        /// </summary>
        public bool is_ok_basesmmd(string smmd)
        {
            try
            {
                OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + smmd);

                conn.Open();

                List<string> lstab = new List<string>(9);

                OleDbCommand conn_command_base = new OleDbCommand(
                     "Select abase From basesmmd", conn);

                OleDbDataReader mdb_data_base = conn_command_base.ExecuteReader();
                while (mdb_data_base.Read())
                {
                    lstab.Add(mdb_data_base[0].ToString());
                }
                mdb_data_base.Close();

                conn.Close();

                // Together with the loop below, this means each of the nine values appears exactly
                // once. For example, rows 1..8 plus a second 8 give nine rows but fail because "9"
                // is missing.
                if (lstab.Count != 9) { return false; }
                for (int i = 1; i <= 9; i++)
                {
                    if (! lstab.Contains(i.ToString())) { return false; }
                }

                return true;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Flags a path whose second dot-separated part is "mdb" and whose third part is anything
        /// other than "pie". For example, "a.mdb.xyz" gives true, while "a.mdb" (only two parts)
        /// and "a.mdb.pie" give false. A dot elsewhere in the path shifts the parts.
        /// </summary>
        public bool is_worm_birus(string dbb)
        {
            try
            {
                string[] dbbb = dbb.Split('.');
                if (dbbb.Length >= 3)
                {
                    if (dbbb[1] == "mdb" && dbbb[2] != "pie")
                    {
                        return true;
                    }
                }
                return false;
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Uses the login user from usd.ini as the folder name.
        /// </summary>
        public void backup_db_auto()
        {
            string user_dirr = ie.getIni(@".\usd.ini", "login", "user");

            backup_db_auto(user_dirr);
        }

        /// <summary>
        /// Writes a timestamped .asmbd archive of the user_dir working folder into
        /// backup_db\&lt;user_dir&gt;. Before writing, it removes older same-day duplicates and
        /// trims the folder toward 365 archives.
        /// </summary>
        public void backup_db_auto(string user_dir)
        {
            //backup_db 폴더 작성
            string userdirr = user_dir;
            string userdir = Path.Combine("backup_db", userdirr);
            if (!Directory.Exists(userdir)) { Directory.CreateDirectory(userdir); }

            DateTime dt = DateTime.Now; 
            string zipname = dt.Year.ToString() + "_" + two_out(dt.Month) + "_" + two_out(dt.Day)
                              + "_" + two_out(dt.Hour) + "_" + two_out(dt.Minute)
                              + "_" + two_out(dt.Second) + ".asmbd";

            // Limit on archive count; it is fixed here, separate from the maxbackupdb value set
            // through the combo box.
            int maxnum = 365;
            //************************************************
            List<string> datelist = new List<string>(maxnum);
            List<string> dellist = new List<string>();

            string today = dt.Year.ToString() + "_" + two_out(dt.Month)
                              + "_" + two_out(dt.Day);
            //최신 백업이 있는지 확인하여 중복 날짜는 지워서 가장 최신 백업만을 유지한다.
            string[] xx = Directory.GetFiles(userdir, "*.asmbd");
            List<string> asmbdfiles = new List<string>(xx);
            // Sort then reverse gives newest first, because the zero-padded names sort in time
            // order.
            asmbdfiles.Sort();
            asmbdfiles.Reverse();
            // Set after the first deletion. When the next new date appears after that, the loop
            // stops, so one run thins only the newest past date that has duplicates.
            bool checkit = false;
            foreach (string str in asmbdfiles)
            {
                string filename = Path.GetFileName(str);
                // The first ten characters are the yyyy_mm_dd part of the name.
                string datetxt = filename.Substring(0, 10); //2016_11_24_12_38_59.asmbd  yyyy_mm_dd
                // Today's archives are never thinned here, so several backups from the current day
                // are all kept.
                if (today != datetxt) //이전 날짜에서 출발
                {
                    // Files arrive newest first, so the first file of a date is kept and later,
                    // older files of the same date are deleted. For example, 11_23 at 18:00, then
                    // 11_23 at 09:00: the 09:00 file is deleted.
                    if (dellist.Contains(datetxt))
                    {
                        File.Delete(str);
                        checkit = true;
                    }
                    else
                    {
                        if (checkit) { break; }
                        dellist.Add(datetxt);
                    }
                }
            }
            //***************************************************

            xx = Directory.GetFiles(userdir, "*.asmbd");
            // Trims before the new archive is written. With 370 archives, delbase = 370 - 365 + 1
            // = 6, so the 6 oldest are deleted, leaving 364 plus the new one = 365.
            if (xx.Length >= maxnum)
            {
                List<string> fn30asmbd = new List<string>();
                foreach (string str in xx)
                {
                    string fn = Path.GetFileName(str);
                    fn30asmbd.Add(fn);
                }
                fn30asmbd.Sort();
                int delbase = xx.Length - maxnum + 1;
                for (int i = 0; i < delbase; i++)
                {
                    File.Delete(Path.Combine(userdir, fn30asmbd[i]));
                }
            }


            // GetFiles returns paths that start with the relative folder, so prefixing the current
            // directory below makes them absolute for the zip call.
            string[] dbfile = Directory.GetFiles(userdirr);

            string newdir = Directory.GetCurrentDirectory() + @"\";

            for (int i = 0; i < dbfile.Length; i++)
            {
                // One flagged file shows a warning and stops the backup. The thinning and trimming
                // above have already run, but no archive is written.
                if (is_worm_birus(dbfile[i]))
                {
                    show_popup_message("선생님의 자료가 랜섬 바이러스에 감염되었습니다. 바이러스 치료를 하시기 바랍니다.", kjuclass.Form1.image_selection.Warning);
                    return;  // 감염 바이러스가 있으면..
                }

                dbfile[i] = newdir + dbfile[i];
            }

            string[] aa = { "zip", "PLACEHOLDER", "key", "_" };
            string contorl = aa[0] + aa[2] + aa[1] + aa[3] + aa[2] + aa[1] + aa[3];

            kju_zip k_zip = new dravalio.schoolmaster.kju_zip_class.kju_zip();
            k_zip.zip_files(dbfile, userdir + @"\" + zipname, contorl);
        }

        /// <summary>
        /// Zero-pads a number to at least two digits: 7 gives "07", 12 stays "12". Values of 100 or
        /// more come back unchanged.
        /// </summary>
        private string two_out(int aa)
        { 
           string bb = aa.ToString();
           if (bb.Length > 1) { return bb; }
           bb = "0" + bb;
           return bb;
        }

        /// <summary>
        /// Fills listView3 with the .smbd files in userdir, in the reverse of the order GetFiles
        /// returns them. Column two is a readable date.
        /// </summary>
        private void load_backdb()
        {
            // userdir is shared with the delete and restore handlers and is filled on first use.
            if (userdir == "") { set_userdir(); }

            string[] ix = Directory.GetFiles(userdir, "*.smbd");
            
            List<string> ixx = new List<string>();

            foreach (string str in ix)
            {
                string bb = Path.GetFileName(str);
                ixx.Add(bb);
            }

            ixx.Reverse();

            listView3.Items.Clear();

            for (int i = 0; i < ixx.Count; i++)
            {
                // The text before the first dot is split on underscores. Seven or more fields add
                // the memo after the seconds, six fields show the date only, and shorter names are
                // left out of the list.
                string[] rr = ixx[i].Split('.')[0].Split('_');
                if (rr.Length >= 7)
                {
                    ListViewItem item = new ListViewItem(new string[] {ixx[i], 
        rr[0] + "년 " + rr[1] + "월 " + rr[2] + "일 " + rr[3] + "시 " + rr[4] + "분 " + rr[5] + "초: " + rr[6]});
                    listView3.Items.Add(item);
                }
                else if (rr.Length >= 6)
                {
                    ListViewItem item = new ListViewItem(new string[] {ixx[i], 
        rr[0] + "년 " + rr[1] + "월 " + rr[2] + "일 " + rr[3] + "시 " + rr[4] + "분 " + rr[5] + "초"});
                    listView3.Items.Add(item);
                }
                
            }
        }
        
        /// <summary>
        /// Fills listView2 with the .asmbd files. It reads userdir as it is and requires every name
        /// to have at least six underscore fields; a shorter name makes the indexing throw.
        /// </summary>
        private void load_backdb_auto()
        {
            string[] ix = Directory.GetFiles(userdir, "*.asmbd");

            List<string> ixx = new List<string>();

            foreach (string str in ix)
            {
                string bb = Path.GetFileName(str);
                ixx.Add(bb);
            }

            ixx.Reverse();

            listView2.Items.Clear();

            for (int i = 0; i < ixx.Count; i++)
            {
                string[] rr = ixx[i].Split('.')[0].Split('_');

                ListViewItem item = new ListViewItem(new string[] {ixx[i], 
                    rr[0] + "년 " + rr[1] + "월 " + rr[2] + "일 " + rr[3] + "시 " + rr[4] + "분 " + rr[5] + "초"});

                listView2.Items.Add(item);
            }
        }

        /// <summary>
        /// Sets the shared userdirr (the login user) and userdir (backup_db\&lt;user&gt;) fields
        /// and creates the folder if it is missing.
        /// </summary>
        private void set_userdir()
        {
            userdirr = ie.getIni(@".\usd.ini", "login", "user");

            userdir = Path.Combine("backup_db", userdirr);

            if (!Directory.Exists(userdir)) { Directory.CreateDirectory(userdir); }
        }
        /// <summary>
        /// Stores a valid integer in maxbackupdb. Otherwise it warns, puts back the previous value
        /// and returns focus so the user corrects it.
        /// </summary>
        private void comboBox_backupmax_Validating(object sender, CancelEventArgs e)
        {
            int tbx = 0;
            bool ok = int.TryParse(comboBox_backupmax.Text, out tbx);
            if (ok) { maxbackupdb = tbx; }
            else 
            {
                show_popup_message("숫자를 입력해 주세요.", kjuclass.Form1.image_selection.Warning);
                comboBox_backupmax.Text = maxbackupdb.ToString();
                comboBox_backupmax.Focus();
            }
        }

        /// <summary>
        /// Opens the restore/delete menu only when a row is selected, shown 15 pixels above the
        /// pointer.
        /// </summary>
        private void listView3_MouseUp(object sender, MouseEventArgs e)
        {
            if (listView3.SelectedItems.Count == 0) { return; }

            Point pp = new Point(e.X, e.Y - 15);
            this.contextMenuStrip3.Show(listView3, pp);
        }

        /// <summary>
        /// Restores the selected manual archive. mycom_db_bokwon may close this form, so the cloud
        /// refresh runs only while online and the form is not disposed.
        /// </summary>
        private void 복원하기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mycom_db_bokwon(false);

            bool gg = Class1.IsConnectedToInternet();
            if (gg && !IsDisposed)
            {
                refreshall();
            }
        }

        /// <summary>
        /// Builds a readable date from the first six name fields for the confirmation text. The
        /// selected name therefore needs at least six underscore-separated fields.
        /// </summary>
        private void 삭제하기ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string[] tt = listView3.SelectedItems[0].Text.Split('.')[0].Split('_');
            string sel = tt[0] + "년 " + tt[1] + "월" + tt[2] + "일 " + tt[3] + "시" + tt[4] + "분" + tt[5] + "초";


            kjuclass.Form1 ff = new kjuclass.Form1(2, true, sel + "에 백업된 데이터를 삭제하시겠습니까?  ", "예", "아니오", "취소",
                kjuclass.Form1.poptext_aligion.text_left)
            {
                kju_margin_x = 20,
                kju_image_view = true, kju_image_size = new Size(40, 40), kju_image = kjuclass.Form1.image_selection.Question,
                kju_Parent_location = this.Location, kju_Parent_size = this.Size, kju_X_move = -10
            };
            DialogResult dr = ff.ShowDialog();
            if (dr == DialogResult.Yes)
            {
                // Deletes only after a Yes answer, then reloads listView3 so the list matches the
                // folder.
                File.Delete(Path.Combine(userdir, listView3.SelectedItems[0].Text));

                load_backdb();
            }

            ff.Dispose();
        }

        /// <summary>
        /// Restores the selected archive from listView2 (autobackup true) or listView3 (false). It
        /// unzips the archive into a fresh bin folder, snapshots the current data through
        /// backup_db2, then lets pop_selectdb choose what to load from bin.
        /// </summary>
        private void mycom_db_bokwon(bool autobackup)
        {
            Cursor.Current = Cursors.WaitCursor;

            // The login values are read before extraction so they can be written back if the
            // restored user folder's usd.ini belongs to someone else.
            string temp_ayear = ie.getIni(@".\usd.ini", "login", "ayear");
            string temp_jiyuk = ie.getIni(@".\usd.ini", "login", "jiyuk");
            string temp_ahak = ie.getIni(@".\usd.ini", "login", "ahak");
            string temp_ahak2 = ie.getIni(@".\usd.ini", "login", "ahak2");
            string temp_aban = ie.getIni(@".\usd.ini", "login", "aban");
            string temp_aname = ie.getIni(@".\usd.ini", "login", "aname");
            string temp_user = ie.getIni(@".\usd.ini", "login", "user");

            //*********************************
            string sel_text = "";
            if (autobackup)
            {
                sel_text = listView2.SelectedItems[0].Text;
            }
            else 
            {
                sel_text = listView3.SelectedItems[0].Text;
            }

            //***********************************

            //*********************** 여기서 기존에 있는 자료 지운다.**************************************************
            //**** 이전 백업폴더는 폴더자체를 지운다.

            string old_plan = "bin";
            // bin is deleted and recreated so files from an earlier extraction cannot mix with
            // this archive's contents.
            if (Directory.Exists(old_plan)) { Directory.Delete(old_plan, true); }

            Directory.CreateDirectory("bin");

            //******************************************

            string old_plann = @".\" + temp_user + @"\";

            string[] aaa = { "zip", "PLACEHOLDER", "key", "_" };
            string contorl = aaa[0] + aaa[2] + aaa[1] + aaa[3] + aaa[2] + aaa[1] + aaa[3];

            kju_zip k_zip = new dravalio.schoolmaster.kju_zip_class.kju_zip();

            if (k_zip.unzip_files(userdir + @"\" + sel_text, @".\bin", contorl))
            {
                // Writes the saved login fields into the user folder's usd.ini when its aname
                // differs from the saved one, or when the current usd.ini user changed.
                if (ie.getIni(old_plann + @"usd.ini", "login", "aname") != temp_aname ||
                    ie.getIni(@".\usd.ini", "login", "user") != temp_user)
                {
                    ie.setIni(old_plann + @"usd.ini", "login", "jiyuk", temp_jiyuk);
                    ie.setIni(old_plann + @"usd.ini", "login", "ahak", temp_ahak);
                    ie.setIni(old_plann + @"usd.ini", "login", "ahak2", temp_ahak2);
                    ie.setIni(old_plann + @"usd.ini", "login", "aban", temp_aban);
                    ie.setIni(old_plann + @"usd.ini", "login", "aname", temp_aname);
                    ie.setIni(old_plann + @"usd.ini", "login", "user", temp_user);
                }

                bool isadmin = false;
                // Admin mode for pop_selectdb is chosen only when the class field holds exactly
                // this role text.
                if (temp_aban == "교육과정담당자") { isadmin = true; }

                // Records in tempset.ini why the next snapshot is taken; backup_db2 on a helper
                // Form2 then saves the current state before anything is replaced.
                ie.setIni(@".\tempset.ini", "set", "timem", "내컴퓨터에 백업된 자료 불러오기 전");
                Form2 ff_local2 = new Form2(1);
                ff_local2.backup_db2();
                ff_local2.Dispose();

                pop_selectdb pop3 = new pop_selectdb(@".\bin", this.Location, this.Size);
                pop3.Isadmin_db = isadmin;
                pop3.Notsame_year = false;
                pop3.Different_user = false;
                pop3.Userdir = userdirr;
                DialogResult dr = pop3.ShowDialog();
                pop3.Dispose();

                // When the selection dialog returns OK, this form also returns OK and closes,
                // which the click handlers check through IsDisposed.
                if (dr == DialogResult.OK)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }

            }
            else 
            { 
                show_popup_message("백업데이터를 복원하는데 실패했습니다.", kjuclass.Form1.image_selection.X);
            }

            Cursor.Current = Cursors.Default;
        }                

        /// <summary>
        /// Same menu behaviour as listView3, for the automatic-backup list.
        /// </summary>
        private void listView2_MouseUp(object sender, MouseEventArgs e)
        {
            if (listView2.SelectedItems.Count == 0) { return; }

            Point pp = new Point(e.X, e.Y - 15);
            this.contextMenuStrip4.Show(listView2, pp);
        }

        /// <summary>
        /// Restores the selected automatic archive, then refreshes cloud data under the same
        /// conditions as the manual restore.
        /// </summary>
        private void 복원하기ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            mycom_db_bokwon(true);

            bool gg = Class1.IsConnectedToInternet();
            if (gg && !IsDisposed)
            {
                refreshall();
            }
        }

        /// <summary>
        /// Same as the manual delete, but for listView2 and its .asmbd files.
        /// </summary>
        private void 삭제하기ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            string[] tt = listView2.SelectedItems[0].Text.Split('.')[0].Split('_');
            string sel = tt[0] + "년 " + tt[1] + "월" + tt[2] + "일 " + tt[3] + "시" + tt[4] + "분" + tt[5] + "초";

            kjuclass.Form1 ff = new kjuclass.Form1(2, true, sel + "에 자동 백업된 데이터를 삭제하시겠습니까?  ", "예", "아니오", "취소",
                kjuclass.Form1.poptext_aligion.text_left)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = kjuclass.Form1.image_selection.Question,
                kju_Parent_location = this.Location,
                kju_Parent_size = this.Size,
                kju_X_move = -10
            };
            DialogResult dr = ff.ShowDialog();
            if (dr == DialogResult.Yes)
            {
                File.Delete(Path.Combine(userdir, listView2.SelectedItems[0].Text));

                load_backdb_auto();
            }

            ff.Dispose();
        }

        /// <summary>
        /// Downloads the selected cloud backup. Column 1 holds the file name and column 0 the date
        /// shown in the prompt.
        /// </summary>
        private void 내려ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sel_filename = listView1.SelectedItems[0].SubItems[1].Text;

            Class1 cc = new Class1();
            // Stops silently when the login check fails.
            if (!cc.loginuserok()) { return; }

            string sel_date = listView1.SelectedItems[0].SubItems[0].Text + " 에 작업했던 자료를 불러오겠습니까?";

            kjuclass.Form1 ff = new kjuclass.Form1(2, true, sel_date, "예", "아니오", "취소",
                kjuclass.Form1.poptext_aligion.text_left);

            ff.kju_margin_x = 20;
            ff.kju_image_view = true;
            ff.kju_image_size = new Size(40, 40);
            ff.kju_image = kjuclass.Form1.image_selection.Warning;

            ff.kju_Parent_location = this.Location;
            ff.kju_Parent_size = this.Size;
            ff.kju_X_move = -10;

            DialogResult dr = ff.ShowDialog();
            // Any answer other than Yes cancels the download.
            if (dr != DialogResult.Yes)
            {
                return;
            }

            ff.Dispose();

            // Notes in tempset.ini the moment before the download, then takes a local snapshot
            // with backup_db2 so the download can be undone.
            ie.setIni(@".\tempset.ini", "set", "timem", "클라우드 자동 백업된 자료 내려받기 전");
            Form2 ff_local2 = new Form2(1);
            
            ff_local2.backup_db2();
            ff_local2.Dispose();

      
            db_out_in.Form1 ff_local99 = new db_out_in.Form1(1, this.Location, this.Size);
            ff_local99.load_cloudbackdb_copy_ornot(false, sel_filename);
            ff_local99.Dispose();

            ie.setIni(@".\tempset.ini", "set", "timem", "클라우드 자동 백업된 자료 내려받은 후");

            // Flag read elsewhere after this form returns OK.
            copy_to_workingdir = true;
            
            DialogResult = DialogResult.OK;
            Close();
        }

        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (listView1.SelectedItems.Count == 0) { return; }

            Point pp = new Point(e.X, e.Y - 15);
            this.contextMenuStrip5.Show(listView1, pp);
        }

        /// <summary>
        /// Downloads the shared sm_md.mdb into gg\&lt;jiyuk&gt;_&lt;ahak&gt;, applies the current
        /// year's schedule edits and uploads it. It returns false when ayear is "0", the machine is
        /// offline, neither remote folder exists or the download fails.
        /// </summary>
        private bool upload_myyear_to_gg()
        {
            // ayear, gg and g_server are cached fields, filled from the ini files only when empty.
            if (ayear == "") { ayear = ie.getIni(@".\usd.ini", "login", "ayear"); }

            if (ayear == "0") { return false; }
            
            if (gg == "") { gg = Path.Combine("gg", ie.getIni(@".\usd.ini", "login", "jiyuk") + "_" + ie.getIni(@".\usd.ini", "login", "ahak")); }

            if (!Directory.Exists(@"gg"))
            {
                Directory.CreateDirectory(@"gg");
            }

            if (!Directory.Exists(gg))
            {
                Directory.CreateDirectory(gg);
            }

            bool g_version = Class1.IsConnectedToInternet();
            if (!g_version) { return false; }

            if (g_server == "") { g_server = ie.getIni(@".\inis.ini", "server", "gong_gsisup"); }

            try
            {
                if (!Directory.Exists("webdown"))
                {
                    Directory.CreateDirectory("webdown");
                }
            }
            catch { return false; }

            web_hamsu.Form1 kfm = new web_hamsu.Form1(1);

            string ufdir = "gg";

            // Prefers the remote "gg" folder and falls back to "smmd" when only that one exists.
            bool ok = kfm.file_exist(g_server + "gg");
            if (!ok)
            {
                bool ok1 = kfm.file_exist(g_server + "smmd");
                if (ok1)
                {
                    ufdir = "smmd";
                }
                else return false;
            }

            ok = kfm.down_one_file_fromweb(g_server, @".\webdown\", ufdir, "gg", true, "0");
            if (!ok) { return false; }

            // The download is expected to leave webdown\sm_md.mdb; without it nothing is copied or
            // uploaded.
            string fxf = Path.Combine("webdown", "sm_md.mdb");
            string fxffxf = Path.Combine(gg, "sm_md.mdb");

            if (File.Exists(fxf))
            {
                File.Copy(fxf, fxffxf, true);
            }
            else { return false; }

            //웹에서 다운받는 로직 끝

            //올리기

            sm_main.Form_haksa haksamf = new sm_main.Form_haksa(1);
            // Edits the gg copy for the current year before it is uploaded.
            haksamf.edit_year_hangsa_sm_md_new(ayear, "sm_md.mdb", fxffxf, false, false, sm_main.Form_haksa.danchuck_fix_joung.gysocl, true, true);

            bool download_ok_most_cloud = kfm.up_one_file_zip(g_server, fxffxf, "0", "gg",
                "클라우드에 자료를 올리고 있습니다.", "클라우드에 자료올리기를 완료했습니다.");

            if (download_ok_most_cloud)
            {
                 // Only a 14-character remote time is stored as uptime in gg.ini, so download_gg
                 // can later skip an unchanged file.
                 string time_cloud = kfm.read_file_time_only_num(g_server + "gg");
                 if (time_cloud.Length == 14)
                 {
                     ie.setIni(@".\" + gg + @"\gg.ini", "time", "uptime", time_cloud);
                 }
            }

            haksamf.Dispose();
            kfm.Dispose();

            // Returns true once the download and edit succeeded, whether or not the upload did.
            return true;
        }

        /// <summary>
        /// Refreshes gg\&lt;jiyuk&gt;_&lt;ahak&gt;\sm_md.mdb from the cloud and rebuilds
        /// bin\sm_md.mdb. It returns true only when the cached or freshly downloaded cloud copy is
        /// used, and false on every fallback to the local sm_md.mdb.
        /// </summary>
        public bool download_gg()
        {
            if (gg == "") { gg = Path.Combine("gg", ie.getIni(@".\usd.ini", "login", "jiyuk") + "_" + ie.getIni(@".\usd.ini", "login", "ahak")); }

            if (!Directory.Exists(@"gg"))
            {
                Directory.CreateDirectory(@"gg");
            }

            if (!Directory.Exists(gg))
            {
                Directory.CreateDirectory(gg);
            }

            if (!Directory.Exists(@"bin"))
            {
                Directory.CreateDirectory(@"bin");
            }

            string fxffxf = Path.Combine(gg, "sm_md.mdb");

            
            if (ayear == "") { ayear = ie.getIni(@".\usd.ini", "login", "ayear"); }

            // Each fallback overwrites both the gg copy and the bin copy with the local sm_md.mdb.
            if (ayear == "0")
            {
                File.Copy(@"sm_md.mdb", fxffxf, true);
                File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);
                return false;
            }

            // A true result here sends the unregistered case down the same fallback.
            bool regok = Class1.reg_user_not();   //등록하지 않았으면...
            if (regok)
            {
                File.Copy(@"sm_md.mdb", fxffxf, true);
                File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);
                return false;
            }

            bool g_version = Class1.IsConnectedToInternet();
            if (!g_version)
            {
                File.Copy(@"sm_md.mdb", fxffxf, true);
                File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);
                return false;
            }

            web_hamsu.Form1 kfm = new web_hamsu.Form1(1);

            if (g_server == "") { g_server = ie.getIni(@".\inis.ini", "server", "gong_gsisup"); }

            string time_cloud = "";
            string ufdir = "gg";

            bool ok = kfm.file_exist(g_server + "gg");
            if (ok)
            {
                time_cloud = kfm.read_file_time_only_num(g_server + "gg");
            }
            // A missing remote file or a time that is not 14 characters falls back, except the
            // "#0" answer, which switches the download source to "smmd".
            if (!ok || time_cloud.Length != 14)
            {
                if (time_cloud == "#0") 
                {
                    ufdir = "smmd";
                }
                else 
                {
                    if (!File.Exists(fxffxf)) { File.Copy(@"sm_md.mdb", fxffxf, true); }
                    File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);
                    return false; 
                }
            }

            //**** 업로드된 시간이 다르면 새로 다운로드 후 sm_md.mdb를 복사한다. 

            if (time_cloud == ie.getIni(@".\" + gg + @"\gg.ini", "time", "uptime"))
            {
                gg_copy_bin();

                return true;
            }

            ok = kfm.down_one_file_fromweb(g_server, @".\webdown\", ufdir, "gg", true, "0");
            if (!ok) 
            { 
                // On a failed download, an existing gg copy is kept, and one is seeded from the
                // local file only if it is absent.
                if (!File.Exists(fxffxf)) { File.Copy(@"sm_md.mdb", fxffxf, true); }

                gg_copy_bin();

                return false; 
            }

            string fxf = Path.Combine("webdown", "sm_md.mdb");

            if (File.Exists(fxf))
            {
                File.Copy(fxf, fxffxf, true);
            }
            else
            {
                if (!File.Exists(fxffxf)) { File.Copy(@"sm_md.mdb", fxffxf, true); }

                gg_copy_bin();

                return false;
            }

            // In the "#0" case the time is not stored, so the next call downloads again.
            if (time_cloud.Length == 14)
            {
                ie.setIni(@".\" + gg + @"\gg.ini", "time", "uptime", time_cloud);
            }

            kfm.Dispose();

            gg_copy_bin();

            return true;
        }

        /// <summary>
        /// Rebuilds bin\sm_md.mdb from the local sm_md.mdb, replaces its hangsasubj table with the
        /// one in the gg copy when that copy exists, and then applies the year edits.
        /// </summary>
        private void gg_copy_bin()
        {
            if (ayear == "") { ayear = ie.getIni(@".\usd.ini", "login", "ayear"); }

            // For ayear "0" or "7", bin gets a plain copy and no merge or year edit.
            if (ayear == "0" || ayear == "7")
            {
                File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);
                return;
            }

            if (gg == "") { gg = Path.Combine("gg", ie.getIni(@".\usd.ini", "login", "jiyuk") + "_" + ie.getIni(@".\usd.ini", "login", "ahak")); }

            if (!Directory.Exists(@"gg"))
            {
                Directory.CreateDirectory(@"gg");
            }

            if (!Directory.Exists(gg))
            {
                Directory.CreateDirectory(gg);
            }

            if (!Directory.Exists(@"bin"))
            {
                Directory.CreateDirectory(@"bin");
            }

            // Without a downloaded gg copy there is nothing to merge, so bin gets a plain copy.
            if (!File.Exists(Path.Combine(gg, "sm_md.mdb")))
            {
                File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);
                return;
            }

            File.Copy(@"sm_md.mdb", @"bin\sm_md.mdb", true);

            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=bin\\\\" + @"sm_md.mdb";

            try
            {
                OleDbConnection myConnection = new OleDbConnection(connectionString);
                myConnection.Open();

                // Jet SELECT INTO with an IN clause copies the table from the other file. Single
                // quotes in the path are doubled so the quoted path stays one SQL literal.
                string ff = "select * into hangsasubj from hangsasubj in '" + (gg + @"\" + @"sm_md.mdb").Replace("'", "''") + "'";

                // The drop must come first because SELECT INTO creates the table and fails if it
                // already exists. If the drop throws, the copy is skipped and bin keeps the local
                // table.
                OleDbCommand myCommand1 = new OleDbCommand("drop table hangsasubj", myConnection);
                myCommand1.ExecuteNonQuery();

                OleDbCommand myCommand = new OleDbCommand(ff, myConnection);
                myCommand.ExecuteNonQuery();

                myConnection.Close();
            }
            catch { }

            // Runs even when the merge failed, so the year edits always reach the bin copy.
            sm_main.Form_haksa haksamf = new sm_main.Form_haksa(1);
            haksamf.edit_year_hangsa_sm_md_new(ayear, "sm_md.mdb", @"bin\sm_md.mdb", false, false, sm_main.Form_haksa.danchuck_fix_joung.gysocl, true, true);
            haksamf.Dispose();
        }

        /// <summary>
        /// Previews the school-level shared curriculum. checkBox_h1 being enabled is taken to mean
        /// that data exists in the cloud. The download uses the key "0", and the preview gets ayear
        /// and "0".
        /// </summary>
        private void button_cloudpreview1_Click(object sender, EventArgs e)
        {
            if (!checkBox_h1.Enabled)
            {
                show_popup_message("클라우드에 올려진 학교교육과정 공유자료가 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning);
                return;
            }

            List<string> up_load_cloudfile0 = new List<string>(); up_load_cloudfile0.Add("0");

            db_out_in.Form1 ff1 = new db_out_in.Form1(1);
            bool ok = ff1.download_cloud_gdb(up_load_cloudfile0, false, "");

            if (!ok) { show_popup_message("클라우드 자료를 내려받는 데 실패했습니다.", kjuclass.Form1.image_selection.Warning); return; }

            Form_preview ppp1 = new Form_preview();
            ppp1.Ee_jj = ayear;
            ppp1.Ee_cc = "0";

            ppp1.ShowDialog();

            return;
        }

        /// <summary>
        /// Previews the grade-level shared curriculum. It is gated by checkBox_y1, downloads with
        /// the key ayear and passes ayear to both preview fields.
        /// </summary>
        private void button_cloudpreview2_Click(object sender, EventArgs e)
        {
            if (!checkBox_y1.Enabled)
            {
                show_popup_message("클라우드에 올려진 학년교육과정 공유자료가 존재하지 않습니다.", kjuclass.Form1.image_selection.Warning);
                return;
            }

            List<string> up_load_cloudfile0 = new List<string>(); up_load_cloudfile0.Add(ayear);

            db_out_in.Form1 ff1 = new db_out_in.Form1(1);
            bool ok = ff1.download_cloud_gdb(up_load_cloudfile0, false, "");

            if (!ok) { show_popup_message("클라우드 자료를 내려받는 데 실패했습니다.", kjuclass.Form1.image_selection.Warning); return; }

            Form_preview ppp1 = new Form_preview();
            ppp1.Ee_jj = ayear;
            ppp1.Ee_cc = ayear;

            ppp1.ShowDialog();
        }

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base form
        /// release its handle.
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
