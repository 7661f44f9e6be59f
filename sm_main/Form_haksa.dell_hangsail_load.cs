/*
 * Deletes a school event entry and its linked rows, then rebuilds the per-item summary that sm_md
 * and the in-memory hk array keep. It also sets context-menu states from the selected list row,
 * runs the form's load, closing and closed housekeeping, and paints month and weekday headers on
 * panel2. Most database methods come in pairs: one opens and closes its own connection from
 * ConStr, the other runs on a connection the caller already holds, so a chain of deletes can share
 * one. dell_hangsail deletes first and only then calls set_base_huhangsa_naeyoung, so the rebuilt
 * summary no longer holds the removed entry. Closing is driven by the is_notsaved, is_saved and
 * db_down flags: FormClosing may set is_saved, and FormClosed reads it.
 */
namespace sm_main
{
    using haksa_com1;
    using dravalio.schoolmaster.inicls;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class Form_haksa : Form
    {
        /// <summary>
        /// Sets the split menu items from the third column (index 2) of the first selected row in
        /// listView2, so at least one row must be selected when this runs. The column is read as a
        /// text of grade digits, and each digit 1 to 6 found in it enables the matching 학년행사분리하기
        /// item. For "1,3" the items for grades 1 and 3 are enabled and the other four are
        /// disabled.
        /// </summary>
        private void set_context_year_menu()
        {
            string text1 = this.listView2.SelectedItems[0].SubItems[2].Text;
            // A one-character value disables 동학년행사분리하기 and hides 다른학년행사분리하기, and the six per-grade
            // items keep whatever state they already had.
            if (text1.Length == 1)
            {
                this.동학년행사분리하기ToolStripMenuItem.Enabled = false;
                this.다른학년행사분리하기ToolStripMenuItem.Visible = false;
            }
            else
            {
                this.동학년행사분리하기ToolStripMenuItem.Enabled = true;
                this.다른학년행사분리하기ToolStripMenuItem.Visible = true;
                // With ayear "0" the same-grade item is hidden, but its Enabled flag is still set
                // by the check below.
                if (this.ayear == "0")
                {
                    this.동학년행사분리하기ToolStripMenuItem.Visible = false;
                }
                // This is a substring test: with ayear "3", the text "1,3" keeps the same-grade
                // item enabled and "1,2" disables it.
                if (!text1.Contains(this.ayear))
                {
                    this.동학년행사분리하기ToolStripMenuItem.Enabled = false;
                }
                else
                {
                    this.동학년행사분리하기ToolStripMenuItem.Enabled = true;
                }
                if (text1.Contains("1"))
                {
                    this.학년행사분리하기ToolStripMenuItem.Enabled = true;
                }
                else
                {
                    this.학년행사분리하기ToolStripMenuItem.Enabled = false;
                }
                if (text1.Contains("2"))
                {
                    this.학년행사분리하기ToolStripMenuItem1.Enabled = true;
                }
                else
                {
                    this.학년행사분리하기ToolStripMenuItem1.Enabled = false;
                }
                if (text1.Contains("3"))
                {
                    this.학년행사분리하기ToolStripMenuItem2.Enabled = true;
                }
                else
                {
                    this.학년행사분리하기ToolStripMenuItem2.Enabled = false;
                }
                if (text1.Contains("4"))
                {
                    this.학년행사분리하기ToolStripMenuItem3.Enabled = true;
                }
                else
                {
                    this.학년행사분리하기ToolStripMenuItem3.Enabled = false;
                }
                if (text1.Contains("5"))
                {
                    this.학년행사분리하기ToolStripMenuItem4.Enabled = true;
                }
                else
                {
                    this.학년행사분리하기ToolStripMenuItem4.Enabled = false;
                }
                if (text1.Contains("6"))
                {
                    this.학년행사분리하기ToolStripMenuItem5.Enabled = true;
                }
                else
                {
                    this.학년행사분리하기ToolStripMenuItem5.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Opens a connection only for this call and delegates to the overload that takes one; use
        /// that overload when a connection is already open.
        /// </summary>
        public void set_base_huhangsa_naeyoung(string aa, int bb)
        {
            OleDbConnection conn;

            conn = new OleDbConnection(this.ConStr);
            conn.Open();
            this.set_base_huhangsa_naeyoung(aa, bb, conn);
            conn.Close();
        }

        /// <summary>
        /// Rebuilds the summary of item aa from its huhangsa rows. toolnaeyoung gets the
        /// comma-joined nayoung of rows with huha 3, 7, 50, 4 or 6, and bcolor gets a single huha
        /// code. When bb is 0 or more, the same two values are also written into hk[bb]; pass a
        /// negative bb to update only the database.
        /// </summary>
        public void set_base_huhangsa_naeyoung(string aa, int bb, OleDbConnection Conn)
        {
            string naeyoung;
            string text2;

            naeyoung = "";
                     
            // Each value gets a leading comma that is trimmed later: rows "A" and "B" give ",A,B"
            // and then "A,B", and no rows give an empty string.
            OleDbCommand command = new OleDbCommand("Select nayoung From huhangsa Where (shmd = ?) and " +
                "(huha in ('3', '7', '50', '4', '6'))", Conn);
            command.Parameters.AddWithValue("@shmd", aa ?? "");
            OleDbDataReader reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    naeyoung += "," + reader[0].ToString();

                }
            }
            reader.Close();

            // This default code is kept when no row with a matching huha exists.
            text2 = "1";
            // Only the first row the reader returns is used, so an item with several 3/7/50 rows
            // takes whichever code comes back first.
            command = new OleDbCommand("Select huha From huhangsa Where (shmd = ?) and " +
                "(huha in ('3', '7', '50')) ", Conn);
            command.Parameters.AddWithValue("@shmd", aa ?? "");
            reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                text2 = reader[0].ToString();
            }
            reader.Close();

            // Runs after the 3/7/50 lookup so that a 4 or 6 row, when present, replaces that code:
            // an item with both a 7 row and a 4 row ends with "4".
            command = new OleDbCommand("Select huha From huhangsa Where (shmd = ?) and " +
                "(huha in ('4', '6')) ", Conn);
            command.Parameters.AddWithValue("@shmd", aa ?? "");
            reader = command.ExecuteReader();
            if (reader.HasRows)
            {
                reader.Read();
                text2 = reader[0].ToString();
            }
            reader.Close();

            // Updates every sm_md row whose amd equals aa; aa is the same key that matched shmd in
            // huhangsa above.
            command = new OleDbCommand("update sm_md set bcolor=?, toolnaeyoung=?  where amd= ?", Conn);
            command.Parameters.AddWithValue("@bcolor", text2);
            command.Parameters.AddWithValue("@toolnaeyoung", naeyoung.TrimStart(','));
            command.Parameters.AddWithValue("@amd", aa ?? "");
            command.ExecuteNonQuery();


            // byte.Parse cannot fail here, because the WHERE clauses limit text2 to "1", "3", "7",
            // "50", "4" or "6", and each of these fits in a byte.
            if (bb >= 0)
            {
                this.hk[bb].Ilsu = byte.Parse(text2);
                this.hk[bb].Naeyoung = naeyoung.TrimStart(',');
            }            
        }

        /// <summary>
        /// Opens its own connection for the whole delete chain and closes it only after the summary
        /// has been rebuilt.
        /// </summary>
        public void dell_hangsail(string aa, string bb, string cc, string dd)
        {           
            OleDbConnection conn;

            conn = new OleDbConnection(this.ConStr);
            conn.Open();
            this.dell_hangsail(aa, bb, cc, dd, conn);
            conn.Close();

        }

        /// <summary>
        /// Deletes one event entry of item aa: the huhangsa rows with huha 4 or 6 whose nayoung is
        /// bb, huyear is cc and huchasi is dd. It then removes the related rows through
        /// dell_hangsasun, dell_hangsasubj and dell_banh on the same connection. The helpers take
        /// their arguments in different orders, so check each call when changing one:
        /// dell_hangsasun takes (grades, chasi, item) and dell_hangsasubj takes (name, grades,
        /// chasi, item).
        /// </summary>
        public void dell_hangsail(string aa, string bb, string cc, string dd, OleDbConnection Conn)
        {
            int index;

            OleDbCommand command = new OleDbCommand("delete from huhangsa where (shmd = ?) and " +
                    "(huha in ('4', '6')) and (nayoung = ?) and (huyear = ?) and (huchasi = ?) ", Conn);
            command.Parameters.AddWithValue("@shmd", aa ?? "");
            command.Parameters.AddWithValue("@nayoung", bb ?? "");
            command.Parameters.AddWithValue("@huyear", cc ?? "");
            command.Parameters.AddWithValue("@huchasi", dd ?? "");

            command.ExecuteNonQuery();

            this.dell_hangsasun(cc, dd, aa, Conn);
            this.dell_hangsasubj(bb, cc, dd, aa, Conn);
            this.dell_banh(Conn, bb, aa, dd, cc);

            // When outcall is set, index stays -1, so set_base_huhangsa_naeyoung updates only
            // sm_md and leaves hk alone, and the list reload below is skipped.
            index = -1;
            if (!this.outcall)
            {
                // mdno is treated as one-based: an mdno of 5 maps to hk[4]. The code expects sm_md
                // to hold a row for aa whose mdno parses as an int.
                command = new OleDbCommand("Select mdno From sm_md Where amd = ? ", Conn);
                command.Parameters.AddWithValue("@amd", aa ?? "");
                OleDbDataReader reader = command.ExecuteReader();
                reader.Read();
                index = int.Parse(reader[0].ToString());
                reader.Close();
                index--;

            }
            // Must run after the deletes above so that the rebuilt toolnaeyoung and bcolor leave
            // out the removed entry.
            this.set_base_huhangsa_naeyoung(aa, index, Conn);

            if (!this.outcall)
            {
                this.load_hangsail(Conn);
                this.set_yeartable_ilsu(aa);
            }

        }

        
        /// <summary>
        /// Recomputes the summary of item aa without deleting anything. It finds the hk position
        /// from mdno, rebuilds sm_md and hk through set_base_huhangsa_naeyoung, then calls
        /// load_hangsail. The lookup connection is closed before set_base_huhangsa_naeyoung opens
        /// its own.
        /// </summary>
        private void dell_hangsail_edit(string aa, string bb, string cc, string dd)
        {
            int index;            
            OleDbConnection conn;

            conn = new OleDbConnection(this.ConStr);
            conn.Open();            
            OleDbCommand command = new OleDbCommand("Select mdno From sm_md Where amd = ? ", conn);
            command.Parameters.AddWithValue("@amd", aa ?? "");
            OleDbDataReader reader = command.ExecuteReader();
            reader.Read();
            index = int.Parse(reader[0].ToString());
            reader.Close();
            conn.Close();
            index--;

            this.set_base_huhangsa_naeyoung(aa, index);

            this.load_hangsail();
        }

        /// <summary>
        /// Does the same steps as the overload above, but on the caller's open connection, which
        /// stays open afterwards.
        /// </summary>
        private void dell_hangsail_edit(string aa, string bb, string cc, string dd, OleDbConnection Conn)
        {
            int index;
            
            OleDbCommand command = new OleDbCommand("Select mdno From sm_md Where amd = ? ", Conn);
            command.Parameters.AddWithValue("@amd", aa ?? "");
            OleDbDataReader reader = command.ExecuteReader();
            reader.Read();
            index = int.Parse(reader[0].ToString());
            reader.Close();
            
            index--;

            this.set_base_huhangsa_naeyoung(aa, index, Conn);

            this.load_hangsail(Conn);
           
        }

        /// <summary>
        /// Deletes the hangsasubj rows of item dd named aa, one statement per comma-separated chasi
        /// value in cc, limited to rows flagged for every grade listed in bb. It opens and closes
        /// its own connection around all the deletes.
        /// </summary>
        private void dell_hangsasubj(string aa, string bb, string cc, string dd)
        {
            string text1;
            string[] textArray1;
            OleDbConnection conn;            
            
            text1 = "";
            // Only the tokens "1" to "6" add a filter, and other tokens are ignored. "1,3" gives "
            // and y1 = '1' and y3 = '1'", so a row must be flagged for both grades. With no valid
            // token no grade filter is added, and the delete matches rows whatever their flags.
            // The appended SQL comes only from these fixed literals.
            foreach (string text2 in bb.Split(new char[] { ',' }))
            {
                switch (text2)
                {
                    case "1":
                        text1 += " and y1 = '1'";
                        break;

                    case "2":
                        text1 += " and y2 = '1'";
                        break;

                    case "3":
                        text1 += " and y3 = '1'";
                        break;

                    case "4":
                        text1 += " and y4 = '1'";
                        break;

                    case "5":
                        text1 += " and y5 = '1'";
                        break;

                    case "6":
                        text1 += " and y6 = '1'";
                        break;
                }
               
            }
            // Split keeps empty tokens: an empty cc gives one delete with ahchasi "", and "2,,3"
            // gives three.
            textArray1 = cc.Split(new char[] { ',' });
       
            conn = new OleDbConnection(ConStr);
            conn.Open();
            foreach (string text5 in textArray1)
            {
                OleDbCommand command = new OleDbCommand("delete from hangsasubj where ahmd = ? and ahname = ? and ahchasi = ?" + text1, conn);
                command.Parameters.AddWithValue("@ahmd", dd ?? "");
                command.Parameters.AddWithValue("@ahname", aa ?? "");
                command.Parameters.AddWithValue("@ahchasi", text5);
                command.ExecuteNonQuery();
            }
            conn.Close();
            
        }

        /// <summary>
        /// Runs the same deletes as the overload above on the caller's connection, which it leaves
        /// open.
        /// </summary>
        private void dell_hangsasubj(string aa, string bb, string cc, string dd, OleDbConnection Conn)
        {
            string text1;
            
            text1 = "";
            foreach (string text2 in bb.Split(new char[] { ',' }))
            {
                switch (text2)
                {
                    case "1":
                        text1 += " and y1 = '1'";
                        break;

                    case "2":
                        text1 += " and y2 = '1'";
                        break;

                    case "3":
                        text1 += " and y3 = '1'";
                        break;

                    case "4":
                        text1 += " and y4 = '1'";
                        break;

                    case "5":
                        text1 += " and y5 = '1'";
                        break;

                    case "6":
                        text1 += " and y6 = '1'";
                        break;
                }             
            }

            // Each token of cc is bound as the ahchasi parameter, so the grade filter built above
            // applies to every delete.
            foreach (string text5 in cc.Split(new char[] { ',' }))
            {
                OleDbCommand command = new OleDbCommand("delete from hangsasubj where ahmd = ? and ahname = ? and ahchasi = ?" + text1, Conn);
                command.Parameters.AddWithValue("@ahmd", dd ?? "");
                command.Parameters.AddWithValue("@ahname", aa ?? "");
                command.Parameters.AddWithValue("@ahchasi", text5);
                command.ExecuteNonQuery();
            }            
        }

        /// <summary>
        /// Deletes the hangsasun rows of item cc, filtered by grade flags built from aa in the same
        /// way as in dell_hangsasubj, for every chasi digit 0 to 9 that is not listed in bb.
        /// </summary>
        private void dell_hangsasun(string aa, string bb, string cc)
        {
            string text1;
            List<string> list1;
            OleDbConnection conn;
            text1 = "";
            foreach (string text2 in aa.Split(new char[] { ',' }))
            {
                switch (text2)
                {
                    case "1":
                        text1 += " and y1 = '1'";
                        break;

                    case "2":
                        text1 += " and y2 = '1'";
                        break;

                    case "3":
                        text1 += " and y3 = '1'";
                        break;

                    case "4":
                        text1 += " and y4 = '1'";
                        break;

                    case "5":
                        text1 += " and y5 = '1'";
                        break;

                    case "6":
                        text1 += " and y6 = '1'";
                        break;
                }
                
            }
            // These are the candidate chasi values: the ones named in bb are removed, and the rest
            // are deleted. With bb "1,2" the deletes run for 0 and for 3 to 9, which is eight
            // statements. Tokens outside 0 to 9 remove nothing, and repeated tokens are harmless
            // because each digit appears only once.
            list1 = new List<string>
                {
                    "0","1","2","3","4","5","6","7","8","9"
                };
           
            foreach (string text3 in bb.Split(new char[] { ',' }))
            {
                list1.Remove(text3);
            }
            
            // One connection serves all the remaining deletes and is closed after the loop.
            conn = new OleDbConnection(ConStr);
            conn.Open();
            foreach (string text4 in list1)
            {
                OleDbCommand command = new OleDbCommand("delete from hangsasun where sunmd = ? and sunchasi = ?" + text1, conn);
                command.Parameters.AddWithValue("@sunmd", cc ?? "");
                command.Parameters.AddWithValue("@sunchasi", text4);
                command.ExecuteNonQuery();
            }
            conn.Close();
        }

        /// <summary>
        /// Runs the same logic as the overload above on the caller's connection, which it leaves
        /// open.
        /// </summary>
        private void dell_hangsasun(string aa, string bb, string cc, OleDbConnection Conn)
        {
            string text1;            
            List<string> list1;
            
            text1 = "";
            foreach (string text2 in aa.Split(new char[] { ',' }))
            {
                switch (text2)
                {
                    case "1":
                        text1 += " and y1 = '1'";
                        break;

                    case "2":
                        text1 += " and y2 = '1'";
                        break;

                    case "3":
                        text1 += " and y3 = '1'";
                        break;

                    case "4":
                        text1 += " and y4 = '1'";
                        break;

                    case "5":
                        text1 += " and y5 = '1'";
                        break;

                    case "6":
                        text1 += " and y6 = '1'";
                        break;
                }
            }
            // As above: with bb "5" the deletes run for the nine digits other than 5.
            list1 = new List<string>
                {
                    "0","1","2","3","4","5","6","7","8","9"
                };

            foreach (string text3 in bb.Split(new char[] { ',' }))
            {
                list1.Remove(text3);
            }            
            foreach (string text4 in list1)
            {
                OleDbCommand command = new OleDbCommand("delete from hangsasun where sunmd = ? and sunchasi = ?" + text1, Conn);
                command.Parameters.AddWithValue("@sunmd", cc ?? "");
                command.Parameters.AddWithValue("@sunchasi", text4);
                command.ExecuteNonQuery();
            }            
        }

        /// <summary>
        /// Stores aa in the static field sub_ilsu of set_yeartable, where other code can read it
        /// after a delete.
        /// </summary>
        private void set_yeartable_ilsu(string aa)
        {
            dravalio.schoolmaster.set_yeartable_subilsu.set_yeartable.sub_ilsu = aa;
        }

        private void Form_haksa_Load(object sender, EventArgs e)
        {
            // A database not made yet is made from its schema when first opened, before the copies below.
            foreach (string f in new string[] { "sm_md.mdb", "year_table.mdb", "sj1.mdb", "sj2.mdb" })
                using (OleDbConnection c = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + f)) c.Open();
            // Reads the user folder name from usd.ini first, because rescue_dir is built from it
            // and the database copies that follow depend on the user.
            userdir = IniControl.getIni(".\\usd.ini", "login", "user");
            rescue_dir = "backup_rescue\\" + userdir + "\\";
            copy_db_to_user("sm_md.mdb");
            copy_db_to_user("year_table.mdb");
            
            username = IniControl.getIni(".\\usd.ini", "login", "aname");
            // With setsize set the method returns here, so the registry load, server setting,
            // labels, loadform close, first backup and the button states below are all skipped.
            if (this.setsize)
            {
                return;
            }
            load_regi();

            g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");

            // 0x26 is 38, so the progress panel is placed at (64, 38).
            this.panel_progress.Location = new Point(64, 0x26);
            set_year_label_visual();
            load_sunung();
            this.Activate();

            // Any exception from closing loadform is swallowed so that the rest of the load still
            // runs.
            try
            {
                loadform.Close();
            }
            catch
            {
            }                  

            backup_first_db();
            
            if (this.isadmin)
            {
                this.button_hap.Visible = true;
            }


            // When reg_user_not returns true, the cloud button, its picture box and the last-year
            // button are disabled; otherwise they keep their designer state.
            if (dravalio.schoolmaster.smhamsu.Class1.reg_user_not())
            {
                button_cloud.Enabled = false;
                pictureBox_cloud.Enabled = false;
                button_loadlastyear.Enabled = false;

            }
        }

