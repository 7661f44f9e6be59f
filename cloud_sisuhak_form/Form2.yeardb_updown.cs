/*
 * Moves per-year school data between local Jet (.mdb) databases and a cloud server for this form.
 * download_yeardb_outcall fetches the checked packages into a webdown folder and merges each into
 * its local file. upload_selectdb_year checks the local files, zips them into webup, uploads them,
 * then rewrites the server's "info" text through set_upinfo_year. The set_upinfo_* methods and
 * dell_upinfo share one text format: entries split on "レ", each a key and value split on "ヲ".
 * Transfer stamps are kept in usd.ini under section webupdown, keyed by package name. The
 * remaining handlers drive check boxes, hover images and the list view's context menu.
 */
using dravalio.schoolmaster.inicls;
using sm_main;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using dravalio.schoolmaster.kju_zip_class;
using dravalio.schoolmaster.edjindo2_form;
using Form1 = dravalio.schoolmaster.kjuclass.Form1;
using Class1 = dravalio.schoolmaster.smhamsu.Class1;

namespace dravalio.schoolmaster.cloud_sisuhak_form
{
    public sealed partial class Form2 : Form
    {
        /// <summary>
        /// Reconciles the hakja{syear} rows whose jj is 'a' or 'b' between two databases by writing
        /// todb's rows into fromdb, then optionally copies fromdb over todb. Rows are compared as
        /// sorted "nnレjj" keys, so only a real difference in the sets leads to a write.
        /// </summary>
        private void apply_sisup_hakja(string fromdb, string todb, string syear, bool copydb)
        {
            // todb is read first: if it holds no 'a'/'b' rows, fromdb is never opened and only the
            // optional copy runs.
            OleDbConnection Conny_todb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + todb);
            Conny_todb.Open();
            List<string> nns = new List<string>();
            List<string> jjs = new List<string>();
            List<string> a_nnjjs = new List<string>();
            // The table name is built by joining syear onto "hakja", e.g. syear "5" reads table
            // hakja5, so syear must name an existing table.
            OleDbCommand cmd_todb = new OleDbCommand("Select nn, jj From hakja" + syear + " Where jj in ('a', 'b')", Conny_todb);
            OleDbDataReader dr_todb = cmd_todb.ExecuteReader();
            while (dr_todb.Read())
            {
                nns.Add(dr_todb[0].ToString());
                jjs.Add(dr_todb[1].ToString());
                // Joining both columns with "レ" lets one string comparison cover the pair, e.g. nn
                // "x" and jj "a" become "xレa".
                a_nnjjs.Add(dr_todb[0].ToString() + "レ" + dr_todb[1].ToString());
            }
            dr_todb.Close();
            Conny_todb.Close();
            if (nns.Count != 0)
            {
                OleDbConnection Conny_fromdb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fromdb);
                Conny_fromdb.Open();
                List<string> nns_fromdb = new List<string>();
                List<string> jjs_fromdb = new List<string>();
                List<string> a_nnjjs_fromdb = new List<string>();
                OleDbCommand cmd_fromdb = new OleDbCommand("Select nn, jj From hakja" + syear + " Where jj in ('a', 'b')", Conny_fromdb);
                // The reader variable is reused here for fromdb's rows.
                dr_todb = cmd_fromdb.ExecuteReader();
                while (dr_todb.Read())
                {
                    nns_fromdb.Add(dr_todb[0].ToString());
                    jjs_fromdb.Add(dr_todb[1].ToString());
                    a_nnjjs_fromdb.Add(dr_todb[0].ToString() + "レ" + dr_todb[1].ToString());
                }
                dr_todb.Close();
                // Sorting both key lists makes the index-by-index check below independent of row
                // order; duplicates still count, so ["xレa","xレa"] and ["xレa"] differ by count.
                a_nnjjs.Sort();
                a_nnjjs_fromdb.Sort();
                bool nnjj_same = true;
                if (a_nnjjs.Count == a_nnjjs_fromdb.Count)
                {
                    for (int i = 0; i < a_nnjjs.Count; i++)
                    {
                        if (a_nnjjs[i] != a_nnjjs_fromdb[i])
                        {
                            nnjj_same = false;
                            break;
                        }
                    }
                }
                else
                {
                    nnjj_same = false;
                }
                // Nothing is written to fromdb when the two sorted key lists match exactly.
                if (nnjj_same == false)
                {
                    int waysfor = 0;
                    // The user is asked only when fromdb already has 'a'/'b' rows; when it has
                    // none, waysfor stays 0 and the replace branch just inserts todb's rows.
                    if (nns_fromdb.Count > 0)
                    {
                        Form1 fm11 = new Form1(3, true, "학교자율과목의 성취기준을 불러올까요?", "덮어쓰기", "이어붙이기", "안불러옴", Form1.poptext_aligion.center);
                        fm11.kju_margin_x = 20;
                        fm11.kju_image_view = true;
                        fm11.kju_image_size = new Size(40, 40);
                        fm11.kju_image = Form1.image_selection.QUESTION;
                        fm11.kju_Parent_location = TopLevelControl.Location;
                        fm11.kju_Parent_size = TopLevelControl.Size;
                        fm11.kju_X_move = -10;
                        DialogResult drx = fm11.ShowDialog();
                        // Yes maps to 1, which matches neither write branch below, so fromdb is
                        // left unchanged; No maps to 2 (append) and Cancel to 0 (replace).
                        if (drx == DialogResult.Yes)
                        {
                            waysfor = 1;
                        }
                        else if (drx == DialogResult.No)
                        {
                            waysfor = 2;
                        }
                        else if (drx == DialogResult.Cancel)
                        {
                            waysfor = 0;
                        }
                        fm11.Dispose();
                    }

                    // Replace: every 'a'/'b' row in fromdb is deleted, then each todb row is
                    // inserted.
                    if (waysfor == 0)
                    {
                        OleDbCommand cmd_fromdb_del = new OleDbCommand("delete from hakja" + syear + " where jj in ('a', 'b')", Conny_fromdb);
                        cmd_fromdb_del.ExecuteNonQuery();
                        for (int i = 0; i < nns.Count; i++)
                        {
                            // OleDb binds "?" placeholders by position, not by name, so the nn
                            // parameter must be added before jj.
                            OleDbCommand cmd_fromdb_in = new OleDbCommand("insert into hakja" + syear + " (nn, jj) values(?, ?)", Conny_fromdb);
                            cmd_fromdb_in.Parameters.AddWithValue("@nn", nns[i]);
                            cmd_fromdb_in.Parameters.AddWithValue("@jj", jjs[i]);
                            cmd_fromdb_in.ExecuteNonQuery();
                        }
                    }
                    else if (waysfor == 2)
                    {
                        for (int i = 0; i < nns.Count; i++)
                        {
                            // Append: a todb row is inserted only if its key was absent from
                            // fromdb when fromdb was read.
                            if (a_nnjjs_fromdb.Contains(nns[i] + "レ" + jjs[i]) == false)
                            {
                                OleDbCommand cmd_fromdb_in = new OleDbCommand("insert into hakja" + syear + " (nn, jj) values(?, ?)", Conny_fromdb);
                                cmd_fromdb_in.Parameters.AddWithValue("@nn", nns[i]);
                                cmd_fromdb_in.Parameters.AddWithValue("@jj", jjs[i]);
                                cmd_fromdb_in.ExecuteNonQuery();
                            }
                        }
                    }
                }
                // fromdb's connection is closed before the file copy below reads that file.
                Conny_fromdb.Close();
            }
            // With copydb, todb is overwritten by fromdb after the merge, so todb ends up holding
            // the merged rows.
            if (copydb)
                File.Copy(fromdb, todb, true);
        }
        /// <summary>
        /// Downloads the packages whose codes are in checklist ("1" to "7") and applies each one to
        /// the local files. Returns false on an empty list, no internet, a declined prompt or a
        /// failed download; with showmerror_essage false it shows no messages and asks for no
        /// confirmation.
        /// </summary>
        private bool download_yeardb_outcall(List<string> checklist, bool showmerror_essage)
        {
            if (checklist == null || checklist.Count == 0)
            {
                if (showmerror_essage)
                    show_popup_message("먼저 내려받을 항목을 선택해 주세요", Form1.image_selection.CAUTION);
                return false;
            }
            if (Class1.IsConnectedToInternet() == false)
            {
                if (showmerror_essage)
                    show_popup_message("컴퓨터가 인터넷에 연결이 안되었습니다.먼저 인터넷연결을 확인해 주세요", Form1.image_selection.WARNING);
                return false;
            }
            if (showmerror_essage)
            {
                // Confirmation prompt; only Yes lets the download go on.
                Form1 fm11 = new Form1(2, true, "선택한 자료를 내려받을까요?", "예", "아니오", "취소",
                    Form1.poptext_aligion.center);
                fm11.kju_margin_x = 20;
                fm11.kju_image_view = true;
                fm11.kju_image_size = new Size(40, 40);
                fm11.kju_image = Form1.image_selection.QUESTION;
                fm11.kju_Parent_location = Location;
                fm11.kju_Parent_size = Size;
                fm11.kju_X_move = -10;
                var drx = fm11.ShowDialog();
                if (drx == DialogResult.Yes)
                {
                }
                else if (drx == DialogResult.No)
                {
                    return false;
                }
                else if (drx == DialogResult.Cancel)
                {
                    return false;
                }
                fm11.Dispose();
            }
            // The wait cursor is reset on the download-failure return and at the end.
            Cursor = Cursors.WaitCursor;
            // The server path is read from inis.ini only while g_server is still empty.
            if (g_server == "")
                g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            try
            {
                // Empties the webdown staging folder; any IO error here is ignored.
                Directory.Delete("webdown", true);
                Directory.CreateDirectory("webdown");
            }
            catch
            { }
            web_hamsu.Form1 fmw = new web_hamsu.Form1(1);
            // Records which of codes "2" and "3" were chosen: 1 for "2" only, 2 for "3" only, 3
            // for both, 0 for neither.
            int which_hakhangsa = 0;
            List<string> file_from_dir = new List<string>();
            List<string> file_to_dir = new List<string>();
            List<string> ouserinfo = new List<string>();
            // Codes 1, 2, 3 and 7 share the single "smmd"+ayear package, so it is requested once
            // whichever of them is checked.
            if (checklist.Contains("1") || checklist.Contains("2") || checklist.Contains("3") || checklist.Contains("7"))
            {
                // file_from_dir, file_to_dir and ouserinfo grow together, so one index names a
                // server path, a package and the label Tag stored for it; e.g. checklist {"2","5"}
                // gives smmd then timetable, with which_hakhangsa 1.
                file_from_dir.Add(g_server);
                file_to_dir.Add("smmd" + ayear);
                ouserinfo.Add(label_ym1.Tag.ToString());
                if (checklist.Contains("2") && checklist.Contains("3"))
                {
                    which_hakhangsa = 3;
                }
                else if (checklist.Contains("2"))
                {
                    which_hakhangsa = 1;
                }
                else if (checklist.Contains("3"))
                {
                    which_hakhangsa = 2;
                }
            }
            if (checklist.Contains("4"))
            {
                file_from_dir.Add(g_server);
                file_to_dir.Add("printh" + ayear);
                ouserinfo.Add(label_ym4.Tag.ToString());
            }
            if (checklist.Contains("5"))
            {
                file_from_dir.Add(g_server);
                file_to_dir.Add("timetable" + ayear);
                ouserinfo.Add(label_ym2.Tag.ToString());
            }
            if (checklist.Contains("6"))
            {
                file_from_dir.Add(g_server);
                file_to_dir.Add("suhs" + ayear);
                ouserinfo.Add(label_ym3.Tag.ToString());
            }
            // All packages are fetched in one call into webdown; if it fails, no local file has
            // been changed yet.
            if (fmw.down_file_fromweb(file_from_dir, ".\\webdown\\", file_to_dir, file_to_dir, true, "0") == false)
            {
                if (showmerror_essage)
                    show_popup_message("선택한 자료를 내려받는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", Form1.image_selection.CAUTION);
                Cursor = Cursors.Default;
                return false;
            }
            if (checklist.Contains("4"))
            {
                // Package "4": every top-level *.sjhex file in webdown is copied into hdb,
                // overwriting files of the same name.
                string[] printh_list = Directory.GetFiles("webdown", "*.sjhex", SearchOption.TopDirectoryOnly);
                foreach (string sa in printh_list)
                    File.Copy(sa, "hdb\\" + Path.GetFileName(sa), true);
                down_printh = true;
            }
            if (checklist.Contains("5"))
            {
                OleDbConnection Conny_from = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
                Conny_from.Open();

                // The local time_table is dropped first because SELECT ... INTO creates the table
                // and needs the name free; the rows then come from webdown\year_table.mdb through
                // the IN clause.
                OleDbCommand cmd_time = new OleDbCommand("drop table time_table", Conny_from);
                cmd_time.ExecuteNonQuery();
                cmd_time = new OleDbCommand("select * into time_table from time_table  in 'webdown\\year_table.mdb'", Conny_from);
                cmd_time.ExecuteNonQuery();
                Conny_from.Close();
            }
            if (checklist.Contains("6"))
            {
                // Package "6": replaces suh_s.mdb and loads the downloaded suh.ini's "suhang"
                // section into the local suh.ini.
                File.Copy("webdown\\suh_s.mdb", "suh_s.mdb", true);
                Class1.load_save_ini("webdown\\suh.ini", "suhang", ".\\suh.ini");
                down_suhs = true;
            }

            Form_haksa fmsm = new Form_haksa(1, Location, Size, Location, Size);
            if (checklist.Contains("1"))
            {
                // Code "1" merges the downloaded gsisup.mdb into the local one for ayear.
                fmsm.suhap_yearsisu(ayear, "webdown\\gsisup.mdb", "gsisup.mdb");
            }
            if (which_hakhangsa == 1)
            {
                // Case 1 passes the local sm_md.mdb first and the downloaded one second, then the
                // downloaded file replaces the local file and other years are deleted.
                fmsm.edit_year_hangsa_sm_md_new(ayear, "sm_md.mdb", "webdown\\sm_md.mdb", true, false, Form_haksa.danchuck_fix_joung.USING_SELECT_DB, true, true);
                File.Copy("webdown\\sm_md.mdb", "sm_md.mdb", true);
                fmsm.delete_otherYear_hangsa(ayear);
                down_hakhangsa = true;
            }
            else if (which_hakhangsa == 2)
            {
                // Case 2 passes the two files in the reverse order and copies no file.
                fmsm.edit_year_hangsa_sm_md_new(ayear, "webdown\\sm_md.mdb", "sm_md.mdb", true, false, Form_haksa.danchuck_fix_joung.USING_SELECT_DB, true, true);
                down_hakhangsa = true;
            }
            else if (which_hakhangsa == 3)
            {
                // Case 3 replaces the local sm_md.mdb outright with no edit call first.
                File.Copy("webdown\\sm_md.mdb", "sm_md.mdb", true);
                fmsm.delete_otherYear_hangsa(ayear);
                down_hakhangsa = true;
            }
            fmsm.Dispose();
            // Writes each downloaded package's label Tag into usd.ini, using the parallel lists
            // built above.
            for (int i = 0; i < file_to_dir.Count; i++)
                IniControl.setIni(".\\usd.ini", "webupdown", file_to_dir[i], ouserinfo[i]);
            Cursor = Cursors.Default;
            return true;
        }
        /// <summary>
        /// Copies one term's data (u1 = hakgii) from Conny_from to Conny_to, as chosen by the
        /// checkBox_y2, y4 and y4a boxes. whichendhakgi is the st2 value of the first u1 = '2' row
        /// in time_table, taken from the source when checkBox_y2 is checked and from the target
        /// otherwise.
        /// </summary>
        private void bring_yeartable_hakgi(string hakgii, OleDbConnection Conny_from,
            OleDbConnection Conny_to)
        {
            string whichendhakgi = "";
            if (checkBox_y2.Checked == true)
            {
                OleDbCommand cmd_tc_gift_by = new OleDbCommand("Select st2 From time_table Where u1 = '2' ",
                    Conny_from);
                OleDbDataReader dr_gift_by = cmd_tc_gift_by.ExecuteReader();
                while (dr_gift_by.Read())
                {
                    // Only the first matching row is read; if none exists, whichendhakgi stays "".
                    whichendhakgi = dr_gift_by[0].ToString();
                    break;
                }
                dr_gift_by.Close();
            }
            else
            {
                OleDbCommand cmd_tc_gift_by = new OleDbCommand("Select st2 From time_table Where u1 = '2' ",
                    Conny_to);
                OleDbDataReader dr_gift_by = cmd_tc_gift_by.ExecuteReader();
                while (dr_gift_by.Read())
                {
                    whichendhakgi = dr_gift_by[0].ToString();
                    break;
                }
                dr_gift_by.Close();
            }
            if (checkBox_y4.Checked == true)
            {
                // Builds 60 column names, "a0" to "f9", and copies each value from the source row
                // to the target row with the same u1.
                string[] dangs = { "a", "b", "c", "d", "e", "f" };
                for (int i = 0; i < 6; i++)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        string which_dangjeok = dangs[i] + j.ToString();
                        // Column names come only from the fixed letter list and the digit loop, so
                        // they are joined into the SQL text; the row value goes in as a parameter.
                        OleDbCommand cmd_from = new OleDbCommand("Select "
                            + which_dangjeok + " From time_table Where u1 = ?", Conny_from);
                        cmd_from.Parameters.AddWithValue("@u1", hakgii ?? "");
                        OleDbDataReader dr_from = cmd_from.ExecuteReader();
                        while (dr_from.Read())
                        {
                            OleDbCommand cmd_to = new OleDbCommand("update time_table set "
                                + which_dangjeok + " = ? where u1 = ?", Conny_to);
                            cmd_to.Parameters.AddWithValue("@val", dr_from[0].ToString());
                            cmd_to.Parameters.AddWithValue("@u1", hakgii ?? "");
                            cmd_to.ExecuteNonQuery();
                        }
                        dr_from.Close();
                    }
                }
            }
            if (checkBox_y4a.Checked == true)
            {
                // Picks year_table rows by ano against whichendhakgi: term "1" takes ano below it,
                // any other term ano at or above it; e.g. with st2 "120", term "1" copies rows
                // with ano under 120.
                string qq = "Select asubj, ano From year_table Where ano >= ?";
                if (hakgii == "1")
                    qq = "Select asubj, ano From year_table Where ano < ?";

                OleDbCommand cmd_from = new OleDbCommand(qq, Conny_from);
                cmd_from.Parameters.AddWithValue("@ano", whichendhakgi);
                OleDbDataReader dr_from = cmd_from.ExecuteReader();
                while (dr_from.Read())
                {
                    // Each source row's asubj is written to the target row with the same ano; ano
                    // keeps its original type as a parameter.
                    OleDbCommand cmd_to = new OleDbCommand("update year_table set "
                        + "asubj = ? where ano = ?", Conny_to);
                    cmd_to.Parameters.AddWithValue("@asubj", dr_from[0].ToString());
                    cmd_to.Parameters.AddWithValue("@ano", dr_from[1]);
                    cmd_to.ExecuteNonQuery();
                }
                dr_from.Close();
                down_hakhangsa = true;
            }
        }
        /// <summary>
        /// Needs internet; stores a time marker in tempset.ini, backs up the local data through a
        /// second Form2 instance, then opens the edjindo cloud form in mode 2.
        /// </summary>
        private void button_yd2_Click(object sender, EventArgs e)
        {
            if (Class1.IsConnectedToInternet() == false)
            {
                show_popup_message("컴퓨터가 인터넷에 연결이 안되었습니다.먼저 인터넷연결을 확인해 주세요", Form1.image_selection.WARNING);
                return;
            }
            IniControl.setIni(".\\tempset.ini", "set", "timem", "진도표 내려받기 전");
            Form2 fm22 = new Form2(1);
            fm22.backup_db2();
            fm22.Dispose();
            edjindo b = new edjindo(1, Location, Size);
            b.cloudform_open_call(2);
            b.Dispose();
        }
        /// <summary>
        /// Only sets the gydbchanged flags and the time marker in the ini files; no download runs
        /// here.
        /// </summary>
        private void button_yd3_Click(object sender, EventArgs e)
        {
            if (Class1.IsConnectedToInternet() == false)
            {
                show_popup_message("컴퓨터가 인터넷에 연결이 안되었습니다.먼저 인터넷연결을 확인해 주세요", Form1.image_selection.WARNING);
                return;
            }
            IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
            IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
            IniControl.setIni(".\\tempset.ini", "set", "timem", "주제통합 내려받은 후");
        }
        private void button_yu1_Click(object sender, EventArgs e)
        {
            // dan2_make runs before the upload so year_table-derived data is rebuilt first when
            // ee_dan2_make is set.
            dan2_make();
            if (upload_selectdb_year(true, true))
            {
                refreshall();
            }
        }
        /// <summary>
        /// Uploads the packages checked in cb_yc to the server and records the result. Returns
        /// false when nothing is checked, login or confirmation fails, the password check fails, a
        /// local file fails validation, or the upload fails.
        /// </summary>
        private bool upload_selectdb_year(bool webbackup, bool showmessage)
        {
            bool realkkk = false;
            foreach (CheckBox cx in cb_yc)
            {
                if (cx.Checked == true)
                {
                    realkkk = true;
                    break;
                }
            }
            if (realkkk == false)
            {
                show_popup_message("먼저 올릴 자료를 선택해 주세요.", Form1.image_selection.CAUTION);
                return false;
            }
            Class1 cl1 = new Class1();
            if (cl1.loginuserok() == false)
                return false;
            string dispmessage = "선택한 자료를 학년공유 클라우드에 올리겠습니까?";
            // A picture in pictureBox_y1 switches the prompt to the overwrite warning.
            if (pictureBox_y1.Image != null)
                dispmessage = "지금 클라우드에 새롭게 올라온 학년교육과정이 있는데 계속하면 덮어쓰기가 됩니다. 올리겠습니까?";
            bool good = false;
            Form1 fm11 = new Form1(2, true,
                dispmessage, "예", "아니오", "취소",
                Form1.poptext_aligion.center);
            fm11.kju_margin_x = 20;
            fm11.kju_image_view = true;
            fm11.kju_image_size = new Size(40, 40);
            fm11.kju_image = Form1.image_selection.QUESTION;
            fm11.kju_Parent_location = Location;
            fm11.kju_Parent_size = Size;
            fm11.kju_X_move = -10;
            var drx = fm11.ShowDialog();
            if (drx == DialogResult.Yes)
            {
            }
            else if (drx == DialogResult.No)
            {
                return false;
            }
            else if (drx == DialogResult.Cancel)
            {
                return false;
            }
            fm11.Dispose();
            Cursor = Cursors.WaitCursor;
            web_hamsu.Form1 fm1 = new web_hamsu.Form1(1);
            string createdbname = "smmd" + ayear;
            // The password check runs only for the smmd package when sett.ini has upyear "1".
            if (checkBox_yc1.Checked == true && IniControl.getIni(".\\sett.ini", "set", "upyear") == "1")
            {
                string down_psw = down_sisuhakwp(fm1);
                // down_sisuhakwp returning "ヲ" is treated as a failed connection; any other value
                // except "ロ" or "" must be confirmed in the password dialog with Yes.
                if (down_psw == "ヲ")
                {
                    show_popup_message("클라우드에 접속하는데 실패했습니다. 인터넷 연결을 확인 후 다시 시도해보세요.",
                        Form1.image_selection.WARNING);
                    Cursor = Cursors.Default;
                    return false;
                }
                if (down_psw != "ロ" && down_psw != "")
                {
                    if (new pw_sisuhak.Form1(down_psw).ShowDialog() != DialogResult.Yes)
                    {
                        Cursor = Cursors.Default;
                        return false;
                    }
                }
            }
            if (g_server == "")
                g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            // With webbackup, the server copy of smmd{ayear} is backed up on the server under the
            // prefix "ysmmd"+ayear+"_" before the new upload.
            if (webbackup == true && createdbname != "")
                fm1.bakcup_cloudfile2(g_server + createdbname,
                    g_server, "ysmmd" + ayear + '_', "");
            kju_zip kjuzip = new kju_zip();
            try
            {
                // Resets the webup staging folder; any IO error is ignored.
                if (Directory.Exists("webup"))
                    Directory.Delete("webup", true);
                Directory.CreateDirectory("webup");
            }
            catch
            { }
            bool smmd_ok = false;
            List<string> files_forzip = new List<string>();
            List<string> files_Backup = new List<string>();
            if (checkBox_yc1.Checked)
            {
                files_forzip.Add("sm_md.mdb");
                files_forzip.Add("gsisup.mdb");
                files_forzip.Add("year_table.mdb");
                files_forzip.Add("sj1.mdb");
                files_forzip.Add("sj2.mdb");
                // Each of the five databases must pass is_ok_mdb and is_worm_birus, and sm_md.mdb
                // must then pass is_ok_basesmmd, before anything is zipped.
                foreach (string fx in files_forzip)
                {
                    if (is_ok_mdb(fx) == false)
                    {
                        show_popup_message("선생님의 자료가 손상되었습니다."
                        + "\r\n자료관리-도움말에서 오류점검서비스를 신청해주시면 점검해드리겠습니다. 감사합니다.", Form1.image_selection.CAUTION);
                        Cursor = Cursors.Default;
                        return false;
                    }
                    if (is_worm_birus(fx) == true)
                    {
                        show_popup_message("선생님의 자료가 랜섬 바이러스에 감염되었습니다. 바이러스 검사를 하시기 바랍니다.", Form1.image_selection.CAUTION);
                        Cursor = Cursors.Default;
                        return false;
                    }
                }
                if (is_ok_basesmmd("sm_md.mdb") == false)
                {
                    show_popup_message("학사일정이 올바르게 설정되지 않았습니다.\r\n자료관리-도움말에서 오류점검서비스를 신청해주시면 점검해드리겠습니다. 감사합니다.", Form1.image_selection.CAUTION);
                    Cursor = Cursors.Default;
                    return false;
                }
                kjuzip.zip_files(files_forzip, "webup\\" + createdbname);
                // files_Backup collects the package names that are passed to the upload call
                // below.
                files_Backup.Add(createdbname);
                smmd_ok = true;
            }
            if (checkBox_yc2.Checked)
            {
                kjuzip.zip_files("year_table.mdb", "webup\\timetable" + ayear);
                files_Backup.Add("timetable" + ayear);
            }
            if (checkBox_yc3.Checked)
            {
                // files_forzip is shared, so it is cleared before each later package is filled.
                files_forzip.Clear();
                files_forzip.Add("suh_s.mdb");
                files_forzip.Add("suh.ini");
                kjuzip.zip_files(files_forzip, "webup\\suhs" + ayear);
                files_Backup.Add("suhs" + ayear);
            }
            if (checkBox_yc4.Checked)
            {
                files_forzip.Clear();
                // Package printh zips every file found in hdb.
                string[] printhdbs = Directory.GetFiles("hdb");
                foreach (string uu in printhdbs)
                    files_forzip.Add(uu);
                kjuzip.zip_files(files_forzip, "webup\\printh" + ayear);
                files_Backup.Add("printh" + ayear);
            }
            if (fm1.up_file_from_webup(g_server, files_Backup,
                 "자료를 올리고 있습니다.", "자료를 성공적으로 올렸습니다."))
            {
                string oldinfo = "";
                string oldtimes = "";
                try
                {
                    // The info file text is split on '^' into previous info and a server time;
                    // anything but exactly two parts skips this whole block.
                    string[] infox = fm1.get_web_textfile_nowtimenum(g_server + "info").Split('^');
                    if (infox.Length == 2)
                    {
                        // A time other than "#0" or "ロ" is stored in usd.ini for each uploaded
                        // package, and as "smmdup"+ayear when smmd was uploaded.
                        if (infox[1] != "#0" &&
                            infox[1] != "ロ")
                        {
                            oldtimes = infox[1];
                            foreach (string gg in files_Backup)
                            {
                                IniControl.setIni(".\\usd.ini", "webupdown", gg,
                                    oldtimes);
                            }
                            if (files_Backup.Contains("smmd" + ayear) == true)
                                IniControl.setIni(".\\usd.ini", "webupdown", "smmdup" + ayear,
                                    oldtimes);
                        }
                        if (infox[0] != "#0")
                        {
                            oldinfo = infox[0];
                        }


                        // The rebuilt info is written back only when set_upinfo_year returns
                        // non-empty text.
                        string NsetScch = set_upinfo_year(oldinfo, oldtimes);
                        if (NsetScch != "")
                            fm1.edit_web_textfile(g_server + "info", NsetScch);
                    }
                }
                catch
                {
                }
                // upload_myyear_to_gg runs only when the smmd package was zipped and uploaded; its
                // errors are ignored.
                if (smmd_ok == true)
                {
                    try
                    {
                        upload_myyear_to_gg();
                    }
                    catch
                    {
                    }
                }
                if (showmessage)
                    show_popup_message("선택한 자료를 학년공유 클라우드에 성공적으로 올렸습니다.",
                        Form1.image_selection.TRUE);
                good = true;
                // After a successful upload the user directory is resolved if unset, copied, and a
                // cloud backup of the local databases runs.
                if (userdirr == "")
                    set_userdir();
                arrange_ending.Form1 fm1x = new arrange_ending.Form1(1, userdirr);
                fm1x.copy_userdir();
                db_out_in.Form1 fm11x = new db_out_in.Form1(1);
                fm11x.auto_backupdb_cloud(false);
                fm11x.Dispose();
            }
            else
            {
                if (showmessage)
                    show_popup_message("자료를 올리는 데 실패했습니다.   ",
                        Form1.image_selection.WARNING);
                good = false;
            }
            Cursor = Cursors.Default;
            return good;
        }
        /// <summary>
        /// Merges the checked packages into a server info string and returns it rebuilt. A "ロ"
        /// input returns "", which the caller treats as nothing to write.
        /// </summary>
        private string set_upinfo_year(string info, string timee)
        {
            if (info == "ロ")
            {
                return "";
            }
            // Each checked package's value is username+"コ"+timee.
            string us_ti = username + "コ" + timee;
            System.Collections.Generic.Dictionary<string, string> infocombo = new
                System.Collections.Generic.Dictionary<string, string>();
            if (info != "")
            {
                // Each "レ" piece must hold a "ヲ"; a piece without one throws IndexOutOfRange, and
                // a repeated key makes Dictionary.Add throw.
                foreach (string sp in info.Split('レ'))
                {
                    string[] sp2 = sp.Split('ヲ');
                    infocombo.Add(sp2[0], sp2[1]);
                }
            }
            string key = "";
            // A checked box replaces the value of an existing key or adds the key; e.g. info
            // "smmd5ヲaコ1" with only yc2 checked, ayear "5", username "b" and timee "2" yields both
            // "smmd5ヲaコ1" and "timetable5ヲbコ2" joined by "レ".
            if (checkBox_yc1.Checked == true)
            {
                key = "smmd" + ayear;
                if (infocombo.ContainsKey(key) == true)
                    infocombo[key] = us_ti;
                else
                    infocombo.Add(key, us_ti);
            }
            if (checkBox_yc2.Checked == true)
            {
                key = "timetable" + ayear;
                if (infocombo.ContainsKey(key) == true)
                    infocombo[key] = us_ti;
                else
                    infocombo.Add(key, us_ti);
            }
            if (checkBox_yc3.Checked == true)
            {
                key = "suhs" + ayear;
                if (infocombo.ContainsKey(key) == true)
                    infocombo[key] = us_ti;
                else
                    infocombo.Add(key, us_ti);
            }
            if (checkBox_yc4.Checked == true)
            {
                key = "printh" + ayear;
                if (infocombo.ContainsKey(key) == true)
                    infocombo[key] = us_ti;
                else
                    infocombo.Add(key, us_ti);
            }
            string rtr = "";
            foreach (System.Collections.Generic.KeyValuePair<string, string> hgf in infocombo)
            {
                rtr = rtr + hgf.Key + "ヲ" + hgf.Value + "レ";
            }
            // TrimEnd drops the separator left after the last entry; with no entries the result is
            // "".
            return rtr.TrimEnd('レ');
        }
        /// <summary>
        /// Same parsing and rebuilding as set_upinfo_year, but the keys come from the school-level
        /// boxes (checkBox_hccyangsic, checkBox_hcc1, checkBox_hcc2) and carry no year suffix.
        /// </summary>
        private string set_upinfo_hakgyo(string info, string timee)
        {
            if (info == "ロ")
            {
                return "";
            }
            string us_ti = username + "コ" + timee;
            Dictionary<string, string> infocombo = new Dictionary<string, string>();
            if (info != "")
            {
                foreach (string sp in info.Split('レ'))
                {
                    string[] sp2 = sp.Split('ヲ');
                    infocombo.Add(sp2[0], sp2[1]);
                }
            }
            string key = "";
            if (checkBox_hccyangsic.Checked == true)
            {
                key = "printh";
                if (infocombo.ContainsKey(key) == true)
                    infocombo[key] = us_ti;
                else
                    infocombo.Add(key, us_ti);
            }
            if (checkBox_hcc1.Checked == true)
            {
                key = "1학기-0-창체";
                if (infocombo.ContainsKey(key) == true)
                    infocombo[key] = us_ti;
                else
                    infocombo.Add(key, us_ti);
            }
            if (checkBox_hcc2.Checked == true)
            {
                key = "2학기-0-창체";
                if (infocombo.ContainsKey(key) == true)
                    infocombo[key] = us_ti;
                else
                    infocombo.Add(key, us_ti);
            }
            string rtr = "";
            foreach (System.Collections.Generic.KeyValuePair<string, string> hgf in infocombo)
            {
                rtr = rtr + hgf.Key + "ヲ" + hgf.Value + "レ";
            }
            return rtr.TrimEnd('レ');
        }
        /// <summary>
        /// Parses info in the same "レ"/"ヲ" format, removes keyy if present and rebuilds the text;
        /// "ロ" returns "", and an absent key gives the same entries back.
        /// </summary>
        private string dell_upinfo(string info, string keyy)
        {
            if (info == "ロ")
            {
                return "";
            }
            Dictionary<string, string> infocombo = new Dictionary<string, string>();
            if (info != "")
            {
                foreach (string sp in info.Split('レ'))
                {
                    string[] sp2 = sp.Split('ヲ');
                    infocombo.Add(sp2[0], sp2[1]);
                }
            }
            if (infocombo.ContainsKey(keyy) == true)
                infocombo.Remove(keyy);
            string rtr = "";
            foreach (KeyValuePair<string, string> hgf in infocombo)
            {
                rtr = rtr + hgf.Key + "ヲ" + hgf.Value + "レ";
            }
            return rtr.TrimEnd('レ');
        }
        private void dan2_make()
        {
            // Does nothing unless ee_dan2_make is set.
            if (ee_dan2_make == false)
                return;
            pop_danchuk pd = new pop_danchuk(1);
            pd.set_dan2_from_yeartable();
            pd.Dispose();
        }
        private void button_yu2_Click(object sender, EventArgs e)
        {
            Class1 cl1 = new Class1();
            // Opens the edjindo cloud form in mode 1 only after loginuserok succeeds.
            if (cl1.loginuserok() == false)
                return;
            edjindo b = new edjindo(1, Location, Size);
            b.cloudform_open_call(1);
            b.Dispose();
        }
        private void button_yu3_Click(object sender, EventArgs e)
        {
            Class1 cl1 = new Class1();
            // Runs only the login check; its result is not used here.
            cl1.loginuserok();
        }
        private void button_yd3_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_webdowny.Image = img("imag\\cloud_down2");
        }
        private void button_yd3_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_webdowny.Image = img("imag\\cloud_down2b");
        }
        private void button_yu1_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_webupy.Image = img("imag\\cloud_up2");
        }
        private void button_yu1_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_webupy.Image = img("imag\\cloud_up2b");
        }
        private void button10_Click(object sender, EventArgs e)
        {
            set_checkbox_yw(true);
        }
        private void button13_Click(object sender, EventArgs e)
        {
            set_checkbox_yw(false);
        }
        /// <summary>
        /// Sets every box in cb_yw to aa, skipping boxes drawn in DimGray so their check state
        /// stays as is. cb_yw is built on first use.
        /// </summary>
        private void set_checkbox_yw(bool aa)
        {
            if (cb_yw == null)
            {
                cb_yw = new CheckBox[]{ checkBox_y1, checkBox_y2, checkBox_y3,
                    checkBox_y4, checkBox_y4a, checkBox_y7 };
            }
            foreach (CheckBox cx in cb_yw)
            {
                if (cx.ForeColor != Color.DimGray)
                    cx.Checked = aa;
            }
        }
        private void button15_Click(object sender, EventArgs e)
        {
            set_checkbox_yc(true);
        }
        private void button14_Click(object sender, EventArgs e)
        {
            set_checkbox_yc(false);
        }
        /// <summary>
        /// Sets every box in cb_yc to aa, including any drawn in DimGray.
        /// </summary>
        private void set_checkbox_yc(bool aa)
        {
            foreach (CheckBox cx in cb_yc)
            {
                cx.Checked = aa;
            }
        }
        /// <summary>
        /// Downloads the selected list row's server file, named in its second column, into webdown
        /// and, if the download holds sm_md.mdb, replaces the local sm_md.mdb and gsisup.mdb.
        /// </summary>
        private void 내컴퓨터로다운받기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_y.SelectedItems.Count == 0)
            {
                show_popup_message("내 컴퓨터로 내려받을 항목을 선택해 주세요.", Form1.image_selection.CAUTION);
                return;
            }
            if (Class1.IsConnectedToInternet() == false)
            {
                show_popup_message("컴퓨터가 인터넷에 연결이 안되었습니다.먼저 인터넷연결을 확인해 주세요", Form1.image_selection.WARNING);
                return;
            }
            Form1 fm11 = new Form1(2, true, "선택한 자료를 내컴퓨터로 내려받기를 할까요?",
                "예", "아니오", "취소", Form1.poptext_aligion.center);
            fm11.kju_margin_x = 20;
            fm11.kju_image_view = true;
            fm11.kju_image_size = new Size(40, 40);
            fm11.kju_image = Form1.image_selection.QUESTION;
            fm11.kju_Parent_location = Location;
            fm11.kju_Parent_size = Size;
            fm11.kju_X_move = -10;
            var drx = fm11.ShowDialog();
            if (drx == DialogResult.Yes)
            {
            }
            else if (drx == DialogResult.No)
            {
                return;
            }
            else if (drx == DialogResult.Cancel)
            {
                return;
            }
            fm11.Dispose();
            Cursor = Cursors.WaitCursor;
            // Only the first selected row is used.
            string webpaff = listView_y.SelectedItems[0].SubItems[1].Text;
            string dbname = "sm_md.mdb";
            web_hamsu.Form1 fm1 = new web_hamsu.Form1(1);
            if (fm1.down_one_file_fromweb(g_server, ".\\webdown\\",
                webpaff, webpaff, true, "0"))
            {
                // If the download succeeds but contains no sm_md.mdb, nothing is copied and no
                // message is shown.
                if (File.Exists(".\\webdown\\" + dbname))
                {
                    File.Copy("webdown\\sm_md.mdb", dbname, true);
                    File.Copy("webdown\\gsisup.mdb", "gsisup.mdb", true);
                    // The part after the first '_' of the file name is stored as the smmd stamp,
                    // e.g. "x_y" stores "y"; a name without '_' stores nothing.
                    string[] spk = webpaff.Split('_');
                    if (spk.Length >= 2)
                        IniControl.setIni(".\\usd.ini", "webupdown", "smmd" + ayear, spk[1]);
                    show_popup_message("자료를 다운받는데 성공했습니다.", Form1.image_selection.TRUE);
                    refreshall();
                    down_hakhangsa = true;
                    IniControl.setIni(".\\setschool.ini", "school", "gydbchanged", "1");
                    IniControl.setIni(".\\setschool.ini", "school", "gydbchanged2", "1");
                }
            }
            else
            {
                // On failure, file_exist tells a failed transfer apart from a missing server file.
                if (fm1.file_exist(g_server + webpaff) == true)
                    show_popup_message("자료를 다운받는 데 실패했습니다.", Form1.image_selection.WARNING);
                else
                    show_popup_message("해당 자료가 존재하지 않습니다.", Form1.image_selection.WARNING);
            }
            Cursor = Cursors.Default;
        }
        private void 삭제ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_y.SelectedItems.Count == 0)
            {
                show_popup_message("삭제할 항목을 선택해 주세요.", Form1.image_selection.CAUTION);
                return;
            }
            // Deletes the first selected row's server file; the list is refreshed only when
            // dell_webfile returns true.
            if (dell_webfile(listView_y.SelectedItems[0].SubItems[1].Text))
                refreshall();
        }
        private void listView_y_MouseUp(object sender, MouseEventArgs e)
        {
            // The context menu opens at the mouse point, and only while a row is selected.
            if (listView_y.SelectedItems.Count == 0)
                return;
            Point iXPO = new Point(e.X, e.Y);
            contextMenuStrip2.Show(listView_y, iXPO);
        }
    }
}
