/*
 * These partial Form1 members handle the schedule form's settings and data parsing, and most of
 * them share state held on the form. Text from the web is split on special separator characters:
 * category text fills the parallel gg_injung_* and gg_yangsic_* lists, and group and user-name
 * text becomes dictionaries and lists. Done, hidden and memo states go through a
 * web_hamsu_ss.Form1 helper that is created for one call and disposed right after. Display options
 * are read from and written to ssj.ini, while window position and size go to the registry. The
 * rest covers dateTimePicker1 navigation and date string helpers, and reading a downloaded file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Media; //윈도우기본제공, 소리재생 관련

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Parses category text into a dictionary keyed "prefix-name". As a side effect it refills
        /// the eight gg_ category lists, and it also returns the third field of each entry.
        /// </summary>
        public Dictionary<string, string> get_bunryudata_diclist(string bunryu_nae)
        {
            // All eight lists are cleared before the empty-input check. Empty input therefore
            // leaves them empty, which is the case add_bin_bunryu looks for.
            gg_injung_bunryu_list_w.Clear();
            gg_injung_bunryu_list.Clear();
            gg_injung_bunryu_color.Clear();
            gg_injung_bunryu_sun.Clear();
            gg_yangsic_bunryu_list_w.Clear();
            gg_yangsic_bunryu_list.Clear();
            gg_yangsic_bunryu_color.Clear();
            gg_yangsic_bunryu_sun.Clear();
            Dictionary<string, string> dicdata = new Dictionary<string, string>();
            string nae = bunryu_nae;
            // An empty string or the single "ロ" marker yields an empty dictionary with no parsing.
            if (nae == "" || nae == "ロ")
            {
                return dicdata;
            }
            else
            {
                // Order numbers start at 100 and count up separately for each group, so the first
                // entry of each group gets 100, the second 101, and so on.
                int pur = 100;
                int pur2 = 100;
                // Text splits into segments on 'も'. Only segment 0 (injung lists) and segment 1
                // (yangsic lists) are used; any further segments are read but ignored.
                string[] aa = nae.Split('も');
                for (int jj = 0; jj < aa.Length; jj++)
                {
                    string[] bb = aa[jj].Split('コ');
                    // A segment with no 'コ' has no entry list and is skipped. bb[0] becomes the
                    // key prefix, and bb[1] holds 'ム'-separated entries.
                    if (bb.Length >= 2)
                    {
                        //0 희망양식명, 1 분류명 리스트
                        string[] cc = bb[1].Split('ム');
                        if (jj == 0)
                        {
                            IEnumerable IE = cc;
                            foreach (string item in IE)
                            {
                                string[] dd = item.Split('よ');
                                // Each entry splits on 'よ' into name, color and value. Entries
                                // with fewer than three fields are skipped, and fields beyond the
                                // third are ignored.
                                if (dd.Length >= 3)
                                {
                                    // For example, segment "PコaよcよvムbよdよwもQコ…" adds "P-a"→"v" and
                                    // "P-b"→"w" to the dictionary. Dictionary.Add throws
                                    // ArgumentException if a name repeats within one prefix.
                                    dicdata.Add(bb[0] + "-" + dd[0], dd[2]);
                                    // The _w list, the name list, the color list and the order
                                    // list get one item per accepted entry, so the same index
                                    // refers to the same category in all four.
                                    gg_injung_bunryu_list_w.Add(dd[0]);
                                    gg_injung_bunryu_list.Add(dd[0]);
                                    gg_injung_bunryu_color.Add(dd[1]);
                                    gg_injung_bunryu_sun.Add(pur);
                                    pur++;
                                }
                            }
                        }
                        else if (jj == 1)
                        {
                            // The second segment is handled the same way, filling the yangsic
                            // lists with its own counter pur2.
                            foreach (string item in cc)
                            {
                                string[] dd = item.Split('よ');
                                if (dd.Length >= 3)
                                {
                                    dicdata.Add(bb[0] + "-" + dd[0], dd[2]);
                                    gg_yangsic_bunryu_list_w.Add(dd[0]);
                                    gg_yangsic_bunryu_list.Add(dd[0]);
                                    gg_yangsic_bunryu_color.Add(dd[1]);
                                    gg_yangsic_bunryu_sun.Add(pur2);
                                    pur2++;
                                }
                            }
                        }
                    }
                }
            }
            return dicdata;
        }
        /// <summary>
        /// Supplies built-in categories when parsing produced none. It keeps the name, color and
        /// order lists of each group parallel, but it leaves the _w lists and the dictionary alone.
        /// </summary>
        private void add_bin_bunryu()
        {
            // Defaults are added only if the injung name list is empty, so calling this after a
            // successful parse changes nothing. The four entries get order numbers 101 to 104.
            if (gg_injung_bunryu_list.Count == 0)
            {
                gg_injung_bunryu_list.Add("공지");
                gg_injung_bunryu_color.Add("-2302756");
                gg_injung_bunryu_sun.Add(101);

                gg_injung_bunryu_list.Add("행사");
                gg_injung_bunryu_color.Add("-983041");
                gg_injung_bunryu_sun.Add(102);

                gg_injung_bunryu_list.Add("공문보고");
                gg_injung_bunryu_color.Add("-6943");
                gg_injung_bunryu_sun.Add(103);

                gg_injung_bunryu_list.Add("일정");
                gg_injung_bunryu_color.Add("-657956");
                gg_injung_bunryu_sun.Add(104);
            }

            // Checked separately from the first group, so one group can hold parsed data while the
            // other receives its nine defaults, ordered 101 to 109.
            if (gg_yangsic_bunryu_list.Count == 0)
            {
                gg_yangsic_bunryu_list.Add("교무부");
                gg_yangsic_bunryu_color.Add("-6943");
                gg_yangsic_bunryu_sun.Add(101);

                gg_yangsic_bunryu_list.Add("연구부");
                gg_yangsic_bunryu_color.Add("-657956");
                gg_yangsic_bunryu_sun.Add(102);

                gg_yangsic_bunryu_list.Add("1학년");
                gg_yangsic_bunryu_color.Add("-2302756");
                gg_yangsic_bunryu_sun.Add(103);

                gg_yangsic_bunryu_list.Add("2학년");
                gg_yangsic_bunryu_color.Add("-984833");
                gg_yangsic_bunryu_sun.Add(104);

                gg_yangsic_bunryu_list.Add("3학년");
                gg_yangsic_bunryu_color.Add("-2302756");
                gg_yangsic_bunryu_sun.Add(105);

                gg_yangsic_bunryu_list.Add("4학년");
                gg_yangsic_bunryu_color.Add("-984833");
                gg_yangsic_bunryu_sun.Add(106);

                gg_yangsic_bunryu_list.Add("5학년");
                gg_yangsic_bunryu_color.Add("-2302756");
                gg_yangsic_bunryu_sun.Add(107);

                gg_yangsic_bunryu_list.Add("6학년");
                gg_yangsic_bunryu_color.Add("-984833");
                gg_yangsic_bunryu_sun.Add(108);

                gg_yangsic_bunryu_list.Add("행정실");
                gg_yangsic_bunryu_color.Add("-32");
                gg_yangsic_bunryu_sun.Add(109);
            }
        }

        /// <summary>
        /// Fetches the user-group text from the web for the given number and year, then hands it to
        /// the parsing overload.
        /// </summary>
        public Dictionary<string, string> get_group_user_diclist(string haksno, string hakyundo, bool remove_bin)
        {
            string usergroup_list = load_user_group_from_web(haksno, hakyundo);
            return get_group_user_diclist(remove_bin, usergroup_list);
        }

        /// <summary>
        /// Turns group text into a dictionary that maps each group key to its member text.
        /// </summary>
        public Dictionary<string, string> get_group_user_diclist(bool remove_bin, string groupnae)
        {
            Dictionary<string, string> dicdata = new Dictionary<string, string>();
            string nae = groupnae;
            // As with the category parser, empty text or "ロ" means no groups.
            if (nae == "" || nae == "ロ")
            {
                return dicdata;
            }
            else
            {
                // Records are separated by 'ム', and within a record the key and member text are
                // separated by 'コ'. Records without 'コ' are skipped, and parts after the second
                // are ignored.
                string[] aa = nae.Split('ム');
                IEnumerable IE = aa;
                foreach (string item in IE)
                {
                    string[] bb = item.Split('コ');
                    if (bb.Length >= 2)
                    {
                        if (remove_bin == true)
                        {
                            // With remove_bin true, ", " is collapsed to ",", so "x, y" becomes
                            // "x,y". A repeated group key makes Dictionary.Add throw.
                            dicdata.Add(bb[0], bb[1].Replace(", ", ","));//제일 먼저 공백, 를 파 사이에 들어가지 않도록 함.
                        }
                        else
                        {
                            dicdata.Add(bb[0], bb[1]);
                        }
                    }
                }
            }
            return dicdata;
        }
        /// <summary>
        /// Returns the user names downloaded for the given number and year, in their received
        /// order.
        /// </summary>
        public List<string> get_username_list_fromweb(string haksno, string hyundo)
        {
            List<string> username_list = new List<string>();
            string username_ = load_username_from_web(haksno, hyundo);
            if (username_ == "" || username_ == "ロ")
            {
                return username_list;
            }
            // Names are separated by 'ヲ'. Empty pieces, for example from a trailing separator, are
            // dropped.
            string[] usernamelist = username_.Split('ヲ');
            IEnumerable IE = usernamelist;
            foreach (string item in IE)
            {
                if (item != "")
                {
                    username_list.Add(item);
                }
            }
            return username_list;
        }
        /// <summary>
        /// Sends a user's hide, done and memo texts for one item through a short-lived web helper
        /// that is disposed right after the call.
        /// </summary>
        private bool save_hide_done_memo_nae_toweb(string usersno, string hakyundo, string jj, string hidenae, string donenae, string memonae)
        {
            dravalio.web_hamsu_ss.Form1 w = new dravalio.web_hamsu_ss.Form1(1);
            string aa = w.ss_update_user_naeyoung(usersno, hakyundo, jj, hidenae, donenae, memonae);
            w.Dispose();
            // Only the reply "-1" counts as failure; any other reply, including an empty one,
            // returns true.
            if (aa == "-1")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Stores the list of done items for a number and year on the web as a single comma-joined
        /// string.
        /// </summary>
        private bool save_hak_done(string haksno, string hakyundo, List<string> done)
        {
            string aa = "";
            // Empty items are skipped while joining, so ["a", "", "b"] becomes "a,b,", and TrimEnd
            // then gives "a,b". An empty list sends "".
            foreach (string bb in done)
            {
                if (bb != "")
                {
                    aa = aa + bb + ",";
                }
            }
            aa = aa.TrimEnd(',');
            dravalio.web_hamsu_ss.Form1 w = new dravalio.web_hamsu_ss.Form1(1);
            // The year argument sent here is the field gg_hakyundo.
            string haksnonae = w.ss_update_done(haksno, gg_hakyundo, aa);
            w.Dispose();
            if (haksnonae == "-1")
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Downloads the comma-separated done list for the given number and year.
        /// </summary>
        private List<string> get_hak_done_fromweb(string haksno, string hakyundo)
        {
            List<string> done_ = new List<string>();
            dravalio.web_hamsu_ss.Form1 w = new dravalio.web_hamsu_ss.Form1(1);
            string nae = w.ss_select_hak_done(haksno, hakyundo);
            w.Dispose();
            // The reply "ロ" means there is nothing stored, and it gives an empty list. Otherwise
            // empty pieces between commas are dropped.
            if (nae != "ロ")
            {
                string[] aa = nae.Split(',');
                IEnumerable IE = aa;
                foreach (string item in IE)
                {
                    if (item != "")
                    {
                        done_.Add(item);
                    }
                }
            }
            return done_;
        }
        /// <summary>
        /// Rebuilds aa_done and aa_hide from one string. The part before the first 'ヲ' holds done
        /// items and the part after it holds hidden items, each separated by 'レ'.
        /// </summary>
        private void set_hide_info(string nn)
        {
            aa_done.Clear();
            aa_hide.Clear();
            //ヲ
            string[] aa = nn.Split('ヲ');
            //완료 これ
            string[] done = aa[0].Split('レ');
            IEnumerable IE = done;
            foreach (string item in IE)
            {
                aa_done.Add(item);
            }
            //감춤 これ
            if (aa.Length >= 2)
            {
                string[] hide = aa[1].Split('レ');
                IEnumerable IE2 = hide;
                foreach (string item in IE2)
                {
                    aa_hide.Add(item);
                }
            }
        }
        /// <summary>
        /// Resets the six user-identity strings to "" in one chained assignment and empties the
        /// done and hide lists.
        /// </summary>
        private void ini_userinfo()
        {
            aa_ban = aa_hakyun = aa_hak_sno = aa_schoolname = aa_name = aa_user_sno = "";
            aa_done.Clear();
            aa_hide.Clear();
        }
        /// <summary>
        /// Shows a modal message box with an icon, placed relative to the remembered parent bounds
        /// or to this form's top-level window.
        /// </summary>
        private void show_popup_message(string aa, kjuclass.Form1.image_selection icon)
        {
            kjuclass.Form1 k = new kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", kjuclass.Form1.poptext_aligion.left);
            k.kju_margin_x = 20;
            k.kju_image_view = true;
            k.kju_image_size = new Size(40, 40);
            k.kju_image = icon;
            // pp_size.Width of -1 means no parent bounds were recorded, so the top-level control's
            // location and size are used instead.
            if (pp_size.Width != -1)
            {
                k.kju_Parent_location = pp_location;
                k.kju_Parent_size = pp_size;
            }
            else
            {
                k.kju_Parent_location = TopLevelControl.Location;
                k.kju_Parent_size = TopLevelControl.Size;
            }
            k.kju_X_move = -10;
            DialogResult dr = k.ShowDialog();
            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // explicitly.
            k.Dispose();
        }
        /// <summary>
        /// Loads button and menu images through ss_dlg.img using paths relative to the image
        /// folder, sets tooltips, and builds the grid fonts.
        /// </summary>
        private void load_image()
        {
            button_add.Image = ss_dlg.img("imag\\c_nadd");
            button_refresh.Image = ss_dlg.img("imag\\refresh2");
            button_setting.Image = ss_dlg.img("imag\\setting");
            button_search.Image = ss_dlg.img("imag\\Search");
            button_user.Image = ss_dlg.img("imag\\user");
            button_print.Image = ss_dlg.img("imag\\print");
            button_help.Image = ss_dlg.img("imag\\help");
            button_printscreen.Image = ss_dlg.img("imag\\PrintDocument");
            button_save_ical.Image = ss_dlg.img("imag\\saveHS");
            button_back.BackgroundImage = ss_dlg.img("imag\\arr_back");
            button_forward.BackgroundImage = ss_dlg.img("imag\\arr_forward");
            //context
            내용보기ToolStripMenuItem.Image = ss_dlg.img("imag\\ActualSizeHS");
            수정ToolStripMenuItem.Image = 수정ToolStripMenuItem1.Image = ss_dlg.img("imag\\EditTableHS");
            삭제ToolStripMenuItem.Image = 삭제ToolStripMenuItem1.Image = ss_dlg.img("imag\\Remove");
            완료처리ToolStripMenuItem.Image = ss_dlg.img("imag\\CheckAdd16");
            완료취소ToolStripMenuItem.Image = ss_dlg.img("imag\\Checkremove");
            숨기기ToolStripMenuItem.Image = ss_dlg.img("imag\\EditBrightContrastHS");
            보이기ToolStripMenuItem.Image = ss_dlg.img("imag\\Visible16");
            복사ToolStripMenuItem.Image = ss_dlg.img("imag\\CopyHS");
            예약하ToolStripMenuItem.Image = ss_dlg.img("imag\\com_p");
            예약취소ToolStripMenuItem.Image = ss_dlg.img("imag\\Remove");
            //tool
            toolTip1.SetToolTip(comboBox1, "앞으로 며칠 동안 일정을 표시할지 설정합니다.");
            toolTip1.SetToolTip(button_refresh, "새로 고침");
            toolTip1.SetToolTip(button_setting, "환경 설정");
            toolTip1.SetToolTip(button_user, "사용자 변경");
            toolTip1.SetToolTip(button_print, "인쇄");
            toolTip1.SetToolTip(button_help, "설명서");
            toolTip1.SetToolTip(radioButton_iljung1, "체크하면 나와 관련이 있는 일정이 보입니다.");
            toolTip1.SetToolTip(radioButton_iljung2, "체크하면 내가 작성한 일정만 보입니다.");
            toolTip1.SetToolTip(radioButton_iljung3, "체크하면 모든 일정이 보입니다.");
            toolTip1.SetToolTip(button_printscreen, "현재 화면을 그대로 인쇄합니다.");
            toolTip1.SetToolTip(button_save_ical, "iCalendar 형식 파일로 저장합니다.");
            //font
            igridFont_bold = new Font(iGrid1.Font, FontStyle.Bold);
            igridFont_bold_stokline = new Font(iGrid1.Font, FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout);
            igridFont_stokline = new Font(iGrid1.Font, FontStyle.Italic | FontStyle.Strikeout);
            pictureBox_mun.Image = ss_dlg.img("imag\\create4");
        }
        /// <summary>
        /// Updates today_string and today_int from the picked date, recalculates the visible range,
        /// and relabels the first schedule tab.
        /// </summary>
        private void set_today()
        {
            // Any failure in these steps is swallowed, so the values set before the failure stay
            // in place.
            try
            {
                // The date becomes year digits followed by a two-digit month and day; month 3 and
                // day 9 add "0309". today_int is the same digits parsed as a number.
                today_string = dateTimePicker1.Value.Year.ToString() + conv_2num(dateTimePicker1.Value.Month.ToString()) + conv_2num(dateTimePicker1.Value.Day.ToString());
                today_int = int.Parse(today_string);
                // Runs after today_int is set, so the range calculation sees the new date.
                set_visula_gigan();
                DateTime now = System.DateTime.Now;
                // The tab reads "오늘" only when the picked date matches the system date; otherwise
                // it shows the month and day.
                if (now.Year == dateTimePicker1.Value.Year &&
                    now.Month == dateTimePicker1.Value.Month &&
                    now.Day == dateTimePicker1.Value.Day)
                {
                    tabPage_giljung1.Text = "오늘";
                }
                else
                {
                    tabPage_giljung1.Text = dateTimePicker1.Value.Month.ToString() + "월 " + dateTimePicker1.Value.Day.ToString() + "일";
                }
            }
            catch
            {
                ;
            }
        }
        /// <summary>
        /// Builds weekday labels starting at the picked date's weekday. It finishes that week and
        /// then appends five full weeks.
        /// </summary>
        private void set_yuil_list_calandar()
        {
            yuillist_calandar.Clear();
            int sun = get_yuilindex(dateTimePicker1.Value.DayOfWeek.ToString());
            string[] yulgi = new string[] { "일", "월", "화", "수", "목", "금", "토" };
            // For a Wednesday (index 3), the four labels from Wednesday to Saturday are added
            // first, and 35 more follow, giving 39 in all.
            for (int jj = sun; jj < yulgi.Length; jj++)
            {
                yuillist_calandar.Add(yulgi[jj]);
            }
            for (int kk = 0; kk < 5; kk++)
            {
                foreach (string item in yulgi)
                {
                    yuillist_calandar.Add(item);
                }
            }
        }
        /// <summary>
        /// Maps the DayOfWeek enum name to 0 (Sunday) through 6 (Saturday). Enum names are the same
        /// in every culture, so the comparison does not depend on locale.
        /// </summary>
        private int get_yuilindex(string yu)
        {
            if (yu == "Sunday")
            {
                return 0;
            }
            else if (yu == "Monday")
            {
                return 1;
            }
            else if (yu == "Tuesday")
            {
                return 2;
            }
            else if (yu == "Wednesday")
            {
                return 3;
            }
            else if (yu == "Thursday")
            {
                return 4;
            }
            else if (yu == "Friday")
            {
                return 5;
            }
            else if (yu == "Saturday")
            {
                return 6;
            }
            // Any other string falls back to 0, the same as Sunday.
            return 0;
        }
        /// <summary>
        /// Left-pads a one-character string with "0", so "7" becomes "07". Longer or empty strings
        /// come back unchanged.
        /// </summary>
        private string conv_2num(string a)
        {
            if (a.Length == 1)
            {
                return "0" + a;
            }
            return a;
        }
        /// <summary>
        /// Keeps at most the last four characters and then left-pads to four, so "123456" becomes
        /// "3456" and "5" becomes "0005". An empty string stays "".
        /// </summary>
        private string conv_4num(string a)
        {
            if (a.Length > 4)
            {
                a = a.Substring(a.Length - 4);
            }
            if (a.Length == 1)
            {
                return "000" + a;
            }
            else if (a.Length == 2)
            {
                return "00" + a;
            }
            else if (a.Length == 3)
            {
                return "0" + a;
            }
            return a;
        }
        /// <summary>
        /// Restores view options from ssj.ini and the academic year from inis.ini. A missing key is
        /// reported by getIni as the text "error".
        /// </summary>
        private void load_ini()
        {
            string tt = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "memo");
            if (tt == "1")
            {
                checkBox_memo.Checked = true;
            }
            else
            {
                // When memo is off, only the memo panel is collapsed. checkBox_memo is left at its
                // designer state.
                splitContainer1.Panel2Collapsed = true;
            }
            tt = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "memosize");
            if (tt != "error")
            {
                try
                {
                    int ww = int.Parse(tt);
                    // A stored splitter distance below half the container's height is raised to
                    // half. Non-numeric text is ignored by the catch.
                    if (ww < splitContainer1.Size.Height / 2)
                    {
                        ww = splitContainer1.Size.Height / 2;
                    }
                    splitContainer1.SplitterDistance = ww;
                }
                catch
                {
                    ;
                }
            }
            //※※학년도 관련 iniset에서 로드를 시킴.
            gg_hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");
            // Without an academic year the form closes and every later setting is skipped.
            if (gg_hakyundo == "error")
            {
                Close();
                return;
            }
            // A non-numeric year throws here, because this parse has no catch. The next year and
            // previous year are derived from it, such as 11 and 9 for a stored 10.
            int ww2 = int.Parse(gg_hakyundo);
            gg_hakyundo2 = (ww2 + 1).ToString();
            int ww3 = ww2 - 1;
            checkBox_s1.Tag = ww3.ToString();
            checkBox_s2.Tag = gg_hakyundo;
            // Runs only after gg_hakyundo has been read, so the date limits use the loaded year.
            set_yymmdd_max_min();
            //
            tt = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "jj_view");
            if (tt == "1")
            {
                jj_view = "1";
                tabControl_0.SelectedIndex = 1;
            }
            else
            {
                jj_view = "0";
                tabControl_0.SelectedIndex = 0;
            }
            tt = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "iljung_checked");
            // The value is three characters, for example "310": the first picks the radio button
            // (2, 3, anything else selects 1), the second sets pulchigi, and the third sets hide.
            if (tt != "error" && tt.Length >= 3)
            {
                if (tt[0].ToString() == "2")
                {
                    radioButton_iljung2.Checked = true;
                }
                else if (tt[0].ToString() == "3")
                {
                    radioButton_iljung3.Checked = true;
                }
                else
                {
                    radioButton_iljung1.Checked = true;
                }
                if (tt[1].ToString() == "1")
                {
                    checkBox1_pulchigi.Checked = true;
                }
                if (tt[2].ToString() == "1")
                {
                    checkBox1_hide.Checked = true;
                }
            }
            // Same three-character layout for the reply view. The first character picks r1 for
            // "1", r2 for "2", and r0 otherwise.
            tt = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "iljung_reply_checked");
            if (tt != "error" && tt.Length >= 3)
            {
                if (tt[0].ToString() == "1")
                {
                    radioButton_r1.Checked = true;
                }
                else if (tt[0].ToString() == "2")
                {
                    radioButton_r2.Checked = true;
                }
                else
                {
                    radioButton_r0.Checked = true;
                }
                if (tt[1].ToString() == "1")
                {
                    checkBox1_pulchigi2.Checked = true;
                }
                if (tt[2].ToString() == "1")
                {
                    checkBox1_hide2.Checked = true;
                }
            }
        }
        /// <summary>
        /// Reads the weather option, the sound flag and the weekend-column visibility from ssj.ini,
        /// using "0" or off where a key is missing.
        /// </summary>
        private void load_ini_setting()
        {
            jj_weather = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "jj_weather");
            if (jj_weather == "error")
            {
                jj_weather = "0";
            }
            weather_uu = "";
            string sound = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "sound");
            if (sound == "1")
            {
                do_sound = true;
            }
            else
            {
                do_sound = false;
            }
            string hide_sun = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "hide_sunday");
            if (hide_sun == "1")
            {
                // The hide_sunday key controls column c0, and hide_satuday controls column c6, of
                // iGrid1c2.
                iGrid1c2.Cols["c0"].Visible = false;
            }
            else
            {
                iGrid1c2.Cols["c0"].Visible = true;
            }

            string hide_sat = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "hide_satuday");
            if (hide_sat == "1")
            {
                iGrid1c2.Cols["c6"].Visible = false;
            }
            else
            {
                iGrid1c2.Cols["c6"].Visible = true;
            }
        }
        /// <summary>
        /// Writes the current view options back to ssj.ini in the same encodings that load_ini
        /// parses.
        /// </summary>
        private void save_ini()
        {
            string ttt = "0";
            //설정//
            if (checkBox_memo.Checked)
            {
                ttt = "1";
            }
            inicls.IniControl.setIni(".\\ssj.ini", "ssset", "memo", ttt);
            inicls.IniControl.setIni(".\\ssj.ini", "ssset", "memosize", splitContainer1.SplitterDistance.ToString());
            // The combo index is stored under "viewidx" followed by jj_view.
            inicls.IniControl.setIni(".\\ssj.ini", "ssset", "viewidx" + jj_view, comboBox1.SelectedIndex.ToString());
            ttt = "0";
            if (tabControl_0.SelectedIndex == 1)
            {
                ttt = "1";
            }
            inicls.IniControl.setIni(".\\ssj.ini", "ssset", "jj_view", ttt);
            //
            ttt = "1";
            // The radio digit comes first and each check box adds "1" or "0". Choice 3 with
            // pulchigi on and hide off gives "310".
            if (radioButton_iljung2.Checked)
            {
                ttt = "2";
            }
            else if (radioButton_iljung3.Checked)
            {
                ttt = "3";
            }
            if (checkBox1_pulchigi.Checked)
            {
                ttt = ttt + "1";
            }
            else
            {
                ttt = ttt + "0";
            }
            if (checkBox1_hide.Checked)
            {
                ttt = ttt + "1";
            }
            else
            {
                ttt = ttt + "0";
            }
            inicls.IniControl.setIni(".\\ssj.ini", "ssset", "iljung_checked", ttt);
            //
            ttt = "0";
            // The reply string always begins with "0" and is followed by the two check-box flags.
            if (checkBox1_pulchigi2.Checked)
            {
                ttt = ttt + "1";
            }
            else
            {
                ttt = ttt + "0";
            }
            if (checkBox1_hide2.Checked)
            {
                ttt = ttt + "1";
            }
            else
            {
                ttt = ttt + "0";
            }
            inicls.IniControl.setIni(".\\ssj.ini", "ssset", "iljung_reply_checked", ttt);
        }
        /// <summary>
        /// Refills comboBox1 with the span choices for the selected view tab and restores the saved
        /// index for that tab.
        /// </summary>
        private void set_dateview_comboxitems()
        {
            bool tempppp = stok;
            // stok is saved and set to false while the items are rebuilt, then restored at the
            // end.
            stok = false;
            comboBox1.Items.Clear();
            if (tabControl_0.SelectedIndex == 0)
            {
                checkBox1_pulchigi.Visible = true;
                comboBox1.Items.Add("1 일");
                comboBox1.Items.Add("2 일");
                comboBox1.Items.Add("3 일");
                comboBox1.Items.Add("4 일");
                comboBox1.Items.Add("5 일");
                comboBox1.Items.Add("6 일");
                comboBox1.Items.Add("7 일");
                comboBox1.Items.Add("10 일");
                comboBox1.Items.Add("15 일");
                comboBox1.Items.Add("30 일");
                comboBox1.Items.Add("60 일");
                comboBox1.Items.Add("90 일");
                string ccc = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "viewdate_idx0");
                if (ccc != "error")
                {
                    try
                    {
                        // The catch covers both non-numeric text and an index outside the new item
                        // list; either one falls back to the tab's default.
                        comboBox1.SelectedIndex = int.Parse(ccc);
                    }
                    catch
                    {
                        comboBox1.SelectedIndex = 0;
                    }
                }
                else
                {
                    comboBox1.SelectedIndex = 0;
                }
                // On the day view the combo is then hidden and its index set to 0 before the
                // visible range is recalculated.
                comboBox1.Visible = false;
                comboBox1.SelectedIndex = 0;
                set_visula_gigan();//이행 꼭 실행해야 함.
            }
            else if (tabControl_0.SelectedIndex == 1)
            {
                checkBox1_pulchigi.Visible = false;
                comboBox1.Visible = true;
                // The first week view offers 1 to 5 weeks and defaults to index 4, which is five
                // weeks.
                comboBox1.Items.Add("1 주");
                comboBox1.Items.Add("2 주");
                comboBox1.Items.Add("3 주");
                comboBox1.Items.Add("4 주");
                comboBox1.Items.Add("5 주");
                string ccc = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "viewdate_idx1");
                if (ccc != "error")
                {
                    try
                    {
                        comboBox1.SelectedIndex = int.Parse(ccc);
                    }
                    catch
                    {
                        comboBox1.SelectedIndex = 4;
                    }
                }
                else
                {
                    comboBox1.SelectedIndex = 4;
                }
                set_visula_gigan();//이행 꼭 실행해야 함.
            }
            else if (tabControl_0.SelectedIndex == 2)
            {
                checkBox1_pulchigi.Visible = false;
                comboBox1.Visible = true;
                // The second week view offers 1 to 6 weeks and defaults to index 5, which is six
                // weeks.
                comboBox1.Items.Add("1 주");
                comboBox1.Items.Add("2 주");
                comboBox1.Items.Add("3 주");
                comboBox1.Items.Add("4 주");
                comboBox1.Items.Add("5 주");
                comboBox1.Items.Add("6 주");
                string ccc = inicls.IniControl.getIni(".\\ssj.ini", "ssset", "viewdate_idx2");
                if (ccc != "error")
                {
                    try
                    {
                        comboBox1.SelectedIndex = int.Parse(ccc);
                    }
                    catch
                    {
                        comboBox1.SelectedIndex = 5;
                    }
                }
                else
                {
                    comboBox1.SelectedIndex = 5;
                }
                set_visula_gigan();//이행 꼭 실행해야 함.
            }
            stok = tempppp;
        }
        /// <summary>
        /// Saves window position, size and maximized state as DWORD values under RegSetting in
        /// HKEY_CURRENT_USER.
        /// </summary>
        private void save_regi()
        {
            // A minimized window reports placeholder coordinates, so nothing is saved while
            // minimized.
            if (WindowState == FormWindowState.Minimized)
            {
                return;
            }
            try
            {
                Microsoft.Win32.RegistryKey dkey;
                // The key is opened writable and created if it does not exist. Any registry error
                // is swallowed by the outer catch.
                dkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegSetting, true);
                if (dkey == null)
                {
                    dkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegSetting);
                }
                int[] aaxxxxy;
                try
                {
                    int x = Location.X;
                    int y = Location.Y;
                    aaxxxxy = new int[] { x, y };
                }
                catch
                {
                    aaxxxxy = new int[] { 10, 10 };
                }
                int[] mysize = new int[] { Size.Width, Size.Height };
                dkey.SetValue("positionX", aaxxxxy[0], Microsoft.Win32.RegistryValueKind.DWord);
                dkey.SetValue("positionY", aaxxxxy[1], Microsoft.Win32.RegistryValueKind.DWord);
                dkey.SetValue("sizeX", mysize[0], Microsoft.Win32.RegistryValueKind.DWord);
                dkey.SetValue("sizeY", mysize[1], Microsoft.Win32.RegistryValueKind.DWord);
                // "max" is stored as 1 or 0, and load_regi reads it back with an int cast.
                if (WindowState == FormWindowState.Maximized)
                {
                    dkey.SetValue("max", 1, Microsoft.Win32.RegistryValueKind.DWord);
                }
                else
                {
                    dkey.SetValue("max", 0, Microsoft.Win32.RegistryValueKind.DWord);
                }
                dkey.Close();
            }
            catch
            {
                ;
            }
        }
        /// <summary>
        /// Restores window placement from RegSetting if that key exists. Each of the three parts is
        /// inside its own try block, so a bad value skips only that part.
        /// </summary>
        private void load_regi()
        {
            Microsoft.Win32.RegistryKey regKey;
            regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegSetting);//true는 수정 가능, false는 조회만
            if (regKey != null)
            { //창 원점, 크기 지정!
                int startPosition_Width = Screen.PrimaryScreen.Bounds.Width; //윈도우 사이즈 유지
                int startPosition_Height = Screen.PrimaryScreen.Bounds.Height;
                try
                {
                    int[] aaxxxxy = new int[] { 10, 10 }; ;
                    string aaaas = regKey.GetValue("positionX").ToString();
                    string aaaay = regKey.GetValue("positionY").ToString();
                    // Values of five or more characters are not parsed, and the position stays at
                    // 10,10. A missing value makes ToString throw and skips the position entirely.
                    if (aaaas.Length < 5 && aaaay.Length < 5)
                    {
                        aaxxxxy = new int[] { int.Parse(aaaas), int.Parse(aaaay) };
                    }
                    // X above 1600 or Y above 900 is reset to 10, so an X of 1700 becomes 10.
                    if (aaxxxxy[0] > 1600)
                    {
                        aaxxxxy[0] = 10;
                    }
                    if (aaxxxxy[1] > 900)
                    {
                        aaxxxxy[1] = 10;
                    }
                    // Manual placement is used only for positive coordinates inside the primary
                    // screen. Otherwise, such as for X = -8, the form is centered on its parent.
                    if (aaxxxxy[0] < startPosition_Width && aaxxxxy[1] < startPosition_Height && aaxxxxy[0] > 0 && aaxxxxy[1] > 0)
                    {
                        StartPosition = FormStartPosition.Manual;
                        Location = new Point(aaxxxxy[0], aaxxxxy[1]);
                    }
                    else
                    {
                        StartPosition = FormStartPosition.CenterParent;
                    }
                }
                catch
                {
                    ;
                }
                try
                {
                    string asix = regKey.GetValue("sizeX").ToString();
                    string asiy = regKey.GetValue("sizeY").ToString();
                    int[] aaxxxxy = new int[] { Width, Height };
                    // The size is applied only if each side is over 100 and smaller than the
                    // primary screen; otherwise the current Width and Height stay.
                    if (asix.Length < 5 && asiy.Length < 5)
                    {
                        aaxxxxy = new int[] { int.Parse(asix), int.Parse(asiy) };
                    }
                    if (aaxxxxy[0] < startPosition_Width && aaxxxxy[1] < startPosition_Height && aaxxxxy[0] > 100 && aaxxxxy[1] > 100)
                    {
                        Size = new Size(aaxxxxy[0], aaxxxxy[1]);
                    }
                }
                catch
                {
                    ;
                }
                try
                {
                    // A missing "max" value yields null, and the cast then throws into the empty
                    // catch, so the window keeps its normal state.
                    int max = (int)regKey.GetValue("max");
                    if (max == 1)
                    {
                        WindowState = FormWindowState.Maximized;
                    }
                }
                catch
                {
                    ;
                }
                regKey.Close();
            }
        }
        //일정 네비게이션 ▤
        private void pictureBox_undo_MouseEnter(object sender, EventArgs e)
        {
            // The back and next picture boxes swap between normal, hover and pressed images as the
            // mouse enters, leaves and presses.
            pictureBox_undo.Image = dravalio.schoolmaster.school_schedule.Properties.Resources.blue17_back_m;
        }

        private void pictureBox_undo_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_undo.Image = dravalio.schoolmaster.school_schedule.Properties.Resources.blue17_back;
        }

        private void pictureBox_undo_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBox_undo.Image = dravalio.schoolmaster.school_schedule.Properties.Resources.blue17_back_c;
        }

        private void pictureBox_undo_MouseUp(object sender, MouseEventArgs e)
        {
            pictureBox_undo.Image = dravalio.schoolmaster.school_schedule.Properties.Resources.blue17_back;
            // Navigation happens on mouse-up, after the normal image is restored, and the form's
            // opacity is then set to fully opaque.
            go_pre();
            this.Opacity = 1.0;
        }

        private void pictureBox_redo_MouseEnter(object sender, EventArgs e)
        {
            pictureBox_redo.Image = dravalio.schoolmaster.school_schedule.Properties.Resources.blue17_next_m;
        }

        private void pictureBox_redo_MouseLeave(object sender, EventArgs e)
        {
            pictureBox_redo.Image = dravalio.schoolmaster.school_schedule.Properties.Resources.blue17_next;
        }
        private void pictureBox_redo_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBox_redo.Image = dravalio.schoolmaster.school_schedule.Properties.Resources.blue17_next_c;
        }

        private void pictureBox_redo_MouseUp(object sender, MouseEventArgs e)
        {
            pictureBox_redo.Image = dravalio.schoolmaster.school_schedule.Properties.Resources.blue17_next;
            go_next();
            this.Opacity = 1.0;
        }
        /// <summary>
        /// Moves the picked date back one day, or back seven days when the tab titled "일정" is
        /// selected and view tab 2 is active.
        /// </summary>
        private void go_pre()
        {
            int day = -1;
            if (tabControl1.SelectedTab.Text == "일정" && tabControl_0.SelectedIndex == 2)
            {
                day = -1 * 7;
            }
            DateTime koko = dateTimePicker1.Value.AddDays(day);
            // A date before MinDate is not applied, and a warning popup is shown instead.
            if (DateTime.Compare(koko, dateTimePicker1.MinDate) >= 0)
            {
                dateTimePicker1.Value = koko;
            }
            else
            {
                show_popup_message("더 이상 이전 날짜로 변경할 수 없습니다.", kjuclass.Form1.image_selection.warring);
            }
        }
        /// <summary>
        /// Mirrors go_pre forward: one day or seven days, limited by MaxDate.
        /// </summary>
        private void go_next()
        {
            int day = 1;
            if (tabControl1.SelectedTab.Text == "일정" && tabControl_0.SelectedIndex == 2)
            {
                day = 1 * 7;
            }
            DateTime koko = dateTimePicker1.Value.AddDays(day);
            if (DateTime.Compare(koko, dateTimePicker1.MaxDate) <= 0)
            {
                dateTimePicker1.Value = koko;
            }
            else
            {
                show_popup_message("더 이상 다음 날짜로 변경할 수 없습니다.", kjuclass.Form1.image_selection.warring);
            }
        }
        //달력 레이블 표시관련▤
        private void start_web_load_thread()
        {
            // Background threads do not keep the process alive, so this loader ends with the
            // application.
            webthread = new System.Threading.Thread(loadweb_setlabel);
            webthread.IsBackground = true;
            webthread.Start();
        }
        private void loadweb_setlabel()
        {
            List<string> today_ss = new List<string>();
            string info = "";
            event_webthred a = new event_webthred(do_working_threadwork);
            // Control.Invoke runs do_working_threadwork on the UI thread, where form controls may
            // be touched, and the worker thread blocks until it finishes.
            Invoke(a, new object[] { today_ss, info });
        }
        private void do_working_threadwork(List<string> aaaa, string info)
        {
        }
        /// <summary>
        /// Reads a whole file as UTF-16 text, deletes it if its name contains "webdown", and
        /// returns its content in processed form.
        /// </summary>
        private string get_amfromfile(string filename)
        {
            string aa = "";
            // The using block closes the reader before the delete, so the file is not still held
            // open when File.Delete runs.
            using (StreamReader r = new StreamReader(filename, Encoding.Unicode))
            {
                aa = r.ReadToEnd();
            }
            try
            {
                // A failed delete is ignored, and the text already read is still returned.
                if (filename.Contains("webdown"))
                {
                    //파일 삭제.
                    File.Delete(filename);
                }
            }
            catch
            {
                ;
            }
            // Text starting with the five-character marker "ロヲレ98" is returned without the marker.
            // Any other text goes to get_amfromstring.
            if (aa.Length >= 5)
            {
                if (aa.Substring(0, 5) == "ロヲレ98")
                {
                    return aa.Substring(5);
                }
                else
                {
                    return get_amfromstring(aa);
                }
            }
            // Text shorter than five characters, including an empty file, also goes to
            // get_amfromstring.
            return get_amfromstring(aa);
        }
    }
}
