/*
 * Checks a shared school cloud for newer event-schedule uploads and handles uploading and
 * downloading that schedule for this form. A background thread reads the server's info text and
 * passes it to the UI thread, where get_uptime_info compares its timestamps with those stored in
 * usd.ini to choose the cloud icon and tooltip. The info text is a time, '^', then entries split
 * by 'ヲ', each of the form grade レ uploader レ time, where grade 7 stands for all grades. Uploads
 * confirm through load_web_smmdtext_time, pass the check in down_sisuhakwp, then write an info
 * entry and the local time. Downloads fetch the database file, apply it and store the server time,
 * so the next check compares equal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using System.Media;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;

namespace sm_main
{
    public partial class Form_haksa : Form
    {
        /// <summary>
        /// Rebuilds text from character codes held in the input. a[2] gives the value subtracted
        /// from each output code, a[3] minus 9030 gives the character count, and a[4], a[5] and so
        /// on give index steps. For example, if a[3] is 9032 the loop runs twice. With a[4] at 9031
        /// the first index is 61, and with a[5] at 9033 the second is 64. Each output character is
        /// the code at that index minus the a[2] value.
        /// </summary>
        private string get_amfromstring(string armho)
        {
            string a = armho;
            int sperator = Convert.ToInt32(a[2]);
            int countof = Convert.ToInt32(a[3]) - 9030;
            string myreturn = "";
            int sum = Convert.ToInt32(a[4]) - 9030 + 60;
            int j = 4;
            for (int i = 0; i < countof; i++)
            {
                // The first pass uses the starting index from a[4] unchanged; later passes add the
                // step stored at the current j.
                if (j != 4)
                {
                    sum = sum + Convert.ToInt32(a[j]) - 9030;
                }
                int mystr = Convert.ToInt32(a[sum]) - sperator;
                myreturn = myreturn + Convert.ToChar(mystr);
                j = j + 1;
            }
            return myreturn;
        }
        /// <summary>
        /// A background thread does not keep the process alive after the form closes, so a slow
        /// network read cannot block exit.
        /// </summary>
        private void start_web_load_thread()
        {
            webthread = new Thread(loadweb_setlabel);
            webthread.IsBackground = true;
            webthread.Start();
        }
        /// <summary>
        /// Runs off the UI thread. It reads the server's timestamp and info text without showing a
        /// form, then uses Invoke so that do_working_threadwork touches controls on the UI thread.
        /// </summary>
        private void loadweb_setlabel()
        {
            dravalio.web_hamsu.Form1 wk = new dravalio.web_hamsu.Form1(1);
            string smmd_timstr = wk.read_filetime_nae_noform(g_server + upfilename, g_server + db_info);
            wk.Dispose();
            event_webthred myDele = new event_webthred(do_working_threadwork);
            Invoke(myDele, new object[] { smmd_timstr });
        }
        void do_working_threadwork(string aaa)
        {
            // Here "ロ" marks a failed read, "#0" a missing file, and text without 'レ' has no
            // entries; any of these hides the status label.
            if (aaa == "ロ" || aaa.Contains("#0") || !aaa.Contains("レ"))
            {
                set_toolstatuslabel_unvisual();
                return;
            }
            string upinfo = get_uptime_info(aaa, ayear);
            // "1" means the user's own grade or the whole schedule changed, so the icon changes
            // and a sound plays. "2" means only other grades changed and gets a quieter icon. "0"
            // and "3" fall through and the label is hidden.
            if (upinfo == "1")
            {
                set_toolstatuslabel_visual();
                pictureBox_cloud.Image = img(".\\imag\\newa");
                toolTip_cloud.Show("새로 올라온 행사일정이 있습니다. 여기를 클릭해서 다운받으세요.", this, 430, -30, 4000);
                SoundPlayer player = new SoundPlayer() { SoundLocation = ".\\soun\\ballon" };
                player.Play();
                return;
            }
            if (upinfo == "2")
            {
                set_toolstatuslabel_visual();
                pictureBox_cloud.Image = img(".\\imag\\newb");
                toolTip_cloud.Show("새로 올라온 행사일정이 있습니다. 여기를 클릭해서 다운받으세요.", this, 430, -30, 4000);
                return;
            }
            set_toolstatuslabel_unvisual();
            set_toolstatuslabel_after_updown("");
        }
        /// <summary>
        /// Sets which cloud menu items are visible and loads their icons. The result depends on the
        /// user role in usd.ini, the shared-grade setting in setschool.ini, and isadmin.
        /// </summary>
        private void set_statusbuttonimage()
        {
            올리기학년공유학사행사일정ToolStripMenuItem.Visible = false;
            if (IniControl.getIni(".\\usd.ini", "login", "user") == "교육과정담당자")
            {
                올리기학년공유학사행사일정ToolStripMenuItem.Visible = false;
                올리기해당학년행사ToolStripMenuItem.Visible = false;
                내려받기학년공유학사행사일정ToolStripMenuItem.Visible = false;
                올리기다른학년행사ToolStripMenuItem.Visible = false;
            }
            else
            {
                // When the dongyear setting is "1", the own-grade upload item is labelled with
                // ayear, and set_gakyear_contextmenu hides the submenu entry for that grade.
                if (IniControl.getIni(".\\setschool.ini", "school", "dongyear") == "1")
                {
                    올리기해당학년행사ToolStripMenuItem.Image = img(".\\imag\\arr_upy");
                    내려받기학년공유학사행사일정ToolStripMenuItem.Visible = false;
                    올리기해당학년행사ToolStripMenuItem.Text = "올리기 - ( " + ayear +
                                          "학년 행사 )";
                    올리기다른학년행사ToolStripMenuItem.Image = img(".\\imag\\arr_up_gak");
                    set_gakyear_contextmenu();
                }
                else
                {
                    올리기학년공유학사행사일정ToolStripMenuItem.Visible = false;
                    올리기해당학년행사ToolStripMenuItem.Visible = false;
                    내려받기학년공유학사행사일정ToolStripMenuItem.Visible = false;
                    올리기다른학년행사ToolStripMenuItem.Visible = false;
                }
            }
            button_cloud.Image = img(".\\imag\\mi_webdown");
            내려받기특별보충계획ToolStripMenuItem.Image = img(".\\imag\\web_down_arrow2");
            자료올리기학교공유방ToolStripMenuItem.Image = img(".\\imag\\web_up_arrow2");
            // Hides these upload items whatever branch ran above, so after this method only
            // isadmin can make the shared upload item visible again.
            자료올리기학교공유방ToolStripMenuItem.Visible = 올리기다른학년행사ToolStripMenuItem.Visible = 올리기학년공유학사행사일정ToolStripMenuItem.Visible = 올리기해당학년행사ToolStripMenuItem.Visible = toolStripSeparator1.Visible = false;
            if (isadmin)
            {
                자료올리기학교공유방ToolStripMenuItem.Visible = true;
            }
        }
        /// <summary>
        /// For grades "1" to "6", hides the matching per-grade upload entry, so a teacher is not
        /// offered their own grade twice. For "0", the other-grade item is relabelled as upload by
        /// grade and the own-grade item is hidden. Any other value changes nothing.
        /// </summary>
        private void set_gakyear_contextmenu()
        {
            if (ayear == "0")
            {
                올리기다른학년행사ToolStripMenuItem.Text = "올리기 - ( 학년별 행사 )";
                올리기해당학년행사ToolStripMenuItem.Visible = false;
                return;
            }
            if (ayear == "1")
            {
                학년행사올리기ToolStripMenuItem.Visible = false;
                return;
            }
            if (ayear == "2")
            {
                학년행사올리기ToolStripMenuItem1.Visible = false;
                return;
            }
            if (ayear == "3")
            {
                학년행사올리기ToolStripMenuItem2.Visible = false;
                return;
            }
            if (ayear == "4")
            {
                학년행사올리기ToolStripMenuItem3.Visible = false;
                return;
            }
            if (ayear == "5")
            {
                학년행사올리기ToolStripMenuItem4.Visible = false;
                return;
            }
            if (ayear == "6")
            {
                학년행사올리기ToolStripMenuItem5.Visible = false;
                return;
            }
        }
        private void button_cloud_MouseUp(object sender, MouseEventArgs e)
        {
            Button thisbtn = (Button)sender;
            // Opens the menu at the click point, shifted 7 pixels right.
            Point point = new Point(e.X + 7, e.Y);
            contextMenuStrip7.Show(thisbtn, point);
            // The server path is read lazily from inis.ini the first time the button is used.
            if (g_server == "")
            {
                g_server = IniControl.getIni(".\\inis.ini", "server", "gong_gsisup");
            }
        }
        /// <summary>
        /// Joins the time and entry text with '^' into the format that the two-argument overload
        /// splits.
        /// </summary>
        public string get_uptime_info(string smmd_time, string smmd_nae, string ayear_user)
        {
            return get_uptime_info(smmd_time + '^' + smmd_nae, ayear_user);
        }
        /// <summary>
        /// Returns "1" if a download is needed for this user, "2" if only other grades changed, "3"
        /// if the single all-grade entry matches the local time, and "0" if nothing changed. The
        /// local time must be 14 characters, or "1" is returned.
        /// </summary>
        public string get_uptime_info(string smmdtxt, string ayear_user)
        {
            string[] smmda = smmdtxt.Split('^');
            string myini_time = IniControl.getIni(".\\usd.ini", "webupdown", "sm_md");
            if (myini_time == "" || myini_time.Length != 14)
            {
                return "1";
            }
            // If the server's overall time equals the stored sm_md value, no entry is examined.
            if (smmda[0] == myini_time)
            {
                return "0";
            }
            string[] filestr = smmda[1].Split('ヲ');
            // A lone grade-7 entry covers the whole schedule, so its time alone decides between
            // "3" and "1".
            if (filestr.Length == 1 && filestr[0].Contains("7レ")) //학년구분 마지막 시간
            {
                if (filestr[0].Split('レ')[2] == myini_time) { return "3"; }
                return "1";
            }
            // If the first entry's time differs from sm_md, the whole schedule is treated as new.
            // Only when it matches are the per-grade times checked.
            if (filestr[0].Split('レ')[2] != myini_time)
            {
                return "1";
            }
            string retstr = "0";
            foreach (string s in filestr)
            {
                string[] ssubstr = s.Split('レ');
                if (ssubstr[0] != "7")
                {
                    // Each grade has its own sm_md_<grade> key. A mismatch for the user's grade,
                    // or any mismatch when the field ayear is "0", returns "1" at once; other
                    // mismatches only raise the result to "2".
                    string temptim = IniControl.getIni(".\\usd.ini", "webupdown", "sm_md_" + ssubstr[0]);
                    if (temptim != ssubstr[2])
                    {
                        if (ssubstr[0] == ayear_user || ayear == "0")
                        {
                            return "1";
                        }
                        retstr = "2";
                    }
                }
            }
            return retstr;
        }
        /// <summary>
        /// Returns true when standard sorts after target. For equal-length digit stamps this means
        /// standard is later; for example, standard "0002" and target "0001" give true. Equal
        /// strings give false.
        /// </summary>
        public bool first_is_big(string standard, string target)
        {
            if (standard == target) { return false; }
            List<string> alist = new List<string>(2) { standard, target };
            alist.Sort();
            if (alist[0] == target)
            {
                return true;
            }
            return false;
        }
        private void 학교공부방에자료올리기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class1 loclass = new Class1();
            if (!loclass.loginuserok())
            {
                return;
            }
            question_upload_sisup();
        }
        /// <summary>
        /// Reads the cloud state, builds a confirmation prompt, and uploads on Yes. The prompt
        /// lists uploads from other teachers that differ from local times, so the user knows what
        /// will be overwritten.
        /// </summary>
        public void question_upload_sisup()
        {
            
            string web_smmd_timestr = load_web_smmdtext_time();
            if (web_smmd_timestr == "ロ")
            {
                show_popup_message("클라우드에서 정보를 읽어오는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", dravalio.schoolmaster.kjuclass.Form1.image_selection.문제);
                return;
            }
            string[] smmd = web_smmd_timestr.Split('^');
            string proc_str = "";
            // A "0" result, meaning no file, no entries or a bad local time, and a "1" result,
            // meaning nothing newer from others, both get the plain upload prompt.
            if (smmd[0] == "1" || web_smmd_timestr == "0")
            {
                proc_str = "학사일정-전학년 행사를 학교공유 클라우드에 올리시겠습니까?";
            }
            else
            {
                // A "2" result must have three '^' parts: the code, the raw entries and the
                // 'コ'-joined list of differing uploads.
                if (smmd.Length != 3)
                {
                    show_popup_message("클라우드에서 정보를 읽어오는 데 실패했습니다. 인터넷 연결을 확인하신 후에 다시 시도해 보세요.", dravalio.schoolmaster.kjuclass.Form1.image_selection.문제);
                    return;
                }
                if (smmd[2].Contains("ノ"))
                {
                    // Each listed item is grade ノ uploader ノ time. Grade 7 is described as the
                    // whole schedule, other grades by number.
                    foreach (string s in smmd[2].Split('コ'))
                    {
                        string[] s2 = s.Split('ノ');
                        if (s2[0] == "7")
                        {
                            proc_str = proc_str + "▶ " + s2[1] + " 선생님이 올린 학사-행사 자료 (" + conv_time_from_num(s2[2], false) + ")\r\n";
                        }
                        else
                        {
                            proc_str = proc_str + "▶ " + s2[1] + " 선생님이 올린 " + s2[0] + "학년 행사자료 (" + conv_time_from_num(s2[2], false) + ")\r\n";
                        }
                    }
                }
                else { proc_str = "학사일정-전학년 행사를 학교공유 클라우드에 올리시겠습니까?"; }

                if (proc_str == "")
                {
                    proc_str = "학사일정-전학년 행사를 학교공유 클라우드에 올리시겠습니까?";
                }
                else { proc_str = "클라우드에 새로 올라온 다른 선생님들이 올린 자료가 존재합니다.\r\n먼저 클라우드에 올라온 학사-행사 자료를 다운받은 후에 편집해서 올리기를 권장합니다.\r\n\r\n" + proc_str + "\r\n계속하시면 위의 선생님들이 변경한 자료가 덮어쓰기 됩니다. 선생님의 자료를 업로드하시겠습니까?"; }
            }
            dravalio.schoolmaster.kjuclass.Form1 f = new dravalio.schoolmaster.kjuclass.Form1(2, true, proc_str, "예", "아니오", "취소", dravalio.schoolmaster.kjuclass.Form1.poptext_aligion.left);
            f.quavavex_margin_x = 20;
            f.quavavex_image_view = true;
            f.quavavex_image_size = new Size(40, 40);
            f.quavavex_image = dravalio.schoolmaster.kjuclass.Form1.image_selection.보안;
            f.quavavex_Parent_location = this.Location;
            f.quavavex_Parent_size = this.Size;
            f.quavavex_X_move = -10;
            DialogResult dr = f.ShowDialog();
            if (dr == DialogResult.Yes)
            {
                // The raw entry text from the server is passed on so upload_sisup can back it up
                // under the latest uploader's tag. When there is none, "0" is used.
                if (smmd.Length > 1)
                {
                    upload_sisup(smmd[1]);
                }
                else
                {
                    upload_sisup("0");
                }
            }
            else
            {
            }
            f.Dispose();
        }
        /// <summary>
        /// Variant that compares every entry with the time under the uptimeini key. It reports only
        /// entries whose time sorts later than that local time.
        /// </summary>
        public string load_web_smmdtext_time_old()
        {
            dravalio.web_hamsu.Form1 wk = new dravalio.web_hamsu.Form1(1);
            string web_smmd_timestr = wk.read_filetime_nae(g_server + upfilename, g_server + db_info);
            wk.Dispose();
            if (web_smmd_timestr.Contains("#0")) { return "0"; } //파일이 존재하지 않음
            if (web_smmd_timestr == "ロ" || !web_smmd_timestr.Contains("レ")) { return "0"; } //인터넷 연결 안됨 대신 0 리턴
            string[] smmd = web_smmd_timestr.Split('^');
            string myini_time = IniControl.getIni(".\\usd.ini", "webupdown", uptimeini);
            if (myini_time.Length != 14) { return "0"; } //로컬 ini 시간 불러오기 오류

            if (smmd[0] == myini_time) { return "1" + "^" + smmd[1]; } //시간이 같으면
            string[] ssubstr = smmd[1].Split('ヲ');
            
            if (ssubstr.Length == 1 && ssubstr[0].Contains("7レ") && ssubstr[0].Split('レ')[2] == myini_time) { return "1" + "^" + smmd[1]; } //전체가 같으면 다운필요없음.

            // An entry containing the logged-in name anywhere is skipped. If the name is empty,
            // Contains("") matches every entry, and the result is "1".
            string myname = IniControl.getIni(".\\usd.ini", "login", "aname");
            string ret_str = "";
            foreach (string s in ssubstr)
            {
                if (!s.Contains(myname))
                {
                    string[] s4 = s.Split('レ');
                    string ss = s4[2];
                    if (ss != myini_time)
                    {
                        if (first_is_big(s4[2], myini_time)) { ret_str = ret_str + s4[0] + "ノ" + s4[1] + "ノ" + s4[2] + "コ"; }
                    }
                    
                }
            }
            if (ret_str == "") { return "1" + "^" + smmd[1]; }
            return "2" + "^" + smmd[1] + "^" + ret_str.TrimEnd('コ');
        }
        /// <summary>
        /// Returns "0" when there is no usable data, "1^entries" when nothing differs, or
        /// "2^entries^list". The list holds grade ノ uploader ノ time items joined by 'コ', one for
        /// each entry by another user whose time differs from local.
        /// </summary>
        public string load_web_smmdtext_time()
        {
            dravalio.web_hamsu.Form1 wk = new dravalio.web_hamsu.Form1(1);
            string web_smmd_timestr = wk.read_filetime_nae(g_server + upfilename, g_server + db_info);
            wk.Dispose();
            if (web_smmd_timestr.Contains("#0")) { return "0"; } //파일이 존재하지 않음
            if (web_smmd_timestr == "ロ" || !web_smmd_timestr.Contains("レ")) { return "0"; } //인터넷 연결 안됨 대신 0 리턴

            string[] smmd = web_smmd_timestr.Split('^');
            string myini_time = IniControl.getIni(".\\usd.ini", "webupdown", "sm_md");
            if (myini_time.Length != 14) { return "0"; } //로컬 ini 시간 불러오기 오류
            if (smmd[0] == myini_time) { return "1" + "^" + smmd[1]; } //시간이 같으면
            string[] ssubstr = smmd[1].Split('ヲ');
            if (ssubstr.Length == 1 && ssubstr[0].Contains("7レ") && ssubstr[0].Split('レ')[2] == myini_time) { return "1" + "^" + smmd[1]; } //전체가 같으면 다운필요없음.
            string myname = IniControl.getIni(".\\usd.ini", "login", "aname");
            string ret_str = "";
            foreach (string s in ssubstr)
            {
                if (!s.Contains(myname))
                {
                    string[] s4 = s.Split('レ');
                    // Per-grade entries are compared against their own sm_md_<grade> time, and the
                    // all-grade entry against sm_md.
                    if (s4[0] != "7")
                    {
                        string ss = s4[2];
                        string local_time = IniControl.getIni(".\\usd.ini", "webupdown", "sm_md_" + s4[0]);
                        if (ss != local_time)
                        {
                            ret_str = ret_str + s4[0] + "ノ" + s4[1] + "ノ" + s4[2] + "コ";
                        }
                    }
                    else if (s4[2] != myini_time)
                    {
                        ret_str = ret_str + s4[0] + "ノ" + s4[1] + "ノ" + s4[2] + "コ";
                    }
                }
            }
            if (ret_str == "") { return "1" + "^" + smmd[1]; }
            return "2" + "^" + smmd[1] + "^" + ret_str.TrimEnd('コ');
        }
        /// <summary>
        /// Turns a 14- or 12-digit stamp into text with Korean unit suffixes. For example,
        /// "123456789012" becomes "1234년 56월 78일 90시 12분". Seconds are added only for 14 digits
        /// with show_sec, and other lengths give "".
        /// </summary>
        public string conv_time_from_num(string date_num, bool show_sec) {
            if (date_num.Length == 14)
            {
                string yy = date_num.Substring(0, 4) + "년 ";
                string mm = date_num.Substring(4, 2) + "월 ";
                string dd = date_num.Substring(6, 2) + "일 ";
                string hh = date_num.Substring(8, 2) + "시 ";
                string mi = date_num.Substring(10, 2) + "분 ";
                string ss = date_num.Substring(12, 2) + "초";
                if (show_sec) { return yy + mm + dd + hh + mi + ss; }
                // TrimEnd removes the space after the minute unit, so the text ends cleanly when
                // seconds are left out.
                return yy + mm + dd + hh + mi.TrimEnd();
            }
            if(date_num.Length == 12) {
                string yy2 = date_num.Substring(0, 4) + "년 ";
                string mm2 = date_num.Substring(4, 2) + "월 ";
                string dd2 = date_num.Substring(6, 2) + "일 ";
                string hh2 = date_num.Substring(8, 2) + "시 ";
                string mi2 = date_num.Substring(10, 2) + "분";
                return yy2 + mm2 + dd2 + hh2 + mi2;
            }
            return "";
        }
        /// <summary>
        /// Same splitting as conv_time_from_num, but it uses '-', ' ' and ':' separators. For
        /// example, "123456789012" gives "1234-56-78 90:12".
        /// </summary>
        public string conv_time_from_num2(string date_num, bool show_sec)
        {
            if (date_num.Length == 14)
            {
                string yy = date_num.Substring(0, 4) + "-";
                string mm = date_num.Substring(4, 2) + "-";
                string dd = date_num.Substring(6, 2) + " ";
                string hh = date_num.Substring(8, 2) + ":";
                string mi = date_num.Substring(10, 2) + ":";
                string ss = date_num.Substring(12, 2);
                if (show_sec) { return yy + mm + dd + hh + mi + ss; }
                return yy + mm + dd + hh + mi.TrimEnd(':');
            }
            if (date_num.Length == 12)
            {
                string yy2 = date_num.Substring(0, 4) + "-";
                string mm2 = date_num.Substring(4, 2) + "-";
                string dd2 = date_num.Substring(6, 2) + " ";
                string hh2 = date_num.Substring(8, 2) + ":";
                string mi2 = date_num.Substring(10, 2);
                return yy2 + mm2 + dd2 + hh2 + mi2;
            }
            return "";
        }
        /// <summary>
        /// Uploads the full schedule. It checks access first, saves and zips the data, then records
        /// the server's file time both in the cloud info file and in the sm_md key of usd.ini.
        /// Because of this, later checks compare equal for this user.
        /// </summary>
        private void upload_sisup(string upinfo)
        {
            this.Cursor = Cursors.WaitCursor;
            dravalio.web_hamsu.Form1 wk = new dravalio.web_hamsu.Form1(1);
            string str_001 = down_sisuhakwp(wk);
            // "ヲ" from down_sisuhakwp means a download or connection failure, so nothing is
            // uploaded.
            if (str_001 == "ヲ")
            {
                show_popup_message("클라우드에 접속하는데 실패했습니다. 인터넷 연결을 확인 후 다시 시도해보세요.", dravalio.schoolmaster.kjuclass.Form1.image_selection.문제);
                this.Cursor = Cursors.Default;
                return;
            }
            // "ロ" means no check file exists on the server. Any other non-empty text must be
            // accepted in the pw_sisuhak dialog before the upload goes ahead.
            if (str_001 != "ロ" && str_001 != "")
            {
                dravalio.schoolmaster.pw_sisuhak.Form1 check = new dravalio.schoolmaster.pw_sisuhak.Form1(str_001);
                if (check.ShowDialog() != DialogResult.Yes)
                {
                    this.Cursor = Cursors.Default;
                    return;
                }
            }
            save_cloud();
            // Backs up the current server data, tagged by get_last_upinfo with the latest
            // uploader.
            wk.bakcup_smmd2(get_last_upinfo(upinfo));
            if (wk.up_one_file_zip(g_server, db_name, "0", upfilename, "행사내용을 클라우드에 올리는 중입니다.", " 전학년 행사를 클라우드에 성공적으로 올렸습니다."))
            {
                string up_numtime = wk.read_file_time_only_num(g_server + upfilename);
                // If the server time cannot be read, the local computer's time is stored instead,
                // so the info entry and the ini still get a value.
                if (up_numtime == "#0" || up_numtime == "ロ") { up_numtime = get_nowtime_from_mycom(); }
                string username = IniControl.getIni(".\\usd.ini", "login", "aname");
                // The info entry is written as grade 7, meaning the whole schedule, with the
                // uploader's name and time.
                string upstr = "7レ" + username + "レ" + up_numtime;
                wk.edit_web_textfile(g_server + db_info, upstr);
                IniControl.setIni(".\\usd.ini", "webupdown", "sm_md", up_numtime);
                set_toolstatuslabel_after_updown("");
                IniControl.setIni(".\\usd.ini", "main", "mainload", "1");
                show_popup_message("전학년 행사를 학교 공유 클라우드에 성공적으로 올렸습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.성공);
            }
            else
            {
                show_popup_message("전학년 행사를 학교 공유 클라우드에 올리는데 실패했습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.문제);
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Returns "_" followed by the grade and uploader of the newest entry, or "_00" when there
        /// are no usable entries. Entries are re-keyed as time^grade^name, so sorting orders them
        /// by time. For example, "1レAレ0005" and "7レBレ0009" give "_7B".
        /// </summary>
        public string get_last_upinfo(string smmdtext)
        {
            string[] sa = smmdtext.Split('ヲ');
            if (!smmdtext.Contains("レ")) { return "_00"; }
            if (sa.Length == 1)
            {
                if (sa[0].Contains("7レ"))
                {
                    string[] sb = sa[0].Split('レ');
                    if (sb.Length == 3)
                    {
                        return "_7" + sb[1];
                    }
                    return "_00";
                }
                else
                {
                    return "_00";
                }
            }
            List<string> new_list = new List<string>(sa.Length);
            foreach(string s in sa)
            {
                string[] s2 = s.Split('レ');
                if(s2.Length == 3)
                {
                    new_list.Add(s2[2] + "^" + s2[0] + "^" + s2[1]);
                }
            }
            // Entries without exactly three 'レ' parts are dropped. If none are left, the result is
            // "_00".
            if (new_list.Count == 0) { return "_00"; }
            new_list.Sort();
            string[] sc = new_list[new_list.Count - 1].Split('^');
            return "_" + sc[1] + sc[2];
        }
        /// <summary>
        /// Returns "ヲ" on a failed download or when offline. It returns "ロ" when the file is absent
        /// but the internet is reachable, and otherwise returns the text read from the downloaded
        /// file.
        /// </summary>
        public string down_sisuhakwp(dravalio.web_hamsu.Form1 webham)
        {
            
            // The download key is assembled from characters of bibuk in this fixed order, and must
            // match the key used in down_sisuhakwp_login.
            string smhak_key = bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10] + bibuk[11];
            if (webham.file_exist("hak/sihak_pw"))
            {
                if (webham.down_one_file_fromweb("hak/", ".\\webdown\\", "sihak_pw", "sihak_pw", true, smhak_key))
                {
                    string retstr = get_amfromfile(".\\webdown\\sihak_pw");
                    // The local copy is deleted right after reading, so only the returned text
                    // remains.
                    File.Delete(".\\webdown\\sihak_pw");
                    return retstr;
                }
                return "ヲ";
            }
            else
            {
                // A missing file while offline is reported as a connection failure, not as no
                // file.
                if (!Class1.IsConnectedToInternet())
                {
                    return "ヲ";
                }
                return "ロ";
            }
        }
        public string down_sisuhakwp()
        {
            dravalio.web_hamsu.Form1 wk = new dravalio.web_hamsu.Form1(1);
            return  down_sisuhakwp(wk);
        }
        /// <summary>
        /// Same flow as down_sisuhakwp, but for the login file on the server.
        /// </summary>
        public string down_sisuhakwp_login(dravalio.web_hamsu.Form1 webham)
        {
             string smhak_key = bibuk[1] + bibuk[0] + bibuk[5] + bibuk[4] + bibuk[2] + bibuk[7] + bibuk[8] + bibuk[8] + bibuk[10] + bibuk[11];
            if (webham.file_exist("hak/sihak_pw_login"))
            {
                if (webham.down_one_file_fromweb("hak/", ".\\webdown\\", "sihak_pw_login", "sihak_pw_login", true, smhak_key))
                {
                    string retstr = get_amfromfile(".\\webdown\\sihak_pw_login");
                    File.Delete(".\\webdown\\sihak_pw_login");
                    return retstr;
                }
                return "ヲ";
            }
            else
            {
                if (!Class1.IsConnectedToInternet())
                {
                    return "ヲ";
                }
                return "ロ";
            }
        }
        public string down_sisuhakwp_login()
        {
            dravalio.web_hamsu.Form1 wk = new dravalio.web_hamsu.Form1(1);
            return down_sisuhakwp_login(wk);
        }
        private void 공유자료내려받기ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Class1 loclass = new Class1();
            if (!loclass.loginuserok()) { return; }
            question_download_sisup();
        }
        private void toolStripStatusLabel2_Click(object sender, EventArgs e)=>question_download_sisup();
        private void down_newclick(object sender, EventArgs e)
        {
            Class1 loclass = new Class1();
            if (!loclass.loginuserok()) { return; }
            question_download_sisup();
        }
        /// <summary>
        /// Asks before downloading the shared schedule. The prompt names the uploader and time of
        /// the entry that concerns this user.
        /// </summary>
        public void question_download_sisup()
        {
            dravalio.web_hamsu.Form1 wk = new dravalio.web_hamsu.Form1(1);
            string web_db_timestr = wk.get_web_textfile_time_withoutform(g_server + db_info);
            // A failed read, or text without '^', is split into two cases: no file on the server,
            // or a connection problem.
            if (web_db_timestr == "ロ" || !web_db_timestr.Contains("^"))
            {
                if (!wk.file_exist(g_server + db_info))
                {
                    show_popup_message("클라우드에 올려진 학사-행사 파일이 없습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.info);
                    return;
                }
                else
                {
                    show_popup_message("인터넷 연결을 확인하신 후 다시 시도해 보세요.", dravalio.schoolmaster.kjuclass.Form1.image_selection.문제);
                    return;
                }
            }
            string proc_str = "클라우드의 학교공유방에 있는 학사-행사 자료를 다운받으시겠습니까?";
            string proc_str_nae = "";
            string proc_str_time = "";
            string[] rowsstr = web_db_timestr.Split('^')[0].Split('ヲ');
            // The first grade-7 entry is picked up, and an entry for the user's own grade replaces
            // it whatever its position. A grade-7 entry found after a match is ignored.
            foreach (string s in rowsstr)
            {
                string[] s2 = s.Split('レ');
                if (s2[0] == "7" && proc_str_nae == "")
                {
                    proc_str_nae = s2[1];
                    proc_str_time = s2[2];
                }
                else
                {
                    if (s2[0] == ayear)
                    {
                        proc_str_nae = s2[1];
                        proc_str_time = s2[2];
                    }
                }
            }
            if (proc_str_nae != "")
            {
                if (ayear == "0")
                {
                    proc_str = " 클라우드의 학교공유방에 있는 학사-행사 자료를 다운받으시겠습니까?";
                }
                else
                {
                    proc_str = " 클라우드의 학교공유방에 있는 학사-행사 자료를 다운받으시겠습니까?  \r\n◈올린이: " + proc_str_nae + "  ◈올린시각: " + conv_time_from_num(proc_str_time, false);
                }
            }
            dravalio.schoolmaster.kjuclass.Form1 f = new dravalio.schoolmaster.kjuclass.Form1(2, true, proc_str, "예", "아니오", "취소", dravalio.schoolmaster.kjuclass.Form1.poptext_aligion.left);
            f.quavavex_margin_x = 20;
            f.quavavex_image_view = true;
            f.quavavex_image_size = new Size(40, 40);
            f.quavavex_image = dravalio.schoolmaster.kjuclass.Form1.image_selection.보안;
            f.quavavex_Parent_location = this.Location;
            f.quavavex_Parent_size = this.Size;
            f.quavavex_X_move = -10;
            DialogResult dr = f.ShowDialog();
            // After a download, smmd_dong in usd.ini is set to "0".
            if (dr == DialogResult.Yes) { download_hangsadb(true); IniControl.setIni(".\\usd.ini", "webupdown", "smmd_dong", "0"); }
            else { };
            f.Dispose();
        }
        /// <summary>
        /// Downloads the server file into webdown under db_name and applies it. When apply_myhangsa
        /// is passed on to apply_downdata, it controls whether the user's own events are merged.
        /// </summary>
        public void download_hangsadb(bool apply_myhangsa)
        {
            this.Cursor = Cursors.WaitCursor;
            dravalio.web_hamsu.Form1 wk = new dravalio.web_hamsu.Form1(1);
            if (wk.down_one_file_fromweb(g_server, ".\\webdown\\", upfilename, db_name, true, "0"))
            {
                if (File.Exists(".\\webdown\\" + db_name))
                {
                    if (apply_downdata(apply_myhangsa))
                    {
                        string proc_str = wk.read_web_textfile_nae(g_server + db_info);
                        if (proc_str != "ロ" && proc_str != "#0")
                        {
                            string[] proc_strsa = proc_str.Split('ヲ')[0].Split('レ');
                            // The first entry's time is stored as sm_md, so get_uptime_info finds
                            // it unchanged on the next check.
                            IniControl.setIni(".\\usd.ini", "webupdown", "sm_md", proc_strsa[2]);
                            save_sisuhaksa_webdowninfo(proc_str);
                        }
                        // The status label, backup and reload run only when setsize is false.
                        if (!setsize) { set_toolstatuslabel_after_updown(""); backup_db(); hangsa_changed = true; button4.Enabled = true; db_down = true; load_all(); }
                        show_popup_message(worknae + " 다운받는데 성공했습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.성공);
                        IniControl.setIni(".\\usd.ini", "main", "mainload", "1");
                    }

                }
                else
                {
                    show_popup_message("행사-학사 자료를 다운받는 데 실패했습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.문제);
                }
            }
            else
            {
                // Checks again whether the file exists, so the message can tell a failed download
                // apart from no uploaded data.
                if (wk.file_exist(g_server + upfilename))
                {
                    show_popup_message("행사-학사 자료를 다운받는 데 실패했습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.문제);
                }
                else
                {
                    show_popup_message("학교 공유 클라우드에 올라온 행사-학사 자료가 존재하지 않습니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.문제);
                }
            }
            this.Cursor = Cursors.Default;
        }
    }
}