        /// <summary>
        /// Reads the sunung value from section ayear of inis.ini as dot-separated parts: "11.14.목"
        /// shows "● 수능일: 11월 14일(목)". With fewer than three parts the label is left as it was, and
        /// any parts after the third are ignored.
        /// </summary>
        private void load_sunung()
        {
            string[] first1;

            first1 = IniControl.getIni(".\\inis.ini", "ayear", "sunung").Split(new char[] { '.' });
            if (first1.Length >= 3)
            {
                this.label_sunung.Text = "● 수능일: " + first1[0] + "월 " + first1[1] + "일(" + first1[2] + ")";
            }
        }

        /// <summary>
        /// Asks the user only when is_notsaved is set. Yes sets is_saved so that FormClosed applies
        /// the data, No calls copy_db_form_user for sm_md.mdb, year_table.mdb and usd.ini, and
        /// Cancel keeps the form open. save_regi runs in every case, even after Cancel.
        /// </summary>
        private void Form_haksa_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.is_notsaved)
            {
                dravalio.schoolmaster.kjuclass.Form1 quavavex_form;
                DialogResult result;

                quavavex_form = new dravalio.schoolmaster.kjuclass.Form1(3, true, " 변경된 내용을 저장하시겠습니까?  ", "예", "아니오", "취소", dravalio.schoolmaster.kjuclass.Form1.poptext_aligion._왼쪽그림오른쪽글씨)
                {
                    quavavex_margin_x = 20,
                    quavavex_image_view = true,
                    quavavex_image_size = new Size(0x28, 0x28),
                    quavavex_image = dravalio.schoolmaster.kjuclass.Form1.image_selection._질문,
                    quavavex_Parent_location = base.Location,
                    quavavex_Parent_size = base.Size,
                    quavavex_X_move = -10
                };
                result = quavavex_form.ShowDialog();
                if (result == DialogResult.Yes)
                {
                    this.is_saved = true;
                }
                else if (result == DialogResult.No)
                {
                    copy_db_form_user("sm_md.mdb");                 
                    copy_db_form_user("year_table.mdb");
                    copy_db_form_user("usd.ini");

                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }

                // The dialog is disposed after every answer, because ShowDialog does not dispose a
                // modal form when it closes.
                quavavex_form.Dispose();
            }
            save_regi();

        }

        /// <summary>
        /// Runs after the form has closed. db_down is checked first and wins over is_saved. Each of
        /// these branches calls fix_subjname_validate, then a modal apply_alldata form whose first
        /// argument differs for admins, then copies the databases through copy_db_to_user. The
        /// db_down branch also copies usd.ini, while the is_saved branch first sets flags in the
        /// ini files.
        /// </summary>
        private void Form_haksa_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.db_down)
            {
                fix_subjname_validate();
                if (this.isadmin)
                {
                    dravalio.schoolmaster.apply_alldata.Form1 quavavex_form;

                    quavavex_form = new dravalio.schoolmaster.apply_alldata.Form1(0x67, this.Size, this.Location, "데이터를 적용하고 있습니다...");
                    quavavex_form.ShowDialog();
                    quavavex_form.Dispose();
                }
                else
                {
                    dravalio.schoolmaster.apply_alldata.Form1 quavavex_form2;

                    quavavex_form2 = new dravalio.schoolmaster.apply_alldata.Form1(0x1f7, this.Size, this.Location, "데이터를 적용하고 있습니다...");
                    quavavex_form2.ShowDialog();
                    quavavex_form2.Dispose();
                }


             
                copy_db_to_user("sm_md.mdb");               
                copy_db_to_user("year_table.mdb");
                copy_db_to_user("sj1.mdb");
                copy_db_to_user("sj2.mdb");
                copy_db_to_user("usd.ini");
            }
            else if (this.is_saved)
            {
                
                // These ini flags are written only on the is_saved path, not when db_down is set.
                IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
                IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
                IniControl.setIni(".\\tempset.ini", "set", "timem", "행사설정 작업 후");

                fix_subjname_validate();
                if (this.isadmin)
                {
                    dravalio.schoolmaster.apply_alldata.Form1 quavavex_form3;

                    quavavex_form3 = new dravalio.schoolmaster.apply_alldata.Form1(0x67, this.Size, this.Location, "데이터를 적용하고 있습니다...");
                    quavavex_form3.ShowDialog();
                    quavavex_form3.Dispose();
                }
                else
                {
                    dravalio.schoolmaster.apply_alldata.Form1 quavavex_form4;

                    // The non-admin path uses the constructor without size and location, and sets
                    // the wait cursor before showing the form.
                    Cursor.Current = Cursors.WaitCursor;
                    quavavex_form4 = new dravalio.schoolmaster.apply_alldata.Form1(0x1f7);
                    quavavex_form4.ShowDialog();
                    quavavex_form4.Dispose();
                }
                
                
                copy_db_to_user("sm_md.mdb");               
                copy_db_to_user("year_table.mdb");
                copy_db_to_user("sj1.mdb");
                copy_db_to_user("sj2.mdb");
            }
            // Deleting and recreating back_dir leaves it empty for the next run; a failed delete
            // is ignored, and if the folder still exists it is left as it is.
            try
            {
                Directory.Delete(this.back_dir, true);
            }
            catch
            {
            }
            if (!Directory.Exists(this.back_dir))
            {
                Directory.CreateDirectory(this.back_dir);
            }
            // Clears the danchuk value in tempset.ini on every close.
            IniControl.setIni(".\\tempset.ini", "temp", "danchuk", "");
            // Starts ssmain.dll, or ssmain_adm.dll for admins, as a process with UseShellExecute
            // off; any failure to start is swallowed.
            try
            {
                string text1;


                text1 = "ssmain.dll";
                if (this.isadmin)
                {
                    text1 = "ssmain_adm.dll";
                }
                new Process
                {
                    StartInfo = { FileName = text1, UseShellExecute = false }
                }.Start();
               
            }
            catch
            {
            }
        }

        /// <summary>
        /// Works with db_changed_byaccesstime: records the last write time of sm_md.mdb, resolved
        /// against the current directory, as a string.
        /// </summary>
        private void save_dbaccesstime()
        {
            this.dblast_accesstime = File.GetLastWriteTime("sm_md.mdb").ToString();
        }

        /// <summary>
        /// Returns true when the current write time differs from the saved one. Because formatted
        /// strings are compared, two writes that format to the same text are not told apart.
        /// </summary>
        private bool db_changed_byaccesstime()
        {
            return (this.dblast_accesstime != File.GetLastWriteTime("sm_md.mdb").ToString());
        }

        /// <summary>
        /// Paints twelve month headers, from March to February, in three columns and four rows,
        /// each with weekday labels beneath: Sunday in red, Saturday in blue, the others in black.
        /// Columns start 181 px apart (headers at x 66, 247, 428) and rows 144 px apart (y 42, 186,
        /// 330, 474). Weekday labels sit 16 px under their header and step 23 px across.
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            Font font1;

            // A new bold font is made on each paint and disposed at the end; the weekday labels
            // use the form's own Font.
            font1 = new Font("굴림", 10f, FontStyle.Bold);
            e.Graphics.DrawString("< 3 월 >", font1, Brushes.Brown, 66f, 42f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 16f, 58f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 39f, 58f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 62f, 58f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 85f, 58f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 108f, 58f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 131f, 58f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 154f, 58f);
            e.Graphics.DrawString("< 4 월 >", font1, Brushes.Brown, 247f, 42f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 197f, 58f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 220f, 58f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 243f, 58f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 266f, 58f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 289f, 58f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 312f, 58f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 335f, 58f);
            e.Graphics.DrawString("< 5 월 >", font1, Brushes.Brown, 428f, 42f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 378f, 58f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 401f, 58f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 424f, 58f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 447f, 58f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 470f, 58f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 493f, 58f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 516f, 58f);
            // Second row: June, July and August.
            e.Graphics.DrawString("< 6 월 >", font1, Brushes.Brown, 66f, 186f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 16f, 202f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 39f, 202f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 62f, 202f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 85f, 202f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 108f, 202f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 131f, 202f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 154f, 202f);
            e.Graphics.DrawString("< 7 월 >", font1, Brushes.Brown, 247f, 186f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 197f, 202f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 220f, 202f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 243f, 202f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 266f, 202f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 289f, 202f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 312f, 202f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 335f, 202f);
            e.Graphics.DrawString("< 8 월 >", font1, Brushes.Brown, 428f, 186f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 378f, 202f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 401f, 202f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 424f, 202f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 447f, 202f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 470f, 202f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 493f, 202f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 516f, 202f);
            // Third row: September, October and November.
            e.Graphics.DrawString("< 9 월 >", font1, Brushes.Brown, 66f, 330f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 16f, 346f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 39f, 346f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 62f, 346f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 85f, 346f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 108f, 346f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 131f, 346f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 154f, 346f);
            e.Graphics.DrawString("< 10 월 >", font1, Brushes.Brown, 247f, 330f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 197f, 346f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 220f, 346f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 243f, 346f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 266f, 346f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 289f, 346f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 312f, 346f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 335f, 346f);
            e.Graphics.DrawString("< 11 월 >", font1, Brushes.Brown, 428f, 330f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 378f, 346f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 401f, 346f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 424f, 346f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 447f, 346f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 470f, 346f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 493f, 346f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 516f, 346f);
            // Fourth row: December, January and February.
            e.Graphics.DrawString("< 12 월 >", font1, Brushes.Brown, 66f, 474f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 16f, 490f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 39f, 490f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 62f, 490f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 85f, 490f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 108f, 490f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 131f, 490f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 154f, 490f);
            e.Graphics.DrawString("< 1 월 >", font1, Brushes.Brown, 247f, 474f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 197f, 490f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 220f, 490f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 243f, 490f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 266f, 490f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 289f, 490f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 312f, 490f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 335f, 490f);
            e.Graphics.DrawString("< 2 월 >", font1, Brushes.Brown, 428f, 474f);
            e.Graphics.DrawString("일", this.Font, Brushes.Red, 378f, 490f);
            e.Graphics.DrawString("월", this.Font, Brushes.Black, 401f, 490f);
            e.Graphics.DrawString("화", this.Font, Brushes.Black, 424f, 490f);
            e.Graphics.DrawString("수", this.Font, Brushes.Black, 447f, 490f);
            e.Graphics.DrawString("목", this.Font, Brushes.Black, 470f, 490f);
            e.Graphics.DrawString("금", this.Font, Brushes.Black, 493f, 490f);
            e.Graphics.DrawString("토", this.Font, Brushes.Blue, 516f, 490f);
            // Releases only the header font, because Brushes members are shared system brushes and
            // must not be disposed.
            font1.Dispose();
        }
    }
}
