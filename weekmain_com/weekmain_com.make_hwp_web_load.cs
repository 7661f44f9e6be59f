/*
 * Handles the weekly-plan control's export, print and web-loading actions. Most button handlers
 * open a modal dialog, then reload settings from smm.ini and redraw the week by calling
 * load_smm_ini, set_dgiho and load_weekdata in that order. make_hwp writes the chosen tab and mode
 * to smm.ini before showing the export dialog, and can paste the clipboard text it leaves back
 * into the text area. Text helpers format entries, wrap long lines near 70 to 75 characters and
 * count the lines they produce, while row helpers map grid cell indexes to table row numbers.
 * Background threads fetch two texts from the web and hand them to the UI thread, and the undo and
 * redo lists cap how many backup snapshots stay on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Media;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster.week_allprint;
using dravalio.schoolmaster.hmake_week;

namespace weekmain_com
{
    public sealed partial class weekmain_com : UserControl
    {
        /// <summary>
        /// Stores a mode code and hjj in smm.ini, saves the current text, then runs the hmake_week
        /// Form1 dialog modally with this control's term, week, year, class and period;
        /// button3_Click passes 0 for tabPage1 and 1 for any other tab.
        /// </summary>
        void make_hwp(int hjj)
        {
            // Values 1, 2 and 3 become 1, 3 and 5 when checkBox2 is clear, and 2, 4 and 6 when it
            // is checked; any other value, such as 0, is stored unchanged. Example: hjj 2 with
            // checkBox2 checked stores "4" under tab2 and "2" under jj.
            string setjjs = hjj.ToString();
            if (setjjs == "1") {
                if (checkBox2.Checked) setjjs = "2";
            }
            else if (setjjs == "2") {
                if (checkBox2.Checked) setjjs = "4";
                else setjjs = "3";
            }
            else if (setjjs == "3") {
                if (checkBox2.Checked) setjjs = "6";
                else setjjs = "5";
            }
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\smm.ini", "jugan", "tab2", setjjs);
            dravalio.schoolmaster.inicls.IniControl.setIni(".\\smm.ini", "jugan", "jj", hjj.ToString());
            // Saves the current text before the dialog runs; the same save is repeated after a
            // clipboard paste below.
            save_junbimul_gajungtongsin(false);
            dravalio.schoolmaster.hmake_week.Form1 hm_week = new dravalio.schoolmaster.hmake_week.Form1();
            // Only the first character of comboBox2's text is passed as the term, so the combo
            // text must not be empty here.
            hm_week.Week_hakgi = comboBox2.Text[0].ToString();
            hm_week.Week_weekt = CurrentWeekNumber.ToString();
            hm_week.Week_autodownga = true;   //자료실 다운
            hm_week.Week_button_visual = true;  //버튼 보임
            hm_week.Week_syear = ayear;
            hm_week.Week_aban = aban;
            hm_week.Week_gigan = label_weekday.Text;
            hm_week.Week_adjust_height = true;
            hm_week.Week_dbpath = "";
            hm_week.Week_savefilename = "";
            hm_week.Week_yangsicmy = true;
            hm_week.Week_copy_clipboard_gajungtong = checkBox3.Checked;
            hm_week.Week_mainform = true;
            hm_week.Week_jj = hjj;
            hm_week.ShowDialog();
            // The change flag is read while the dialog object is still undisposed.
            text_changed_gajungtongsin = hm_week.Week_gat_changed;
            hm_week.Dispose();
            // Only when clipboard copying was requested and the dialog reports a change is the
            // clipboard text loaded through input_textbox_ga and saved again; otherwise the text
            // area is left as it was.
            if (checkBox3.Checked && text_changed_gajungtongsin)
            {
                string ncbdt = Clipboard.GetText();
                input_textbox_ga(ncbdt);
                save_junbimul_gajungtongsin(false);
            }
        }
        /// <summary>
        /// Term code is "1" unless comboBox2 index 1 is selected ("2"), and tab code is "0" unless
        /// tabControl1 index 1 is selected ("1"); with the week index these configure pop_manyweek,
        /// and after it closes the same reload sequence as button46_Click runs.
        /// </summary>
        private void button47_Click(object sender, EventArgs e)
        {
            string strhakgi = "1";
            if (comboBox2.SelectedIndex == 1) strhakgi = "2";
            string strJj = "0";
            if (tabControl1.SelectedIndex == 1) strJj = "1";
            dravalio.schoolmaster.hmake_week.pop_manyweek tempform =
                    new dravalio.schoolmaster.hmake_week.pop_manyweek
                    {
                        Hakgi_com = strhakgi,
                        Jj_com = strJj,
                        Weektidx_com = comboBox1.SelectedIndex
                    };
            tempform.ShowDialog();
            load_smm_ini();  // 현재 주간 정보를 다시 불러옴
            set_dgiho();
            load_weekdata();  //화면 갱신
            return;
        }

        /// <summary>
        /// When SmHelper.reg_user_not returns true, only a warning popup is shown and no dialog
        /// opens. Otherwise week_allprint Form1 gets the term from get_hakgi and the week index,
        /// and the view is reloaded after it closes.
        /// </summary>
        private void button46_Click(object sender, EventArgs e)
        {
            if (SmHelper.reg_user_not()) {
                show_popup_message("본메뉴는 정식 사용자만 가능합니다.", dravalio.schoolmaster.kjuclass.Form1.image_selection.Warning);
                return;
            }
            dravalio.schoolmaster.week_allprint.Form1 tempform =
                        new dravalio.schoolmaster.week_allprint.Form1
                        {
                            Hakgi_com = get_hakgi(),
                            Weektidx_com = comboBox1.SelectedIndex
                        };
            tempform.ShowDialog();
            load_smm_ini();  // 현재 주간 정보를 다시 불러옴
            set_dgiho();
            load_weekdata();  //화면 갱신
        }

        /// <summary>
        /// IsHmlPrint chooses between the make_hml*_new methods and make_hwp; in both branches
        /// tabPage1 selects the first variant and any other tab the second, and the wait cursor is
        /// set before the call.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (IsHmlPrint)
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (tabControl1.SelectedTab == tabPage1) make_hml1_new();
                else make_hml2_new();
            }
            else
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (tabControl1.SelectedTab == tabPage1) make_hwp(0);
                else make_hwp(1);
            }
        }

        /// <summary>
        /// Returns a two-element array of line count and day code. The day code follows the tens
        /// digit: 0 to 9 give "1", 10 to 19 "2", 20 to 29 "3", 30 to 39 "5", 40 to 49 "6" and 50 to
        /// 59 "7", so "4" is never produced. An idx of 60 or more, or a negative one, leaves the
        /// day code empty.
        /// </summary>
        private string[] conv_jujae_rc(int idx)
        {
            int linesu = 0;
            if (checkBox7.Checked) linesu = 1;
            string yaju = "";
            if (idx < 10)
            {
                yaju = "1";
            }
            else if (idx < 20)
            {
                yaju = "2";
            }
            else if (idx < 30)
            {
                yaju = "3";
            }
            else if (idx < 40)
            {
                yaju = "5";
            }
            else if (idx < 50)
            {
                yaju = "6";
            }
            else if (idx < 60)
            {
                yaju = "7";
            }
            // Index 0 gives the same 4 as the modulo branch would, so both paths agree. In general
            // linesu = 4 + 3 × (idx % 10), plus 1 when checkBox7 is checked. Example: idx 15 gives
            // gosi 5, so 19, and day code "2". With checkBox7 it gives 20.
            if (idx == 0)
            {
                linesu += 4;
            }
            else
            {
                // A negative idx gives a negative remainder that matches no branch, so linesu
                // stays at 0, or 1 with checkBox7.
                int gosi = idx % 10;
                if (gosi == 0) linesu += 4;
                else if (gosi == 1) linesu += 7;
                else if (gosi == 2) linesu += 10;
                else if (gosi == 3) linesu += 13;
                else if (gosi == 4) linesu += 16;
                else if (gosi == 5) linesu += 19;
                else if (gosi == 6) linesu += 22;
                else if (gosi == 7) linesu += 25;
                else if (gosi == 8) linesu += 28;
                else if (gosi == 9) linesu += 31;
            }
            string[] rets = { linesu.ToString(), yaju };
            return rets;
        }
        /// <summary>
        /// Returns two parallel lists: target row numbers for Gold-highlighted cells, and a count
        /// value for each (30, 31 or 32). WeekTables2 is read in six blocks of ten cells, so it
        /// needs at least 60 entries. yuil_maxgosi needs at least six entries.
        /// </summary>
        private List<int>[] get_jujae_y2_rowaddridx(int[] yuil_maxgosi, bool addmorning)
        {
            // eachjcnt is a fixed offset of 3 added to every row. Example for the first block with
            // addmorning false: a Gold cell at index 0 gives row 3 and count 30, and one at index
            // 2 gives row 5 and count 31; with addmorning index 2 gives row 6 and count 31.
            int eachjcnt = 3;
            List<int> retrows = new List<int>();
            List<int> retrowcnts = new List<int>();
            int bgx = 0; int bgszsum = 0;
            // Each day's block ends at the next multiple of 10. bgx carries the previous block's
            // end into the next pass of the outer loop.
            int[] whichx = { 10, 20, 30, 40, 50, 60 };
            for (int xxx = 0; xxx < whichx.Length; xxx++)
            {
                // gosi restarts at 0 for each block, so it is the position within the day, and
                // bgszsum is the sum of yuil_maxgosi for the earlier days. Example:
                // yuil_maxgosi[0] is 6 and cell 12 is Gold with addmorning false, so gosi 2 gives
                // row 2 + 3 + 6 = 11 and count 31; cell 10 would give row 9 and count 32.
                int yy = bgx;
                int gosi = 0;
                while (yy < whichx[xxx])
                {
                    if (WeekTables2[yy].Textbox1_Backcolor == Color.Gold)
                    {
                        // In the first block bgx is 0, so yy equals the position within the day
                        // and is used directly.
                        if (xxx == 0)
                        {
                            if (addmorning)
                            {
                                retrows.Add((yy + 1) + eachjcnt);
                                retrowcnts.Add(31);
                            }
                            else
                            {
                                retrows.Add(yy + eachjcnt);
                                if (yy == 0) retrowcnts.Add(30);
                                else retrowcnts.Add(31);
                            }
                        }
                        else
                        {
                            if (addmorning)
                            {
                                retrows.Add((gosi + eachjcnt + 1) + bgszsum);
                                retrowcnts.Add(31);
                            }
                            else
                            {
                                retrows.Add(gosi + eachjcnt + bgszsum);
                                if (gosi == 0) retrowcnts.Add(32);
                                else retrowcnts.Add(31);
                            }
                        }
                    }
                    yy++;
                    gosi++;
                }
                bgx = whichx[xxx];
                bgszsum = bgszsum + yuil_maxgosi[xxx];
            }
            return new List<int>[] { retrows, retrowcnts };
        }
        /// <summary>
        /// Each entry is split on 'レ'; entries with fewer than four parts are skipped and add no
        /// lines. The rest read 《p0》p1 ☞ p2 (p3). Under 75 characters this is one line. Otherwise,
        /// if the text without the bracketed part is under 70, that part moves to an indented
        /// second line. Failing both, a break is inserted at the first space at or after index 70.
        /// Every wrapped entry counts as two lines, and linenum returns the total.
        /// </summary>
        private string get_suhnae(List<string> suhlist, out int linenum)
        {
            string ret = "";
            int linecnt = 0;
            // Line break followed by seven spaces, used to indent continuation lines.
            string strLnspc = "\r\n       ";
            foreach (string aa in suhlist)
            {
                string[] tempstr = aa.Split('レ');
                if (tempstr.Length >= 4)
                {
                    string aa1 = "《" + tempstr[0] + "》" +
                        tempstr[1] + " ☞ " + tempstr[2] + " (" + tempstr[3] + ")";
                    if (aa1.Length < 75)
                    {
                        ret += aa1 + "\r\n";
                        linecnt++;
                    }
                    else
                    {
                        string aa0 = "《" + tempstr[0] + "》" +
                        tempstr[1] + " ☞ " + tempstr[2];
                        if (aa0.Length < 70)
                        {
                            ret += aa0 + strLnspc + "(" + tempstr[3] + ")" + "\r\n";
                            linecnt += 2;
                        }
                        else
                        {
                            // The search starts at index 70, so the first line keeps at least 70
                            // characters; if no space follows, aa1 stays on one line but is still
                            // counted as two.
                            for (int bb = 70; bb < aa1.Length; bb++)
                            {
                                if (aa1[bb].ToString() == " ")
                                {
                                    aa1 = aa1.Insert(bb, strLnspc);
                                    break;
                                }
                            }
                            ret += aa1 + "\r\n";
                            linecnt += 2;
                        }
                    }
                }
            }
            linenum = linecnt;
            // Removes the final line break so the caller gets no trailing empty line.
            return ret.TrimEnd('\n').TrimEnd('\r');
        }
        /// <summary>
        /// Same entry format as get_suhnae, but with no wrapping and no line count.
        /// </summary>
        private string get_suhnae_old(List<string> suhlist)
        {
            string ret = "";
            foreach (string aa in suhlist) {
                string[] tempstr = aa.Split('レ');
                if (tempstr.Length >= 4)
                {
                    ret += "《" + tempstr[0] + "》" +
                        tempstr[1] + " ☞ " + tempstr[2] + " (" + tempstr[3] + ")\r\n";
                }
            }
            return ret.TrimEnd('\n').TrimEnd('\r');
        }
        /// <summary>
        /// Normalises CRLF to LF and splits into lines. A line under 75 characters, including an
        /// empty one, is kept and counts one. A longer line is cut repeatedly at the first space at
        /// or after index 70, each piece followed by a break and two spaces of indent. Example: a
        /// 160-character line with spaces at 72 and 150 yields pieces of 72, 77 and 9 characters,
        /// adding 3 to linenum.
        /// </summary>
        private string get_gajung_linenum(string nae, out int linenum)
        {
            List<string> retlist = new List<string>();
            string[] strlist = nae.Replace("\r\n", "\n").Split('\n');
            string strBlank = "\r\n  ";
            linenum = 0;
            foreach (string aa in strlist)
            {
                string strplus = "";
                if (aa.Length < 75)
                {
                    linenum++;
                    retlist.Add(aa);
                }
                else
                {
                    string ddd = aa;
                    do
                    {
                        bool findspc = true;
                        if (ddd.Length >= 70)
                        {
                            for (int bb = 70; bb < ddd.Length; bb++)
                            {
                                if (ddd[bb].ToString() == " ")
                                {
                                    strplus += ddd.Substring(0, bb) + strBlank;
                                    linenum++;
                                    // Continues with the text after the space, trimmed, so the
                                    // next piece starts without leading blanks.
                                    if (ddd.Length > bb) ddd = ddd.Substring(bb+1).Trim();
                                    findspc = false;
                                    break;
                                }
                            }
                        }
                        // Also exits when no space was found at or after index 70, leaving the
                        // rest as one long line.
                        if (ddd.Length <= 75 || findspc) break;
                    } while (true);
                    strplus += ddd;
                    retlist.Add(strplus.TrimEnd().TrimEnd('\n').TrimEnd('\r'));
                    linenum++;
                }
            }
            string ret = "";
            foreach (string aa in retlist)
            {
                ret += aa + "\r\n";
            }
            return ret.TrimEnd().TrimEnd('\n').TrimEnd('\r');
        }

        /// <summary>
        /// Opens pop_printform; on OK it splits both setting strings on 'ロ', shows the first value
        /// in label15 and label19, and reloads the dependent settings. The week is redrawn only
        /// when load_hakja_name returns true or when the ini flag and yunchasi_fix disagree.
        /// </summary>
        private void button43_Click(object sender, EventArgs e)
        {
            bool change_jugan = false;
            pop_printform fm2 = new pop_printform();
            if (fm2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                weekprint_set = fm2.Week_print_set.Split('ロ');
                weekprint_set_time = fm2.Week_print_set_time.Split('ロ');
                label15.Text = label19.Text = weekprint_set[0];
                load_guljae_info();
                set_hwp_gajungtong_page_refresh();
                set_dgiho();
                load_hmlset();
                if (load_hakja_name()) change_jugan = true;
            }
            fm2.Dispose();
            // This check runs after the dialog closes whatever its result, so a mismatch between
            // the ini value "1" and yunchasi_fix alone forces a reload; any value other than "1"
            // counts as off.
            if (IniControl.getIni(".\\printhml.ini", "set", "yunchasifix") == "1")
            {
                if (!yunchasi_fix) change_jugan = true;
            }
            else
            {
                if (yunchasi_fix) change_jugan = true;
            }
            if (change_jugan) load_weekdata();
        }

        /// <summary>
        /// Chooses between two layouts. When toyoilis is 5 and is_sup_toyuil returns false, the
        /// sixth column is hidden (the controls ending in 6, WeekTables 50 to 59, label42 and
        /// textBox24) and five columns 133 pixels wide are placed 135 apart from x 166. Otherwise
        /// six columns 105 wide are placed 107 apart from x 138. Both branches set the same
        /// controls, so either call fully restores its layout.
        /// </summary>
        void set_toyoil_visual()
        {
            if (toyoilis == 5 && !is_sup_toyuil())
            {
                label_6.Visible = false; textBox12.Visible = false; textBox_jj6.Visible = false;
                textBox_j6.Visible = false; textBoxb_6.Visible = false;
                for (int aa = 50; aa < 60; aa++)
                {
                    WeekTables[aa].Visible = false;
                }
                // Only WeekTables 10 to 49 are moved here, ten rows per column, each 110 pixels
                // lower; example: WeekTables[12] goes to (166, 221) since 1 + 2 × 110 = 221.
                int cnt = 10; int tp = 1;
                while (cnt < 20)
                {
                    WeekTables[cnt].Location = new Point(166, tp);
                    WeekTables[cnt+10].Location = new Point(301, tp);
                    WeekTables[cnt+20].Location = new Point(436, tp);
                    WeekTables[cnt+30].Location = new Point(571, tp);
                    cnt++; tp += 110;
                }
                // Only tables 0 to 49 are resized in this branch, because 50 to 59 are hidden.
                for (int aa = 0;aa < 50; aa++)
                {
                    WeekTables[aa].Con_size = 131;
                    WeekTables[aa].Size = new Size(133, 108);
                }
                label_5.Size = label_4.Size = label_3.Size = label_2.Size = label_1.Size = new Size(133, 26);
                label_2.Location = new Point(167, 79);
                label_3.Location = new Point(302, 79);
                label_4.Location = new Point(437, 79);
                label_5.Location = new Point(572, 79);
                textBox11.Size = textBox10.Size = textBox9.Size = textBox8.Size = textBox7.Size = new Size(133, 53);
                textBox8.Location = textBox_jj2.Location = textBoxb_2.Location = label38.Location = new Point(166, 1);
                textBox9.Location = textBox_jj3.Location = textBoxb_3.Location = label39.Location = new Point(301, 1);
                textBox10.Location = textBox_jj4.Location = textBoxb_4.Location = label40.Location = new Point(436, 1);
                textBox11.Location = textBox_jj5.Location = textBoxb_5.Location = label41.Location = new Point(571, 1);
                textBox_jj5.Size = textBox_jj4.Size = textBox_jj3.Size = textBox_jj2.Size = textBox_jj1.Size
                    = new Size(133, 108);
                textBox_j5.Size = textBox_j4.Size = textBox_j3.Size = textBox_j2.Size = textBox_j1.Size
                    = new Size(133, 90);
                textBox_j2.Location = new Point(166, 126);
                textBox_j3.Location = new Point(301, 126);
                textBox_j4.Location = new Point(436, 126);
                textBox_j5.Location = new Point(571, 126);
                textBoxb_5.Size = textBoxb_4.Size = textBoxb_3.Size = textBoxb_2.Size = textBoxb_1.Size
                    = new Size(133, 75);
                set_position_panels_all2();
                label42.Visible = false; textBox24.Visible = false;
                label41.Size = label40.Size = label39.Size = label38.Size = label37.Size = new Size(133, 20);
                textBox23.Size = textBox22.Size = textBox21.Size = textBox20.Size = textBox19.Size
                    = new Size(133, 75);
                textBox20.Location = new Point(166, 22);
                textBox21.Location = new Point(301, 22);
                textBox22.Location = new Point(436, 22);
                textBox23.Location = new Point(571, 22);
            }
            else
            {
                label_6.Visible = true; textBox12.Visible = true; textBox_jj6.Visible = true;
                textBox_j6.Visible = true; textBoxb_6.Visible = true;
                for (int aa = 50; aa < 60; aa++)
                {
                    WeekTables[aa].Visible = true;
                }
                int cnt = 10; int tp = 1;
                while (cnt < 20)
                {
                    WeekTables[cnt].Location = new Point(138, tp);
                    WeekTables[cnt + 10].Location = new Point(245, tp);
                    WeekTables[cnt + 20].Location = new Point(352, tp);
                    WeekTables[cnt + 30].Location = new Point(459, tp);
                    cnt++; tp += 110;
                }
                // All 60 tables are resized here because the sixth column is shown again.
                for (int aa = 0; aa < 60; aa++)
                {
                    WeekTables[aa].Con_size = 103;
                    WeekTables[aa].Size = new Size(105, 108);
                }
                label_5.Size = label_4.Size = label_3.Size = label_2.Size = label_1.Size = new Size(105, 26);
                label_2.Location = new Point(139, 79);
                label_3.Location = new Point(246, 79);
                label_4.Location = new Point(353, 79);
                label_5.Location = new Point(460, 79);
                textBox11.Size = textBox10.Size = textBox9.Size = textBox8.Size = textBox7.Size = new Size(105, 53);
                textBox8.Location = textBox_jj2.Location = textBoxb_2.Location = label38.Location = new Point(138, 1);
                textBox9.Location = textBox_jj3.Location = textBoxb_3.Location = label39.Location = new Point(245, 1);
                textBox10.Location = textBox_jj4.Location = textBoxb_4.Location = label40.Location = new Point(352, 1);
                textBox11.Location = textBox_jj5.Location = textBoxb_5.Location = label41.Location = new Point(459, 1);
                textBox_jj5.Size = textBox_jj4.Size = textBox_jj3.Size = textBox_jj2.Size = textBox_jj1.Size
                    = new Size(105, 108);
                textBox_j5.Size = textBox_j4.Size = textBox_j3.Size = textBox_j2.Size = textBox_j1.Size
                    = new Size(105, 90);
                textBox_j2.Location = new Point(138, 126);
                textBox_j3.Location = new Point(245, 126);
                textBox_j4.Location = new Point(352, 126);
                textBox_j5.Location = new Point(459, 126);
                textBoxb_5.Size = textBoxb_4.Size = textBoxb_3.Size = textBoxb_2.Size = textBoxb_1.Size
                    = new Size(105, 75);
                set_position_panels_all2();
                label42.Visible = true; textBox24.Visible = true;
                label41.Size = label40.Size = label39.Size = label38.Size = label37.Size = new Size(105, 20);
                textBox23.Size = textBox22.Size = textBox21.Size = textBox20.Size = textBox19.Size
                    = new Size(105, 75);
                textBox20.Location = new Point(138, 22);
                textBox21.Location = new Point(245, 22);
                textBox22.Location = new Point(352, 22);
                textBox23.Location = new Point(459, 22);
            }
        }
        /// <summary>
        /// Shows a modal one-button popup placed at the mouse position and disposes it after it
        /// closes; its result is not used.
        /// </summary>
        private void show_popup_message(string aa, dravalio.schoolmaster.kjuclass.Form1.image_selection icon)
        {
            var fm2 = new dravalio.schoolmaster.kjuclass.Form1(1, true, aa, "확 인", "아니오", "취소", dravalio.schoolmaster.kjuclass.Form1.poptext_aligion.Left)
            {
                kju_margin_x = 20,
                kju_image_view = true,
                kju_image_size = new Size(40, 40),
                kju_image = icon,
                kju_Parent_location = MousePosition,
                kju_Parent_size = new Size(0, 0),
                kju_X_move = -10
            };
            fm2.ShowDialog();
            fm2.Dispose();
        }
        /// <summary>
        /// Maps Yes to 1, No to 2 and Cancel to 3; any other dialog result keeps the default 2, the
        /// same as No.
        /// </summary>
        private int show_select_message(int button_num, string aa, dravalio.schoolmaster.kjuclass.Form1.image_selection icon)
        {
            int retnum = 2;
            var fm2 = new dravalio.schoolmaster.kjuclass.Form1(button_num, true, aa, "예", "아니오", "취소", dravalio.schoolmaster.kjuclass.Form1.poptext_aligion.Left);
            fm2.kju_margin_x = 20;
            fm2.kju_image_view = true;
            fm2.kju_image_size = new Size(40, 40);
            fm2.kju_image = icon;
            fm2.kju_Parent_location = MousePosition;
            fm2.kju_Parent_size = new Size(0, 0);
            fm2.kju_X_move = -10;
            DialogResult result2 = fm2.ShowDialog();
            
            if (result2 == DialogResult.Yes) { retnum = 1; }
            else if (result2 == DialogResult.No) { retnum = 2; }
            else if (result2 == DialogResult.Cancel) { retnum = 3; }
            fm2.Dispose();
            return retnum;
        }

        /// <summary>
        /// Returns at once when offline. The value "※" acts as a marker: while hakweburl_load holds
        /// it, get_hak_uri is not called again, and when get_hak_uri returns it, no thread is
        /// started. A previous thread still running is stopped before the new background thread
        /// starts.
        /// </summary>
        void load_fromweb_thread()
        {
            if (!IsConnectedToInternet()) return;
            if (hakweburl_load != "※")
            {
                hakweburl_load = get_hak_uri(jiyuk, ahak);
            }
            if (hakweburl_load == "※") return;

            if (this.mythread != null)
            {
                if (this.mythread.IsAlive)
                    this.mythread.Abort();
            }
            this.mythread = new Thread(load_fromweb);
            this.mythread.IsBackground = true;
            this.mythread.Start();
        }
        /// <summary>
        /// Runs both fetches one after the other on the worker thread.
        /// </summary>
        void load_fromweb()
        {
            load_gongu_hak();
            load_gongu_year();
        }
        private void load_gongu_hak()
        {
            try
            {
                string uri1 = "http://" + hakweburl_load + "/gajung" + comboBox2.Text[0].ToString() +
                    "/h/" + CurrentWeekNumber.ToString() + ".txt";
                string str1 = "";
                System.Net.WebClient wc1 = new System.Net.WebClient();
                using (System.IO.Stream stream = wc1.OpenRead(uri1))
                using (System.IO.StreamReader sr = new System.IO.StreamReader(stream, Encoding.Default))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        str1 += line + "\r\n";
                    }
                }
                if (tabControl1.SelectedTab == tabPage1) textBox_gajung1a.Text = str1;
                else textBox_gajung2a.Text = str1;
            }
            catch { }
        }
        /// <summary>
        /// Same as load_gongu_hak but reads the /y{ayear}/ path and fills the second text box of
        /// the active tab.
        /// </summary>
        private void load_gongu_year()
        {
            try
            {
                string uri2 = "http://" + hakweburl_load + "/gajung" + comboBox2.Text[0].ToString() +
                    "/y" + ayear + "/" + CurrentWeekNumber.ToString() + ".txt";
                string str2 = "";
                System.Net.WebClient wc1 = new System.Net.WebClient();
                using (System.IO.Stream stream = wc1.OpenRead(uri2))
                using (System.IO.StreamReader sr = new System.IO.StreamReader(stream, Encoding.Default))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        str2 += line + "\r\n";
                    }
                }
                if (tabControl1.SelectedTab == tabPage1) textBox_gajung1b.Text = str2;
                else textBox_gajung2b.Text = str2;
            }
            catch { }
        }
        /// <summary>
        /// Stops a running webthread first, ignoring any exception from that step, and starts a new
        /// one only when both loadfromweb_gajung and isreguser are true. load_web_filename is set
        /// before the start so the worker reads it; example: comboBox2 text starting with "2" and
        /// comboBox1 index 3 give "2-4".
        /// </summary>
        public void start_web_load_thread()
        {
            if (!IsConnectedToInternet()) return;
            try
            {
                if (webthread.IsAlive) webthread.Abort();
            }
            catch { }
            if (loadfromweb_gajung && isreguser)
            {
                load_web_filename = comboBox2.Text[0].ToString() + "-" + get_week1st().ToString();
                webthread = new Thread(loadweb_setlabel);
                webthread.IsBackground = true;
                webthread.Start();
            }
        }

        /// <summary>
        /// Converts the zero-based week index to a one-based week number.
        /// </summary>
        private int get_week1st()
        {
            return (comboBox1.SelectedIndex + 1);
        }
        /// <summary>
        /// Fetches two UTF-8 texts, jugan/{term}/ga0/{name} and jugan/{term}/ga{ayear}/{name},
        /// then, when down_timeset is false, stores a timeset line in weektable.ini. Both texts are
        /// joined with 'ヲ' and passed to do_working_threadwork on the UI thread.
        /// </summary>
        void loadweb_setlabel()
        {
            dravalio.web_hamsu.Form1 fm_web = new dravalio.web_hamsu.Form1(1);
            string f1 = load_web_filename;
            string ff1 = "jugan/" + get_hakgi() + "/ga0/" + f1;
            string cc1 = "";
            cc1 = fm_web.get_web_textfile(ff1, Encoding.UTF8);
            // A reply of "ロ", or one longer than 100 characters starting with HTTP404_error,
            // becomes empty; the length test keeps Substring(0, 13) from running on short replies.
            if (cc1 == "ロ" || (cc1.Length > 100 && cc1.Substring(0, 13) == "HTTP404_error"))
            {
                cc1 = "";
            }
            string ff2 = "jugan/" + get_hakgi() + "/ga" + ayear + "/" + f1;
            string cc2 = "";
            cc2 = fm_web.get_web_textfile(ff2, Encoding.UTF8);
            if (cc2 == "ロ" || (cc2.Length > 100 && cc2.Substring(0, 13) == "HTTP404_error"))
            {
                cc2 = "";
            }
            if (!down_timeset)
            {
                string ttt = fm_web.read_web_textfile_nae("now/timeset");
                string[] nnn = ttt.Split('よ');
                // With six or more 'よ' parts the entry at ayear minus one is used, so ayear "3"
                // picks nnn[2]; it is stored only if it splits into at least 20 'ロ' parts.
                // Otherwise the whole text is stored when it has 20 or more parts.
                if (nnn.Length >= 6)
                {
                    int cyear = int.Parse(ayear)-1;
                    string[] nnn2 = nnn[cyear].Split('ロ');
                    if (nnn2.Length >= 20)  //맨뒤만 공백일 경우처리
                    {
                        IniControl.setIni(".\\weektable.ini", "weektable", "timeset", nnn[cyear]);
                    }
                }
                else if (ttt.Split('ロ').Length >= 20)  //맨뒤만 공백일 경우처리
                {
                    IniControl.setIni(".\\weektable.ini", "weektable", "timeset", ttt);
                }
                // Written whether or not a timeset value was stored above.
                IniControl.setIni(".\\weektable.ini", "set", "timedown", "1");
            }
            fm_web.Dispose();
            string bbb = cc1 + "ヲ" + cc2;
            event_webthred ew1 = new event_webthred(do_working_threadwork);
            // Invoke blocks this worker until the text boxes on the UI thread are filled; a closed window takes none.
            try { this.Invoke(ew1, new object[] { bbb }); } catch (Exception e) when (e is InvalidOperationException || IsDisposed || Disposing) { }
        }
        /// <summary>
        /// Runs on the UI thread and splits on 'ヲ', putting the first part in the first text box
        /// and the second in the second text box of the active tab.
        /// </summary>
        void do_working_threadwork(string aaa)
        {
            string[] vv = aaa.Split('ヲ');
            if (tabControl1.SelectedTab == tabPage1)
            {
                textBox_gajung1a.Text = vv[0];
                textBox_gajung1b.Text = vv[1];
            }
            else
            {
                textBox_gajung2a.Text = vv[0];
                textBox_gajung2b.Text = vv[1];
            }
        }

        /// <summary>
        /// Returns true for exactly four subject codes; conv_tong maps three of them to "통" and
        /// returns every other value unchanged.
        /// </summary>
        bool istonghapsubj(string subj)
        {
            if (subj == "통" || subj == "바" || subj == "슬" || subj == "즐") return true;
            return false;
        }
        string conv_tong(string subj)
        {
            if (subj == "바" || subj == "슬" || subj == "즐") return "통";
            return subj;
        }

        /// <summary>
        /// Empties all six undo and redo stacks and refreshes the buttons, then deletes and
        /// recreates back_dir, ignoring file errors. backup_first_db runs last, after the directory
        /// has been emptied and recreated.
        /// </summary>
        void clear_undoredo_stack()
        {
            stack_re2.Clear(); stack_re3c.Clear(); stack_re3r.Clear();
            stack_un2.Clear(); stack_un3c.Clear(); stack_un3r.Clear();
            set_undo_redo_button();
            try
            {
                if (Directory.Exists(back_dir)) Directory.Delete(back_dir, true);
                Directory.CreateDirectory(back_dir);
            }
            catch { }
            backup_first_db();
        }
        /// <summary>
        /// Appends the serial; once the list exceeds db_saved_maxinum, files named back_dir +
        /// serial + "_" + i for each index of backup_file_arr are deleted for the oldest serial,
        /// which is then dropped. Example: three backup files and oldest serial 5 delete 5_0, 5_1
        /// and 5_2. back_dir is joined directly, so it must end with a path separator.
        /// </summary>
        void push_undo(int db_serial)
        {
            undo_db.Add(db_serial);
            if (undo_db.Count > db_saved_maxinum)
            {
                for (int i = 0; i < backup_file_arr.Length; i++)
                {
                    File.Delete(back_dir + undo_db[0].ToString() + "_" + i.ToString());
                }
                undo_db.RemoveAt(0);
            }
        }
        /// <summary>
        /// Same capping as push_undo, applied to the redo list and its backup files.
        /// </summary>
        void push_redo(int db_serial)
        {
            redo_db.Add(db_serial);
            if (redo_db.Count > db_saved_maxinum)
            {
                for (int i = 0; i < backup_file_arr.Length; i++)
                {
                    File.Delete(back_dir + redo_db[0].ToString() + "_" + i.ToString());
                }
                redo_db.RemoveAt(0);
            }
        }
    }
}
