/*
 * Keeps the form's persisted state and undo history. It reads paired base numbers from the
 * basesmmd table, saves and restores the window position in the registry, edits shortened and
 * extended class days in the dan table, and copies files between the working folder and the user
 * folder. Undo and redo copy sm_md.mdb, usd.ini, sj1.mdb and sj2.mdb into back_dir under a serial
 * number taken from redo_current. The serials are kept in undo_db and redo_db. The undo2time flag
 * records whether the top undo entry is the current state itself. backup_first_db must run before
 * any backup_db, because it empties back_dir and stores serial 0. Files written with a leading
 * marker are read back by get_amfromfile.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using dravalio.schoolmaster.kjuclass;
using dravalio.schoolmaster;
using dravalio.schoolmaster.set_yeartable_subilsu;
using dravalio.schoolmaster.inicls;



namespace sm_main
{
    public partial class Form_haksa : Form
    {
        /// <summary>
        /// Opens and closes its own connection. If basesmmd holds two rows with abase '2' or '3',
        /// it returns their baseno values joined by a dot, the '2' row first; otherwise it returns
        /// "0". For example, baseno 3 and 2 give "3.2".
        /// </summary>
        private string search_bangkilsu1()
        {
            OleDbConnection ddconn = new OleDbConnection(ConStr);
            ddconn.Open();
            OleDbCommand ddcomm = new OleDbCommand("Select count(abase) From basesmmd Where abase = '2' or abase = '3'", ddconn);
            // A count of exactly two leads to reading one row per key; any other count, zero
            // included, falls through to "0".
            if ((int)ddcomm.ExecuteScalar() == 2)
            {
                ddcomm = new OleDbCommand("Select baseno From basesmmd Where abase = '2' ", ddconn);
                OleDbDataReader ddread = ddcomm.ExecuteReader();
                // Only the first row returned for each key is read.
                ddread.Read();
                string ing1 = ddread[0].ToString();
                ddread.Close();
                ddcomm = new OleDbCommand("Select baseno From basesmmd Where abase = '3' ", ddconn);
                OleDbDataReader ddread2 = ddcomm.ExecuteReader();
                ddread2.Read();
                string ing2 = ddread2[0].ToString();
                ddread2.Close();
                ddconn.Close();
                return ing1 + "." + ing2;
            }
            ddconn.Close();
            return "0";
        }

        /// <summary>
        /// Does the same as the parameterless overload but on a connection the caller has opened.
        /// The caller owns that connection, so it is neither opened nor closed here.
        /// </summary>
        private string search_bangkilsu1(OleDbConnection Conn)
        {
            OleDbCommand ddcomm = new OleDbCommand("Select count(abase) From basesmmd Where abase = '2' or abase = '3'", Conn);
            if ((int)ddcomm.ExecuteScalar() == 2)
            {
                ddcomm = new OleDbCommand("Select baseno From basesmmd Where abase = '2' ", Conn);
                OleDbDataReader ddread = ddcomm.ExecuteReader();
                ddread.Read();
                string ing1 = ddread[0].ToString();
                ddread.Close();
                ddcomm = new OleDbCommand("Select baseno From basesmmd Where abase = '3' ", Conn);
                OleDbDataReader ddread2 = ddcomm.ExecuteReader();
                ddread2.Read();
                string ing2 = ddread2[0].ToString();
                ddread2.Close();
                return ing1 + "." + ing2;
            }
            return "0";
        }

        /// <summary>
        /// Does the same as search_bangkilsu1 but for abase '5' and '6', again giving
        /// "baseno5.baseno6" or "0". It opens and closes its own connection.
        /// </summary>
        private string search_bangkilsu2()
        {
            OleDbConnection ddconn = new OleDbConnection(ConStr);
            ddconn.Open();
            OleDbCommand ddcomm = new OleDbCommand("Select count(abase) From basesmmd Where abase = '5' or abase = '6'", ddconn);
            if ((int)ddcomm.ExecuteScalar() == 2)
            {
                ddcomm = new OleDbCommand("Select baseno From basesmmd Where abase = '5' ", ddconn);
                OleDbDataReader ddread = ddcomm.ExecuteReader();
                ddread.Read();
                string ing1 = ddread[0].ToString();
                ddread.Close();
                ddcomm = new OleDbCommand("Select baseno From basesmmd Where abase = '6' ", ddconn);
                OleDbDataReader ddread2 = ddcomm.ExecuteReader();
                ddread2.Read();
                string ing2 = ddread2[0].ToString();
                ddread2.Close();
                ddconn.Close();
                return ing1 + "." + ing2;
            }
            ddconn.Close();
            return "0";

        }

        /// <summary>
        /// Does the same as the parameterless search_bangkilsu2 on a caller-owned connection, which
        /// stays open afterwards.
        /// </summary>
        private string search_bangkilsu2(OleDbConnection Conn)
        {
            OleDbCommand ddcomm = new OleDbCommand("Select count(abase) From basesmmd Where abase = '5' or abase = '6'", Conn);
            if ((int)ddcomm.ExecuteScalar() == 2)
            {
                ddcomm = new OleDbCommand("Select baseno From basesmmd Where abase = '5' ", Conn);
                OleDbDataReader ddread = ddcomm.ExecuteReader();
                ddread.Read();
                string ing1 = ddread[0].ToString();
                ddread.Close();
                ddcomm = new OleDbCommand("Select baseno From basesmmd Where abase = '6' ", Conn);
                OleDbDataReader ddread2 = ddcomm.ExecuteReader();
                ddread2.Read();
                string ing2 = ddread2[0].ToString();
                ddread2.Close();
                return ing1 + "." + ing2;
            }
            return "0";
        }

        /// <summary>
        /// Writes the form's top-left corner to the current user's RegSetting key as two DWORD
        /// values. load_regi reads them back.
        /// </summary>
        private void save_regi()
        {
            // A minimized form reports an off-screen location, so nothing is stored while
            // minimized and the last normal position is kept.
            if (this.WindowState == FormWindowState.Minimized) return;
            try
            {
                Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegSetting, true);
                // 만일 그런 키가 없다면 만든다.
                if (reg == null) { reg = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegSetting); }
                int xx = 10;
                int yy = 10;
                try
                {

                    xx = this.Location.X;
                    yy = this.Location.Y;
                }
                catch
                {

                    xx = 10;
                    yy = 10;
                }

                // Any coordinate past 1000 horizontally or 600 vertically is stored as 10, so the
                // next start does not open the form far off to the side. For example, X = 1400 is
                // saved as 10.
                if (xx > 1000) xx = 10;
                if (yy > 600) yy = 10;

                reg.SetValue("positionX", xx, Microsoft.Win32.RegistryValueKind.DWord);
                reg.SetValue("positionY", yy, Microsoft.Win32.RegistryValueKind.DWord);
                reg.Close();


            }
            catch
            {
                //레지스트리에 기록할수 없다 
            }
        }



        /// <summary>
        /// Restores the position that save_regi stored, if the key exists and the values can be
        /// used. Any failure, such as a missing value name making GetValue return null, is
        /// swallowed, and the default start position stays.
        /// </summary>
        private void load_regi()
        {
            Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegSetting);

            if (reg != null)
            {
                int pagewidth = Screen.PrimaryScreen.Bounds.Width;
                int pageheight = Screen.PrimaryScreen.Bounds.Height;
                try
                {
                    int xx = 10;
                    int yy = 10;
                    string strx = reg.GetValue("positionX").ToString();
                    string stry = reg.GetValue("positionY").ToString();

                    // Values with five or more characters are not parsed, and the position falls
                    // back to 10,10. For example, "12345" is ignored.
                    if (strx.Length < 5 && stry.Length < 5)
                    {
                        xx = int.Parse(strx);
                        yy = int.Parse(stry);

                    }

                    if (xx > 1000) xx = 10;
                    if (yy > 600) yy = 10;

                    // The position is applied only if it lies inside the primary screen's bounds.
                    if (xx < pagewidth && yy < pageheight)
                    {
                        // Manual is required, otherwise the form's StartPosition would override
                        // the Location set next.
                        this.StartPosition = FormStartPosition.Manual;
                        this.Location = new Point(xx, yy);
                    }

                }
                catch
                {
                    //불러올 값이 없다			
                }
                reg.Close();
            }
        }


        /// <summary>
        /// Opens the shortened/extended class dialog for the current ayear. After it closes, the
        /// dan list is always reloaded. Hours are recomputed and an undo snapshot is taken only
        /// when the dialog reports that changes were applied.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.AppStarting;

            pop_danchuk danch = new pop_danchuk();
            danch.Ayear = ayear;
            danch.ShowDialog();

            Cursor.Current = Cursors.Default;
            // This overwrites changed_danchuk with the dialog's result rather than adding to it.
            changed_danchuk = danch.Isapply;
            danch.Dispose();
            load_data_to_listview2();

            if (changed_danchuk)
            {
                set_cansisu_punsung();
                backup_db();
            }

        }


        /// <summary>
        /// Copies a working-folder file, named relative to the current directory, into the user
        /// folder and overwrites any copy already there. The user folder is read from usd.ini on
        /// first use and cached in userdir.
        /// </summary>
        private void copy_db_to_user(string dbname)
        {
            if (this.userdir == "")
                this.userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            string source, target;
            source = dbname;
            target = userdir + "\\" + dbname;
            File.Copy(source, target, true);
        }

        /// <summary>
        /// Does the reverse of copy_db_to_user: the user folder's copy overwrites the
        /// working-folder file.
        /// </summary>
        private void copy_db_form_user(string dbname)
        {
            if (this.userdir == "")
                this.userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            string source, target;
            source = userdir + "\\" + dbname;
            target = dbname;
            File.Copy(source, target, true);

        }
        /// <summary>
        /// Opens the per-weekday base hours form for this ayear. Hours are recomputed after it
        /// closes, whatever the user did there.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            dravalio.schoolmaster.sisucan_form.Form1 kk = new dravalio.schoolmaster.sisucan_form.Form1();
            kk.Ayear = this.ayear;
            kk.ShowDialog();
            kk.Dispose();
            set_cansisu_punsung();
        }


        /// <summary>
        /// Deletes the dan rows for the date and grade key of the selected listView1 row, after a
        /// Yes/No/Cancel warning. It then reloads the list, marks the schedule as changed, takes an
        /// undo snapshot and scrolls back to the old position.
        /// </summary>
        private void 삭제ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string nxt = listView1.SelectedItems[0].SubItems[1].Text + "에 설정된 단축-연장수업일을 정말로 삭제하시겠습니까?";
            Form1 popup = new Form1(2, true, nxt, "예", "아니오", "취소", Form1.poptext_aligion.Center);
            popup.quavavex_margin_x = 20;
            popup.quavavex_image_view = true;
            popup.quavavex_image_size = new Size(40, 40);
            popup.quavavex_image = Form1.image_selection.warn;
            popup.quavavex_Parent_location = this.Location;
            popup.quavavex_Parent_size = this.Size;
            popup.quavavex_X_move = -10;

            // Only Yes continues; No and Cancel leave without touching the database.
            DialogResult R = popup.ShowDialog();
            if (R == DialogResult.Yes)
            {
            }
            else if (R == DialogResult.No)
            {
                return;
            }
            else if (R == DialogResult.Cancel)
            {
                return;
            }

            popup.Dispose();

            // The index is captured before the reload, because reloading rebuilds every item.
            int si = listView1.SelectedItems[0].Index;

            string mdm = listView1.SelectedItems[0].Text;
            // The y0 key is the grade list as stored, so it is matched as shown.
            string yy = listView1.SelectedItems[0].SubItems[2].Text;
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            // OleDb binds ? placeholders by position, so the two AddWithValue calls must stay in
            // this order; their names are not used for matching.
            OleDbCommand aca = new OleDbCommand("delete from dan where md = ? and y0 = ?", Conn);
            aca.Parameters.AddWithValue("@md", mdm);
            aca.Parameters.AddWithValue("@y0", yy);
            aca.ExecuteNonQuery();
            Conn.Close();
            load_data_to_listview2();
            changed_danchuk = true;
            backup_db();

            // If the deleted row was the last one, the old index no longer exists and
            // EnsureVisible throws. The exception is swallowed so the list simply stays where it
            // is. For example, deleting row 4 of 5 leaves indexes 0 to 3.
            try
            {
                listView1.EnsureVisible(si);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attached to listView1's MouseUp in the layout. It shows the delete menu at the click
        /// point, but only when a row is selected, because the delete handlers read
        /// SelectedItems[0].
        /// </summary>
        private void listView2_MouseUp(object sender, MouseEventArgs e)
        {
            if (listView1.SelectedItems.Count != 0)
            {
                Point p = new Point(e.X, e.Y);
                contextMenuStrip2.Show(listView1, p);
            }
        }

        /// <summary>
        /// Opens a connection, fills listView1 from the dan table, and closes it again.
        /// </summary>
        private void load_data_to_listview2()
        {

            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            load_data_to_listview2(Conn);
            Conn.Close();

        }

        /// <summary>
        /// Rebuilds listView1 from scratch on a caller-owned connection. Each row shows md, mdlong
        /// and y0, with chasi formatted through fix_chasi_p1, sorted by mdno, then y0, then chasi.
        /// </summary>
        private void load_data_to_listview2(OleDbConnection Conn)
        {
            listView1.Items.Clear();
            OleDbCommand acomm = new OleDbCommand("Select md, mdlong, y0, chasi From dan order by mdno, y0, chasi", Conn);
            OleDbDataReader aread = acomm.ExecuteReader();
            while (aread.Read())
            {
                System.Windows.Forms.ListViewItem it = new ListViewItem(new string[] { aread[0].ToString(), aread[1].ToString(), aread[2].ToString(), fix_chasi_p1(aread[3].ToString()) });
                listView1.Items.Add(it);


            }
            aread.Close();
        }



        /// <summary>
        /// Does the same as the other delete handler, but it also hands the deleted date to
        /// set_yeartable.sub_ilsu and recomputes hours before the undo snapshot is taken.
        /// </summary>
        private void 삭제ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            string nxt = listView1.SelectedItems[0].SubItems[1].Text + "에 설정된 단축-연장수업일을 정말로 삭제하시겠습니까?";
            Form1 popup = new Form1(2, true, nxt, "예", "아니오", "취소", Form1.poptext_aligion.Center);
            popup.quavavex_margin_x = 20;
            popup.quavavex_image_view = true;
            popup.quavavex_image_size = new Size(40, 40);
            popup.quavavex_image = Form1.image_selection.warn;
            popup.quavavex_Parent_location = this.Location;
            popup.quavavex_Parent_size = this.Size;
            popup.quavavex_X_move = -10;

            DialogResult R = popup.ShowDialog();
            if (R == DialogResult.Yes)
            {
            }
            else if (R == DialogResult.No)
            {
                return;
            }
            else if (R == DialogResult.Cancel)
            {
                return;
            }

            popup.Dispose();

            int si = listView1.SelectedItems[0].Index;

            string mdm = listView1.SelectedItems[0].Text;
            string yy = listView1.SelectedItems[0].SubItems[2].Text;
            OleDbConnection Conn = new OleDbConnection(ConStr);
            Conn.Open();
            OleDbCommand aca = new OleDbCommand("delete from dan where md = ? and y0 = ?", Conn);
            aca.Parameters.AddWithValue("@md", mdm);
            aca.Parameters.AddWithValue("@y0", yy);
            aca.ExecuteNonQuery();
            Conn.Close();
            // Set before set_cansisu_punsung runs below.
            set_yeartable.sub_ilsu = mdm;
            load_data_to_listview2();
            changed_danchuk = true;
            set_cansisu_punsung();
            backup_db();

            try
            {
                listView1.EnsureVisible(si);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Starts a fresh undo history. It wipes back_dir, stores the current four files as serial
        /// 0 and pushes 0 onto undo_db. Any snapshot files from earlier serials are deleted, so
        /// this must run only at the start of a session.
        /// </summary>
        private void backup_first_db()
        {

            if (!System.IO.Directory.Exists(back_dir))
            {
                System.IO.Directory.CreateDirectory(back_dir);
            }
            else
            {
                // Deleting and recreating the folder removes every snapshot left from earlier
                // runs.
                Directory.Delete(back_dir, true);
                Directory.CreateDirectory(back_dir);
            }
            // back_dir is joined to the serial with no separator, so it must already end with one.
            // Each snapshot has one bare serial name plus three names with the backupfile2,
            // backupfile3 and backupfile4 suffixes.
            System.IO.File.Copy("sm_md.mdb", back_dir + "0", true);
            System.IO.File.Copy("usd.ini", back_dir + "0" + backupfile2, true);
            System.IO.File.Copy("sj1.mdb", back_dir + "0" + backupfile3, true);
            System.IO.File.Copy("sj2.mdb", back_dir + "0" + backupfile4, true);


            push_undo(0);

            toolTip1.SetToolTip(this.pictureBox_redo, "다시실행");
            toolTip1.SetToolTip(this.pictureBox_undo, "되돌리기");
            toolTip1.SetToolTip(this.button_hap, "같은날 편성된 여러 학년의 행사를 하나로 묶을 수 있으면 묶어줍니다.");
            toolTip1.SetToolTip(this.button_loadlastyear, "작년에 편성한 행사내용을 가져오는 기능입니다.");
            toolTip1.SetToolTip(this.button1, "설정된 모든 행사를 삭제합니다.");
            toolTip1.SetToolTip(this.button3, "요일별 기준 수업시간수를 설정할 수 있습니다.");
            toolTip1.SetToolTip(this.button_banh, "반별로 행사 날짜를 다르게 설정할 수 있습니다.");

        }



        /// <summary>
        /// Records the state right after a change. It copies the four files under serial
        /// redo_current, pushes that serial onto undo_db and advances the counter. It then marks
        /// the work as unsaved and enables the save button.
        /// </summary>
        private void backup_db()
        {
            string rs_name = back_dir + redo_current.ToString();
            System.IO.File.Copy("sm_md.mdb", rs_name, true);
            System.IO.File.Copy("usd.ini", rs_name + backupfile2, true);
            System.IO.File.Copy("sj1.mdb", rs_name + backupfile3, true);
            System.IO.File.Copy("sj2.mdb", rs_name + backupfile4, true);

            push_undo(redo_current);
            redo_current++;
            // The top undo entry now equals the current state, so the next undo must skip past it.
            undo2time = true;
            set_undo_redo_button();


            is_notsaved = true;
            button4.Enabled = true;

            // A second copy of the three databases goes to rescue_dir. A failure here is ignored
            // so that it cannot block the edit that was just made.
            try
            {
                System.IO.File.Copy("sm_md.mdb", this.rescue_dir + "sm_md.mdb", true);
                System.IO.File.Copy("sj1.mdb", this.rescue_dir + "sj1.mdb", true);
                System.IO.File.Copy("sj2.mdb", this.rescue_dir + "sj2.mdb", true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// First saves the current state as a new serial on redo_db, so that redo can return to it.
        /// It then pops undo_db and restores the popped serial, popping twice when undo2time says
        /// the top entry is the current state. Example: undo_db [0,1,2] with 2 current saves 3 to
        /// redo, pops 2 and 1, and restores 1, leaving [0].
        /// </summary>
        private void do_undo()
        {
            System.IO.File.Copy(".\\sm_md.mdb", back_dir + redo_current.ToString(), true);
            System.IO.File.Copy(".\\usd.ini", back_dir + redo_current.ToString() + backupfile2, true);
            System.IO.File.Copy("sj1.mdb", back_dir + redo_current.ToString() + backupfile3, true);
            System.IO.File.Copy("sj2.mdb", back_dir + redo_current.ToString() + backupfile4, true);

            push_redo(redo_current);

            int rs_serial = pop_undo();
            if (undo2time)
            {
                rs_serial = pop_undo();
            }

            string rs_name = back_dir + rs_serial.ToString();

            System.IO.File.Copy(rs_name, ".\\sm_md.mdb", true);
            System.IO.File.Copy(rs_name + backupfile2, ".\\usd.ini", true);
            System.IO.File.Copy(rs_name + backupfile3, ".\\sj1.mdb", true);
            System.IO.File.Copy(rs_name + backupfile4, ".\\sj2.mdb", true);

            // Reloads the whole form from the restored files.
            load_all();

            redo_current++;
            undo2time = false;

            // When the undo stack becomes empty, the restored state is stored again and pushed,
            // and undo2time is set. The button logic then still sees the current state on the
            // stack, with nothing older to go back to.
            if (undo_db.Count == 0)
            {
                System.IO.File.Copy("sm_md.mdb", back_dir + redo_current.ToString(), true);
                System.IO.File.Copy("usd.ini", back_dir + redo_current.ToString() + backupfile2, true);
                System.IO.File.Copy("sj1.mdb", back_dir + redo_current.ToString() + backupfile3, true);
                System.IO.File.Copy("sj2.mdb", back_dir + redo_current.ToString() + backupfile4, true);
                push_undo(redo_current);
                redo_current++;
                undo2time = true;
            }
        }

        /// <summary>
        /// Mirrors do_undo. The current state is saved and pushed onto undo_db, then the newest
        /// redo serial is restored. No second pop is needed, because the pushed serial is exactly
        /// the state to return to.
        /// </summary>
        private void do_redo()
        {

            System.IO.File.Copy(".\\sm_md.mdb", back_dir + redo_current.ToString(), true);
            System.IO.File.Copy(".\\usd.ini", back_dir + redo_current.ToString() + backupfile2, true);
            System.IO.File.Copy(".\\sj1.mdb", back_dir + redo_current.ToString() + backupfile3, true);
            System.IO.File.Copy(".\\sj2.mdb", back_dir + redo_current.ToString() + backupfile4, true);

            push_undo(redo_current);

            int rs_serial = pop_redo();

            string rs_name = back_dir + rs_serial.ToString();
            System.IO.File.Copy(rs_name, ".\\sm_md.mdb", true);
            System.IO.File.Copy(rs_name + backupfile2, ".\\usd.ini", true);
            System.IO.File.Copy(rs_name + backupfile3, ".\\sj1.mdb", true);
            System.IO.File.Copy(rs_name + backupfile4, ".\\sj2.mdb", true);
            load_all();

            redo_current++;
            undo2time = false;
        }


        /// <summary>
        /// Adds a serial to the undo history. When the count goes past db_saved_maxinum, the oldest
        /// entry is dropped and its bare-serial file and backupfile2 file are deleted.
        /// </summary>
        private void push_undo(int db_serial)
        {
            undo_db.Add(db_serial);
            if (undo_db.Count > this.db_saved_maxinum)
            {
                File.Delete(back_dir + undo_db[0].ToString());
                File.Delete(back_dir + undo_db[0].ToString() + backupfile2);
                undo_db.RemoveAt(0);
            }
        }

        /// <summary>
        /// Does the same as push_undo for the redo history, with the same limit.
        /// </summary>
        private void push_redo(int db_serial)
        {
            redo_db.Add(db_serial);
            if (redo_db.Count > this.db_saved_maxinum)
            {
                File.Delete(back_dir + redo_db[0].ToString());
                File.Delete(back_dir + redo_db[0].ToString() + backupfile2);
                redo_db.RemoveAt(0);
            }
        }

        /// <summary>
        /// Removes and returns the newest serial. On an empty list the index becomes -1 and
        /// RemoveAt throws, so callers rely on the button state to prevent that.
        /// </summary>
        private int pop_undo()
        {
            int ingdex = undo_db.Count - 1;
            int ing = undo_db[ingdex];
            undo_db.RemoveAt(ingdex);
            return ing;
        }

        /// <summary>
        /// Removes and returns the newest redo serial, with the same empty-list behaviour as
        /// pop_undo.
        /// </summary>
        private int pop_redo()
        {
            int ingdex = redo_db.Count - 1;
            int ing = redo_db[ingdex];
            redo_db.RemoveAt(ingdex);

            return ing;
        }

        /// <summary>
        /// Sets the enable flags and the normal or grayed images for undo and redo. When undo2time
        /// is set, one undo entry is just the current state, so undo needs at least two entries.
        /// For example, [5] with undo2time set is disabled.
        /// </summary>
        private void set_undo_redo_button()
        {
            int vrs = 0;
            if (undo2time || undo2time) vrs = 1;

            if (undo_db.Count > 0 + vrs)
            {
                picturebox_undo_enable = true;
                this.pictureBox_undo.Image = global::sm_main.Properties.Resources.blue17_back;
            }
            else
            {
                picturebox_undo_enable = false;
                this.pictureBox_undo.Image = global::sm_main.Properties.Resources.blue17_back_b7;
            }

            if (redo_db.Count > 0)
            {
                picturebox_redo_enable = true;
                this.pictureBox_redo.Image = global::sm_main.Properties.Resources.blue17_next;
            }
            else
            {
                picturebox_redo_enable = false;
                this.pictureBox_redo.Image = global::sm_main.Properties.Resources.blue17_next_b7;
            }

        }

        /// <summary>
        /// Undo button pressed: shows the pressed image only while undo is enabled.
        /// </summary>
        private void pictureBox29_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
                this.pictureBox_undo.Image = global::sm_main.Properties.Resources.blue17_back_c;
        }

        /// <summary>
        /// Refreshes the state first, so the hover image reflects the current stacks.
        /// </summary>
        private void pictureBox29_MouseEnter(object sender, EventArgs e)
        {
            set_undo_redo_button();
            if (picturebox_undo_enable)
                this.pictureBox_undo.Image = global::sm_main.Properties.Resources.blue17_back_m;
        }

        /// <summary>
        /// The undo runs on release, and only if the flag was set when the state was last
        /// refreshed.
        /// </summary>
        private void pictureBox29_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_undo_enable)
            {
                do_undo();
            }
            set_undo_redo_button();

        }

        private void pictureBox29_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }

        /// <summary>
        /// Redo button pressed: shows the pressed image only while redo is enabled.
        /// </summary>
        private void pictureBox30_MouseDown(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
                this.pictureBox_redo.Image = global::sm_main.Properties.Resources.blue17_next_c;
        }

        /// <summary>
        /// Refreshes the state, then shows the hover image if redo is enabled.
        /// </summary>
        private void pictureBox30_MouseEnter(object sender, EventArgs e)
        {
            set_undo_redo_button();
            if (picturebox_redo_enable)
                this.pictureBox_redo.Image = global::sm_main.Properties.Resources.blue17_next_m;
        }

        /// <summary>
        /// The redo runs on release, then both buttons are refreshed.
        /// </summary>
        private void pictureBox30_MouseUp(object sender, MouseEventArgs e)
        {
            if (picturebox_redo_enable)
            {
                do_redo();
            }
            set_undo_redo_button();

        }

        private void pictureBox30_MouseLeave(object sender, EventArgs e)
        {
            set_undo_redo_button();
        }

        /// <summary>
        /// Copies the working files to the user folder and writes a labelled cloud-form backup, but
        /// only if events or shortened days changed. The three ini flags are written on every
        /// click.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;

            // Clearing is_notsaved and disabling the button happen before the copies, so a copy
            // failure still leaves the form marked as saved.
            if (hangsa_changed || changed_danchuk)
            {
                is_saved = true;
                is_notsaved = false;
                button4.Enabled = false;
                copy_db_to_user("sm_md.mdb");
                copy_db_to_user("year_table.mdb");
                copy_db_to_user("usd.ini");

                dravalio.schoolmaster.cloud_sisuhak_form.Form2 bbd = new dravalio.schoolmaster.cloud_sisuhak_form.Form2(1);
                bbd.backup_db2("행사작업 중 저장 클릭", false);

                bbd.Dispose();
            }

            IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
            IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
            IniControl.setIni(".\\tempset.ini", "set", "timem", "행사설정 작업 후");

            Cursor.Current = Cursors.Default;
        }



        #region 암호 인코딩, 디코딩 함수 한글, 영어, 숫자 가능

        /// <summary>
        /// Writes the five-character marker followed by the text, as UTF-16. This is the form
        /// get_amfromfile returns directly. Any existing file is deleted first.
        /// </summary>
        private void make_armh_withhangle(string juso, string filename)
        {
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }

            string ff = "ロヲレ98" + juso;

            using (StreamWriter sw = new StreamWriter(filename, false, Encoding.Unicode))
            {
                sw.Write(ff);
            }
        }

        /// <summary>
        /// Builds a UTF-16 string of random filler characters with the characters of juso embedded
        /// in it, and writes it to filename.
        /// </summary>
        private void make_armh_withhangle_old(string juso, string filename)
        {
            int cd = juso.Length + filename.Length;
            int i = 0;
            int a = cd + 18058;
            switch (cd + 18058)
            {
                case 18066:
                    int a0 = i - 2;
                    int the = 704 + i;
                    int be = 505 - i;
                    int cat = 201 + i;

                    int dog = be - a0;
                    int egg = be - i;
                    int fox = cat + i;
                    int good = the - a0;
                    int hat = be + a0 + cat;
                    int image = cat + the;

                    i = dog + egg;
                    i = i + (fox - hat);
                    i = i + (good + egg);
                    i = i + (dog - fox);
                    i = i + (image + a0);
                    i = i + (hat + fox + egg);

                    i = i + (good + dog + image);
                    i = i + (dog + fox + 1400);
                    i = i + (hat + fox + egg);
                    i = i + (good + dog);
                    i = i + (dog + fox);
                    i = i + (hat + fox + egg);

                    i = i + (good + dog - 200);
                    i = i + (dog + fox);
                    i = i + (hat + fox);
                    i = i + (image + hat + 670);

                    break;
                case 18067:
                    int a1 = i - 2;
                    int the1 = 704 + i;
                    int be1 = 505 - i;
                    int cat1 = 201 + i;

                    int dog1 = be1 - a1;
                    int egg1 = be1 - i;
                    int fox1 = cat1 + i;
                    int good1 = the1 - a1;
                    int hat1 = be1 + a1 + cat1;
                    int image1 = cat1 + the1;

                    i = dog1 + egg1;
                    i = i + (fox1 - hat1);
                    i = i + (good1 + dog1);
                    i = i + (good1 + dog1 - 100);
                    i = i + (good1 + egg1);
                    i = i + (dog1 - fox1);
                    i = i + (image1 + a1);
                    i = i + (hat1 + fox1 + egg1);

                    i = i + (dog1 + fox1);
                    i = i + (dog1 + fox1);
                    i = i + (hat1 + fox1 + egg1);
                    i = i + (good1 + dog1 + image1);

                    i = i + (dog1 + fox1 + 1200);
                    i = i + (hat1 + fox1 + egg1);
                    i = i + (hat1 + fox1);

                    i = i + (image1 + hat1 + 630);

                    break;
                case 18068:
                    int a2 = i - 2;
                    int the2 = 704 + i;
                    int be2 = 505 - i;
                    int cat2 = 201 + i;

                    int dog2 = be2 - a2;
                    int egg2 = be2 - i;
                    int fox2 = cat2 + i;
                    int good2 = the2 - a2;
                    int hat2 = be2 + a2 + cat2;
                    int image2 = cat2 + the2;

                    i = dog2 + egg2;
                    i = i + (fox2 - hat2);
                    i = i + (good2 + dog2);
                    i = i + (dog2 + fox2 + 1600);
                    i = i + (hat2 + fox2 + egg2);
                    i = i + (good2 + dog2 - 300);
                    i = i + (good2 + egg2);
                    i = i + (dog2 - fox2);
                    i = i + (image2 + a2);
                    i = i + (hat2 + fox2 + egg2);

                    i = i + (dog2 + fox2);
                    i = i + (hat2 + fox2);
                    i = i + (dog2 + fox2);
                    i = i + (hat2 + fox2 + egg2);
                    i = i + (good2 + dog2 + image2);

                    i = i + (image2 + hat2 + 680);

                    break;
                case 18069:
                    int a3 = i - 2;
                    int the3 = 704 + i;
                    int be3 = 505 - i;
                    int cat3 = 201 + i;

                    int dog3 = be3 - a3;
                    int egg3 = be3 - i;
                    int fox3 = cat3 + i;
                    int good3 = the3 - a3;
                    int hat3 = be3 + a3 + cat3;
                    int image3 = cat3 + the3;

                    i = dog3 + egg3;
                    i = i + (fox3 - hat3);
                    i = i + (good3 + dog3);
                    i = i + (dog3 + fox3);
                    i = i + (dog3 - fox3);
                    i = i + (image3 + a3);
                    i = i + (hat3 + fox3 + egg3);

                    i = i + (dog3 + fox3);
                    i = i + (hat3 + fox3);
                    i = i + (hat3 + fox3 + egg3);
                    i = i + (good3 + dog3 + image3);

                    i = i + (dog3 + fox3 + 1410);
                    i = i + (hat3 + fox3 + egg3);
                    i = i + (good3 + dog3 - 300);

                    i = i + (good3 + egg3);
                    i = i + (image3 + hat3 + 690);

                    break;



            }

            System.Text.StringBuilder ac = new System.Text.StringBuilder(700);

            // An unseeded Random gives different filler each call, so two writes of the same text
            // do not produce the same file.
            Random r = new Random();

            // Writes 60 filler characters, with codes from 9033 to 9040 inclusive.
            for (int ii = 0; ii < 60; ii++)
            {
                i = i + 1;
                ac.Append(System.Convert.ToChar(r.Next(9033, 9041)));
            }

            // Adds two random characters per pass, for juso.Length*5+61 passes. For example, a
            // three-character juso gives 76 passes, which is 152 characters.
            int ics = juso.Length * 5 + 60;

            for (int ii = 0; ii <= ics; ii++)
            {

                i = i - 1;
                a = a + 1;
                ac.Append(System.Convert.ToChar(r.Next(9033, 9123)));
                ac.Append(System.Convert.ToChar(r.Next(21593, 64204)));

            }

            if (i < 9033) { i = 9033; a = 9040; }
            else if (i < 9038) { i = 9035; a = 9036; }
            else if (i < 9040) { i = 9037; a = 9042; }
            else { i = 9041; a = 9034; }

            // The shift for each embedded character is a random value from 33 to 42 inclusive.
            int icalls = r.Next(33, 43);
            // Inserts a four-character header at the front: i, a, the shift, and the length of
            // juso plus 9030. The filler therefore starts at index 4.
            ac.Insert(0, System.Convert.ToChar(i));
            ac.Insert(1, System.Convert.ToChar(a));
            ac.Insert(2, System.Convert.ToChar(icalls));
            ac.Insert(3, System.Convert.ToChar(juso.Length + 9030));

            // The first embed position is the first filler character's code less 9030, plus 60.
            // Because that code is 9033 to 9040, the position is 63 to 70.
            cd = System.Convert.ToInt32(ac[4]) - 9030 + 60;

            int cw = 4;
            for (int ii = 0; ii < juso.Length; ii++)
            {
                // Each later position moves forward by the next filler character's code less 9030.
                // Each juso character is stored as its code plus the shift; for example, 'A' (65)
                // with shift 40 becomes 105.
                if (cw != 4) cd = cd + System.Convert.ToInt32(ac[cw]) - 9030;
                ics = System.Convert.ToInt32(juso[ii]) + icalls;
                ac.Insert(cd, System.Convert.ToChar(ics));
                i = a + ics;
                cw++;
            }



            // A failure to delete the old file is ignored; the StreamWriter below then tries to
            // overwrite it.
            if (File.Exists(filename))
            {
                try
                {
                    File.Delete(filename);
                }
                catch { }
            }

            using (StreamWriter sw = new StreamWriter(filename, false, Encoding.Unicode))
            {
                sw.Write(ac.ToString());
            }

            cd = juso.Length + filename.Length;
            switch (cd + 18059)
            {
                case 18066:
                    int a21 = i - 2;
                    int the21 = 704 + i;
                    int be21 = 505 - i;
                    int cat21 = 201 + i;

                    int dog21 = be21 - a21;
                    int egg21 = be21 - i;
                    int fox21 = cat21 + i;
                    int good21 = the21 - a21;
                    int hat21 = be21 + a21 + cat21;
                    int image21 = cat21 + the21;

                    i = dog21 + egg21;
                    i = i + (fox21 - hat21);
                    i = i + (good21 + egg21);
                    i = i + (dog21 - fox21);
                    i = i + (image21 + a21);
                    i = i + (hat21 + fox21 + egg21);

                    i = i + (good21 + dog21 + image21);
                    i = i + (dog21 + fox21 + 1400);
                    i = i + (hat21 + fox21 + egg21);
                    i = i + (good21 + dog21);
                    i = i + (dog21 + fox21);
                    i = i + (hat21 + fox21 + egg21);

                    i = i + (good21 + dog21 - 200);
                    i = i + (dog21 + fox21);
                    i = i + (hat21 + fox21);
                    i = i + (image21 + hat21 + 670);

                    break;
                case 18067:
                    int a211 = i - 2;
                    int the211 = 704 + i;
                    int be211 = 505 - i;
                    int cat211 = 201 + i;

                    int dog211 = be211 - a211;
                    int egg211 = be211 - i;
                    int fox211 = cat211 + i;
                    int good211 = the211 - a211;
                    int hat211 = be211 + a211 + cat211;
                    int image211 = cat211 + the211;

                    i = dog211 + egg211;
                    i = i + (fox211 - hat211);
                    i = i + (good211 + dog211);
                    i = i + (good211 + dog211 - 100);
                    i = i + (good211 + egg211);
                    i = i + (dog211 - fox211);
                    i = i + (image211 + a211);
                    i = i + (hat211 + fox211 + egg211);

                    i = i + (dog211 + fox211);
                    i = i + (dog211 + fox211);
                    i = i + (hat211 + fox211 + egg211);
                    i = i + (good211 + dog211 + image211);

                    i = i + (dog211 + fox211 + 1200);
                    i = i + (hat211 + fox211 + egg211);
                    i = i + (hat211 + fox211);

                    i = i + (image211 + hat211 + 630);

                    break;
                case 18068:
                    int a212 = i - 2;
                    int the212 = 704 + i;
                    int be212 = 505 - i;
                    int cat212 = 201 + i;

                    int dog212 = be212 - a212;
                    int egg212 = be212 - i;
                    int fox212 = cat212 + i;
                    int good212 = the212 - a212;
                    int hat212 = be212 + a212 + cat212;
                    int image212 = cat212 + the212;

                    i = dog212 + egg212;
                    i = i + (fox212 - hat212);
                    i = i + (good212 + dog212);
                    i = i + (dog212 + fox212 + 1600);
                    i = i + (hat212 + fox212 + egg212);
                    i = i + (good212 + dog212 - 300);
                    i = i + (good212 + egg212);
                    i = i + (dog212 - fox212);
                    i = i + (image212 + a212);
                    i = i + (hat212 + fox212 + egg212);

                    i = i + (dog212 + fox212);
                    i = i + (hat212 + fox212);
                    i = i + (dog212 + fox212);
                    i = i + (hat212 + fox212 + egg212);
                    i = i + (good212 + dog212 + image212);

                    i = i + (image212 + hat212 + 680);

                    break;
                case 18069:
                    int a213 = i - 2;
                    int the213 = 704 + i;
                    int be213 = 505 - i;
                    int cat213 = 201 + i;

                    int dog213 = be213 - a213;
                    int egg213 = be213 - i;
                    int fox213 = cat213 + i;
                    int good213 = the213 - a213;
                    int hat213 = be213 + a213 + cat213;
                    int image213 = cat213 + the213;

                    i = dog213 + egg213;
                    i = i + (fox213 - hat213);
                    i = i + (good213 + dog213);
                    i = i + (dog213 + fox213);
                    i = i + (dog213 - fox213);
                    i = i + (image213 + a213);
                    i = i + (hat213 + fox213 + egg213);

                    i = i + (dog213 + fox213);
                    i = i + (hat213 + fox213);
                    i = i + (hat213 + fox213 + egg213);
                    i = i + (good213 + dog213 + image213);

                    i = i + (dog213 + fox213 + 1410);
                    i = i + (hat213 + fox213 + egg213);
                    i = i + (good213 + dog213 - 300);

                    i = i + (good213 + egg213);
                    i = i + (image213 + hat213 + 690);

                    break;



            }





        }

        /// <summary>
        /// Reads a UTF-16 file. If it starts with the five-character marker, the rest of the text
        /// is returned as is. Anything else, including text shorter than five characters, is passed
        /// to get_amfromstring.
        /// </summary>
        private string get_amfromfile(string filename)
        {
            string ss = "";

            using (StreamReader sr = new StreamReader(filename, Encoding.Unicode))
            {
                ss = sr.ReadToEnd();
            }

            if (ss.Length >= 5)
            {
                if (ss.Substring(0, 5) == "ロヲレ98")
                {
                    return ss.Substring(5);
                }
                else
                {
                    return get_amfromstring(ss);
                }
            }
            else
            {
                return get_amfromstring(ss);
            }

        }

        #endregion

    }
}
