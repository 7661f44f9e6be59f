/*
 * Builds four grid views of one shared list of schedule posts: a list grouped by category
 * (iGrid1), the same list with a per-date period chart (iGrid1c), a monthly calendar (iGrid1c2)
 * and a list chosen for replying (iGrid_reply). Each loader first calls load_ww_iljung_fromweb and
 * then returns without change if its grid already has rows, so a grid must be emptied before it
 * can be rebuilt. The list loaders split each ww_iljung record on 'レ' and filter it by the radio
 * buttons, the period and the aa_hide/aa_done sets. They emit rows grouped by consecutive
 * category, pad each group, add a thin separator row and merge column 0. The calendar loader lays
 * out arrays that set_cd2_ymd_nae prepares, and every loader brackets its work in
 * BeginUpdate/EndUpdate inside try/finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TenTec.Windows.iGridLib;
using System.Drawing;
using System.Drawing.Drawing2D;
using dravalio.schoolmaster;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills iGrid1 with the filtered posts grouped by category. In every row c8 holds either
        /// the post number or "-1" for padding and separator rows. c10 holds "1" when a route title
        /// is shown, "0" for plain and padding rows and "2" for separators. set_g1_view runs only
        /// when the build gets past the early returns.
        /// </summary>
        private void load_injung_gd1() //iGrid1 - 일정 새로고침
        {
            // This runs before the early returns, so ww_iljung is refreshed on every call, even
            // when the grid is left untouched.
            load_ww_iljung_fromweb();

            // A grid that already has rows counts as built. drow_num below starts at -1 and
            // follows row indices only because the grid is known to be empty at this point.
            if (iGrid1.Rows.Count != 0) return;
            if (ww_iljung.Count == 0) return;
            // Redraw is suspended while rows are added. The finally block makes sure EndUpdate
            // runs even if something below throws.
            iGrid1.BeginUpdate();
            try
            {
                // Both variables start at the same sentinel. While beforebunryu still equals
                // endbunryu no group has been opened, and the group-change test and the check
                // after the loop both rely on that.
                string endbunryu = "erfsdfewfsdfeerece";
                string beforebunryu = "erfsdfewfsdfeerece";
                // drow_num is the index of the last added row (-1 means none). drow_num2 counts
                // the post rows in the current group and sets how much padding the group gets when
                // it closes.
                int drow_num = -1;
                int drow_num2 = 0;

                for (int i = 0; i < ww_iljung.Count; i++)
                {
                    // A record with fewer than 14 fields makes the ss[...] reads below throw
                    // IndexOutOfRangeException, and nothing in this method catches it.
                    string[] ss = ww_iljung[i].Split('レ');

                    //ss[0] 작성순서
                    //ss[1] 분류
                    //ss[2] 글고유번호
                    //ss[3] 글공개대상
                    //ss[4] 글제목
                    //ss[5] 글동선제목
                    //ss[6] 첨부파일
                    //ss[7] 글쓴이
                    //ss[8] 기간
                    //ss[9] 글본문
                    //ss[10] 조회수
                    //ss[11] 색코
                    //ss[12] 과목
                    //ss[13] 중요공지 - 0일반, 1중요

                    if (radioButton_iljung3.Checked==false && ss[7] != aa_name && !((radioButton_iljung1.Checked && ismy(ss[7],ss[3],ss[12]))))
                    { //내글&학사일정 아니면 pass
                    }
                    else if (get_giganok2(ss[8]) == "0")
                    {  //기간 값 없으면 패스
                    }
                    else
                    {//출력~~~~
                        // A record gets this far if radioButton_iljung3 is checked, if its author
                        // equals aa_name, or if radioButton_iljung1 is checked and ismy accepts
                        // it; get_giganok2 must also not return "0". A post counts as done when it
                        // is in aa_done or flagged important (ss[13] == "1").
                        bool donebool = false;
                        bool hidebool = false;
                        if (aa_done.Contains(ss[2]) || ss[13] == "1")
                        {
                            donebool = true;
                        }

                        // Hidden posts are left out unless checkBox1_hide is checked. When they
                        // are shown, they are painted silver further down.
                        if (aa_hide.Contains(ss[2]))
                        {
                            hidebool = true;
                        }
                        if (hidebool == true && checkBox1_hide.Checked == false)
                        {
                        }
                        else
                        {

                            //구분 바꾸려 할 경우
                            if (ss[1] != beforebunryu && (beforebunryu != endbunryu))
                            {

                                // Pads the closing group so it has at least as many rows as its
                                // category name has characters. With a 5-character category and 2
                                // post rows, ak = 5 - 2 = 3 filler rows are added. With 6 post
                                // rows, ak = -1 and none are added. Each filler row repeats the
                                // category in c0, the same value its post rows carry.
                                for (int ak = beforebunryu.Length - drow_num2, ab = 0; ab < ak; ab++)
                                {
                                    iGrid1.Rows.Add();
                                    drow_num++;
                                    iGrid1.Cells[drow_num, "c0"].Value = fix_bunryu1(beforebunryu); //베이스 카드
                                    iGrid1.Cells[drow_num, "c8"].Value = "-1";
                                    iGrid1.Cells[drow_num, "c10"].Value = "";
                                    iGrid1.Cells[drow_num, "c1"].Value = "";
                                    iGrid1.Rows[drow_num].RowTextCell.Value = "";
                                    iGrid1.Cells[drow_num, "c10"].Value = "0";
                                    iGrid1.Cells[drow_num, "c9"].Value = "";
                                    // These heights match the ones given below to post rows
                                    // without a route title.
                                    iGrid1.Rows[drow_num].NormalCellHeight = 23;
                                    iGrid1.Rows[drow_num].Height = 24;
                                }

                                // A one-pixel DimGray row closes the group, marked as a non-post
                                // row by c8 "-1" and c10 "2". drow_num2 is reset so that the next
                                // group counts from zero.
                                iGrid1.Rows.Add();
                                drow_num++;
                                iGrid1.Cells[drow_num, "c8"].Value = "-1"; //베이스 카드
                                iGrid1.Cells[drow_num, "c10"].Value = "2";
                                iGrid1.Rows[drow_num].Height = 1;
                                iGrid1.Rows[drow_num].CellStyle.BackColor = Color.DimGray;
                                drow_num2 = 0;
                            }
                            //구분 바꾸려 할 경우

                            iGrid1.Rows.Add();
                            // Only post rows raise drow_num2. Padding and separator rows raise
                            // drow_num alone.
                            drow_num++;
                            drow_num2++;

                            string bun2 = ss[1];
                            string temu_title = ss[4];

                            // A post with a body gets icon 1 in the title cell. A post with no
                            // body but a title gets headp put before its title. In both cases c3
                            // shows get_reply_num, and a record with neither leaves c3 empty.
                            if (ss[9] != "")//글 본문이 있으면
                            {
                                iGrid1.Cells[drow_num, "c1"].ImageIndex = 1;
                                iGrid1.Cells[drow_num, "c3"].Value = get_reply_num(ss[2]);
                            }
                            else if (ss[4] != "")
                            {
                                temu_title = headp + temu_title;
                                iGrid1.Cells[drow_num, "c3"].Value = get_reply_num(ss[2]);
                            }

                            // Every row of a group, filler rows included, carries the same
                            // fix_bunryu1 text in c0.
                            iGrid1.Cells[drow_num, "c0"].Value = fix_bunryu1(bun2); //분류 : 크게 만들기, 최대 30글자만
                            iGrid1.Cells[drow_num, "c1"].Value = temu_title; //제목
                            

                            try
                            {
                                // ss[11] holds two integers split by 'コ': foreground, then
                                // background ARGB for the title cell. An empty part leaves that
                                // color alone, and with no 'コ' neither is set. A non-numeric part
                                // is swallowed by the empty catch, which keeps any color already
                                // applied.
                                string[] colorarr = ss[11].Split('コ');
                                if (colorarr.Length >= 2)
                                {
                                    if (colorarr[0] != "") iGrid1.Cells[drow_num, "c1"].ForeColor = Color.FromArgb(int.Parse(colorarr[0]));
                                    if (colorarr[1] != "") iGrid1.Cells[drow_num, "c1"].BackColor = Color.FromArgb(int.Parse(colorarr[1]));
                                }
                            }
                            catch { }
                            
                            // The route title goes into the row text cell, and c10 records whether
                            // there is one ("1") or not ("0"). Rows with a route title keep the
                            // grid's row height; rows without one are set to 23/24.
                            iGrid1.Rows[drow_num].RowTextCell.Value = ss[5]; //동선 제목
                            if (ss[5] != "")
                            {
                                iGrid1.Cells[drow_num, "c10"].Value = "1";
                                if (donebool == true)
                                {
                                    // For a done post with a route title, the title is bold struck
                                    // out and the author and period are struck out; an open post
                                    // gets a bold title. Without a route title, only done posts
                                    // get a font change (strikeout on c1, c4 and c5).
                                    iGrid1.Cells[drow_num, "c1"].Font = igridFont_bold_stokline;
                                    iGrid1.Cells[drow_num, "c4"].Font = iGrid1.Cells[drow_num, "c5"].Font = igridFont_stokline;
                                }
                                else
                                {
                                    iGrid1.Cells[drow_num, "c1"].Font = igridFont_bold;
                                }
                            }
                            else
                            {
                                iGrid1.Cells[drow_num, "c10"].Value = "0";
                                if (donebool == true)
                                {
                                    iGrid1.Cells[drow_num, "c1"].Font = iGrid1.Cells[drow_num, "c4"].Font = iGrid1.Cells[drow_num, "c5"].Font = igridFont_stokline;
                                }
                                iGrid1.Rows[drow_num].NormalCellHeight = 23;
                                iGrid1.Rows[drow_num].Height = 24;
                            }
                            // c2 shows icon 0 whenever the attachment field is non-empty.
                            if (ss[6] != "")
                            {
                                iGrid1.Cells[drow_num, "c2"].ImageIndex = 0;
                            } //첨부파일 
                            iGrid1.Cells[drow_num, "c4"].Value = ss[7]; //글쓴이
                            iGrid1.Cells[drow_num, "c5"].Value = fix_gigan(ss[8]); //기간
                            // c8 holds the post number only on post rows. Filler and separator
                            // rows hold "-1", so c8 tells post rows apart from the others.
                            iGrid1.Cells[drow_num, "c8"].Value = ss[2]; //겹치는 값 체크용
                            iGrid1.Cells[drow_num, "c9"].Value = ss[10];


                            // Only the first row of each group enters this branch, so only that
                            // row's c0 is colored. "내일정" uses myschedule_color. Any other category
                            // is looked up in gg_injung_bunryu_list and takes the entry at the
                            // same index in gg_injung_bunryu_color, so the two lists are parallel.
                            // An unknown category keeps the default color, and a bad number is
                            // ignored by the catch. Because only the previous category is
                            // compared, a category that shows up again after another one opens a
                            // second group.
                            if (bun2 != beforebunryu)
                            {
                                beforebunryu = bun2;
                                try
                                {
                                    if (bun2 == "내일정")
                                    {
                                        if (myschedule_color != "")
                                        {
                                            iGrid1.Cells[drow_num, "c0"].BackColor = Color.FromArgb(int.Parse(myschedule_color));
                                        }
                                    }
                                    else
                                    {
                                        int indeg = gg_injung_bunryu_list.IndexOf(bun2);
                                        if (indeg != -1)
                                        {
                                            string coww = gg_injung_bunryu_color[indeg];
                                            if (coww != "")
                                            {
                                                iGrid1.Cells[drow_num, "c0"].BackColor = Color.FromArgb(int.Parse(coww));
                                            }
                                        }
                                    }
                                }
                                catch { }
                            }

                            // Hidden posts shown through checkBox1_hide get a silver background on
                            // c1–c5, which overrides any background set from ss[11].
                            if (hidebool == true)
                            {
                                iGrid1.Cells[drow_num, "c4"].BackColor = iGrid1.Cells[drow_num, "c5"].BackColor = iGrid1.Cells[drow_num, "c3"].BackColor = iGrid1.Cells[drow_num, "c2"].BackColor = iGrid1.Cells[drow_num, "c1"].BackColor = Color.Silver;
                            }


                        }

                    }//글쓴이 일치이면



                }//보기읽어 for문 끝
                // After the loop, the last group is padded by the same length rule, with no
                // separator after it. If no record passed the filters, Rows.Clear runs instead of
                // the merge.
                if (beforebunryu != endbunryu)
                {

                    for (int i = beforebunryu.Length - drow_num2, k = 0; k < i; k++)
                    {
                        iGrid1.Rows.Add(); //끝 구분 
                        drow_num++;
                        iGrid1.Cells[drow_num, "c0"].Value = fix_bunryu1(beforebunryu); //베이스 카드
                        iGrid1.Cells[drow_num, "c8"].Value = "-1";
                        iGrid1.Cells[drow_num, "c10"].Value = "";
                        iGrid1.Cells[drow_num, "c1"].Value = "";
                        iGrid1.Rows[drow_num].RowTextCell.Value = "";
                        iGrid1.Cells[drow_num, "c10"].Value = "0";
                        iGrid1.Cells[drow_num, "c9"].Value = "";
                        iGrid1.Rows[drow_num].NormalCellHeight = 23;
                        iGrid1.Rows[drow_num].Height = 24;
                    }
                    

                    // The merge of column 0 happens only after every row, padding included, is in
                    // place.
                    iGrid1.MergeCellsInCols(0);
                }
                else
                {
                    iGrid1.Rows.Clear();
                }

            }
            finally
            {
                iGrid1.EndUpdate();
            }
            // Called after EndUpdate, once the grid is final.
            set_g1_view();
        }  //iGrid1 - 일정 새로고침-끝
        
        
        /// <summary>
        /// Builds iGrid1c, the grouped list of load_injung_gd1 plus a period chart. Each column
        /// from 10 up to maxgigan2num is a date, and a post's cell is filled where its period
        /// covers that date. Here the period filter is get_giganok with maxgigan2, and the reply
        /// count is added to the title instead of going into c3. Posts whose period includes today
        /// are bold, c10 is "0" on every post row, no row heights are set, and weekend columns are
        /// tinted at the end.
        /// </summary>
        private void load_injung_gd2()
        {
            load_ww_iljung_fromweb();

            if (iGrid1c.Rows.Count != 0) return;
            if (ww_iljung.Count == 0) return;

            // cbcolornum_togle is set back to 0 on each rebuild that gets past the early returns.
            cbcolornum_togle = 0;


            iGrid1c.BeginUpdate();
            try
            {
                // Same sentinel and the same counters as in load_injung_gd1: drow_num is the last
                // row index and drow_num2 counts the group's post rows.
                string endbunryu = "erfsdfewfsdfeerece";
                string beforebunryu = "erfsdfewfsdfeerece";
                int drow_num = -1;
                int drow_num2 = 0;

                for (int i = 0; i < ww_iljung.Count; i++)
                {
                    string[] ss = ww_iljung[i].Split('レ');

                    //ss[0] 작성순서
                    //ss[1] 분류
                    //ss[2] 글고유번호
                    //ss[3] 글공개대상
                    //ss[4] 글제목
                    //ss[5] 글동선제목
                    //ss[6] 첨부파일
                    //ss[7] 글쓴이
                    //ss[8] 기간
                    //ss[9] 글본문
                    //ss[10] 조회수
                    //ss[11] 색코
                    //ss[12] 과목
                    //ss[13] 중요공지 - 0일반, 1중요

                    if (radioButton_iljung3.Checked==false && ss[7] != aa_name && !((radioButton_iljung1.Checked && ismy(ss[7],ss[3],ss[12])))) 
                    { //내글&학사일정 아니면 pass
                    }
                    else if (get_giganok(ss[8],maxgigan2) == "0")
                    {  //기간 값 없으면 패스
                    }
                    else
                    {//출력~~~~
                        bool donebool = false;
                        bool hidebool = false;
                        // noninteresting_gigan becomes "0" only when is_today(ss[8]) is true, and
                        // it picks the bold fonts further down.
                        string noninteresting_gigan = "1";

                        if (is_today(ss[8]) == true)
                        {
                            noninteresting_gigan = "0";
                        }

                        if (aa_done.Contains(ss[2]) || ss[13] == "1")
                        {
                            donebool = true;
                        }

                        if (aa_hide.Contains(ss[2]))
                        {
                            hidebool = true;
                        }
                        // Hidden posts are left out unless checkBox1_hide is checked. In this grid
                        // only their title cell turns silver.
                        if (hidebool == true && checkBox1_hide.Checked == false)
                        {
                        }
                        else
                        {

                            //구분 바꾸려 할 경우
                            if (ss[1] != beforebunryu && (beforebunryu != endbunryu))
                            {
                                // Pads by the same rule as in load_injung_gd1 (category length
                                // minus post rows, nothing when that is zero or below), without
                                // setting row heights.
                                for (int ak = beforebunryu.Length - drow_num2, ab = 0; ab < ak; ab++)
                                {
                                    iGrid1c.Rows.Add();
                                    drow_num++;
                                    iGrid1c.Cells[drow_num, "c0"].Value = fix_bunryu1(beforebunryu); //베이스 카드
                                    iGrid1c.Cells[drow_num, "c8"].Value = "-1";
                                    iGrid1c.Cells[drow_num, "c10"].Value = "";
                                    iGrid1c.Cells[drow_num, "c1"].Value = "";
                                    iGrid1c.Rows[drow_num].RowTextCell.Value = "";
                                    iGrid1c.Cells[drow_num, "c10"].Value = "0";
                                    iGrid1c.Cells[drow_num, "c9"].Value = "";
                                }

                                // The group separator is marked c8 "-1" and c10 "2", and drow_num2
                                // is reset.
                                iGrid1c.Rows.Add();
                                drow_num++;
                                iGrid1c.Cells[drow_num, "c8"].Value = "-1"; //베이스 카드
                                iGrid1c.Cells[drow_num, "c10"].Value = "2";
                                iGrid1c.Rows[drow_num].Height = 1;
                                iGrid1c.Rows[drow_num].CellStyle.BackColor = Color.DimGray;
                                drow_num2 = 0;
                            }
                            //구분 바꾸려 할 경우

                            iGrid1c.Rows.Add();
                            drow_num++;
                            drow_num2++;

                            string bun2 = ss[1];
                            string temu_title = ss[4];


                            // A body adds icon 1. With no body, a non-empty title gets headp in
                            // front.
                            if (ss[9] != "")//글 본문이 있으면
                            {
                                iGrid1c.Cells[drow_num, "c1"].ImageIndex = 1;
                            }
                            else if (ss[4] != "")
                            {
                                temu_title = headp + temu_title;
                            }

                            // The reply count is shown in the title: if get_reply_num returns "3",
                            // title "X" becomes "X【3】". An empty count leaves the title as it is.
                            string renum = get_reply_num(ss[2]);
                            if (renum != "") temu_title += "【" + renum + "】";

                            iGrid1c.Cells[drow_num, "c0"].Value = fix_bunryu1(bun2); //분류 : 크게 만들기, 최대 30글자만
                            iGrid1c.Cells[drow_num, "c1"].Value = temu_title; //제목

                            // Same two-part 'コ' color code as in the list grid. A parse failure is
                            // ignored.
                            try
                            {
                                string[] colorarr = ss[11].Split('コ');
                                if (colorarr.Length >= 2)
                                {
                                    if (colorarr[0] != "") iGrid1c.Cells[drow_num, "c1"].ForeColor = Color.FromArgb(int.Parse(colorarr[0]));
                                    if (colorarr[1] != "") iGrid1c.Cells[drow_num, "c1"].BackColor = Color.FromArgb(int.Parse(colorarr[1]));
                                }
                            }
                            catch { }
                            
                            // Post rows here never carry a route title, so c10 is always "0".
                            // There is no period text column, because the period is drawn as a
                            // chart.
                            iGrid1c.Cells[drow_num, "c10"].Value = "0";
                            iGrid1c.Cells[drow_num, "c4"].Value = ss[7]; //글쓴이
                            iGrid1c.Cells[drow_num, "c8"].Value = ss[2]; //겹치는 값 체크용
                            iGrid1c.Cells[drow_num, "c9"].Value = ss[10];


                            // Colors c0 of the first row of each group only, with the same lookup
                            // as in load_injung_gd1.
                            if (bun2 != beforebunryu)
                            {
                                beforebunryu = bun2;
                                try
                                {
                                    if (bun2 == "내일정")
                                    {
                                        if (myschedule_color != "")
                                        {
                                            iGrid1c.Cells[drow_num, "c0"].BackColor = Color.FromArgb(int.Parse(myschedule_color));
                                        }
                                    }
                                    else
                                    {
                                        int indeg = gg_injung_bunryu_list.IndexOf(bun2);
                                        if (indeg != -1)
                                        {
                                            string coww = gg_injung_bunryu_color[indeg];
                                            if (coww != "")
                                            {
                                                iGrid1c.Cells[drow_num, "c0"].BackColor = Color.FromArgb(int.Parse(coww));
                                            }
                                        }
                                    }
                                }
                                catch { }
                            }

                            // Only the title cell is painted silver for a hidden post, so chart
                            // cells keep their colors.
                            if (hidebool == true)
                            {
                                iGrid1c.Cells[drow_num, "c1"].BackColor = Color.Silver;
                            }
                            // Done gives strikeout. Today then overrides it: done and today gives
                            // bold strikeout, open and today gives bold, and open and not today
                            // keeps the default font.
                            if (donebool == true)
                            {
                                iGrid1c.Cells[drow_num, "c1"].Font = igridFont_stokline;
                            }
                            if (noninteresting_gigan == "0")
                            {
                                if (donebool == true)
                                {
                                    iGrid1c.Cells[drow_num, "c1"].Font = igridFont_bold_stokline;
                                }
                                else
                                {
                                    iGrid1c.Cells[drow_num, "c1"].Font = igridFont_bold;
                                }
                            }

                            // Chart cells are filled only for posts with a title. An empty period
                            // paints every date column, from 10 to maxgigan2num - 1, Khaki with no
                            // text.
                            if (ss[4] != "")
                            {
                                if (ss[8] == "")
                                {
                                    for (int i1 = 10; i1 < maxgigan2num; i1++)
                                    {
                                        iGrid1c.Cells[drow_num, i1].BackColor = Color.Khaki;
                                    }
                                }
                                else
                                {
                                    // Otherwise ss[8] is a comma list of day numbers and inclusive
                                    // a~b ranges, compared with gigan_c_date, whose index i4 is
                                    // grid column i4 + 10. For example, "3~5,9" yields 3, 4, 5 and
                                    // then 9. A range whose start is above its end adds nothing. A
                                    // non-numeric token makes int.Parse throw, which ends the
                                    // whole build; only the finally block still runs.
                                    Color calbacss = get_calendar_backcolor();

                                    List<int> gd_g_list = new List<int>();
                                    string[] giganarr = ss[8].Split(',');
                                    for (int i2 = 0; i2 < giganarr.Length; i2++)
                                    {
                                        string[] giganarr2 = giganarr[i2].Split('~');
                                        if (giganarr2.Length == 1)
                                        {
                                            gd_g_list.Add(int.Parse(giganarr2[0]));
                                        }
                                        else
                                        {
                                            for (int i3 = int.Parse(giganarr2[0]); i3 <= int.Parse(giganarr2[1]); i3++) gd_g_list.Add(i3);
                                        }
                                        // The match loop runs once per token over the list built
                                        // so far. Columns matched by an earlier token are set
                                        // again with the same color and text.
                                        for (int i4 = 0; i4 < gigan_c_date.Count; i4++)
                                        {
                                            if (gd_g_list.Contains(gigan_c_date[i4]))
                                            {
                                                iGrid1c.Cells[drow_num, i4 + 10].BackColor = calbacss;
                                                // A matched cell shows the text of its column
                                                // header. A header cell with no value would make
                                                // ToString throw here.
                                                iGrid1c.Cells[drow_num, i4 + 10].Value = iGrid1c.Header.Cells[0, i4 + 10].Value.ToString();
                                            }
                                        }
                                    }
                                }
                            }

                        }

                    }//글쓴이 일치이면


                }//보기읽어 for문 끝
                // Pads the last group and merges column 0, as in load_injung_gd1. If no record
                // passed, the grid is cleared instead.
                if (beforebunryu != endbunryu)
                {

                    for (int ak = beforebunryu.Length - drow_num2, p = 0; p < ak; p++)
                    {
                        iGrid1c.Rows.Add(); //끝 구분 
                        drow_num++;
                        iGrid1c.Cells[drow_num, "c0"].Value = fix_bunryu1(beforebunryu); //베이스 카드
                        iGrid1c.Cells[drow_num, "c8"].Value = "-1";
                        iGrid1c.Cells[drow_num, "c10"].Value = "";
                        iGrid1c.Cells[drow_num, "c1"].Value = "";
                        iGrid1c.Rows[drow_num].RowTextCell.Value = "";
                        iGrid1c.Cells[drow_num, "c10"].Value = "0";
                        iGrid1c.Cells[drow_num, "c9"].Value = "";
                    }
                    iGrid1c.MergeCellsInCols(0);
                }
                else
                {
                    iGrid1c.Rows.Clear();
                }
                // yl walks yuillist_calandar in step with the date columns starting at 10, so that
                // list needs at least maxgigan2num - 10 entries. Sunday ("일") and Saturday ("토")
                // columns are tinted only where a cell's BackColor.Name is "0", meaning no color
                // has been set, since ARGB 0 gives the name "0". Chart, Khaki and silver cells
                // keep their colors.
                int yl = 0;
                for (int i = 10; i < maxgigan2num; i++)
                {
                    if (yuillist_calandar[yl] == "일") //일자가 일요일이면
                    {
                        for (int i1 = 0; i1 < iGrid1c.Rows.Count; i1++) //라인별
                        {
                            if (iGrid1c.Cells[i1, i].BackColor.Name == "0")
                            {
                                iGrid1c.Cells[i1, i].BackColor = Color.MistyRose;
                            }
                        }
                    }
                    else if (yuillist_calandar[yl] == "토") //일자가 토요일이면
                    {
                        for (int i1 = 0; i1 < iGrid1c.Rows.Count; i1++) //라인별
                        {
                            if (iGrid1c.Cells[i1, i].BackColor.Name == "0")
                            {
                                iGrid1c.Cells[i1, i].BackColor = Color.SeaShell;
                            }
                        }
                    }
                    yl++;
                }

            }
            finally
            {
                iGrid1c.EndUpdate();
            }

        }  //iGrid1c - 일정 기간표 새로고침-끝



        /// <summary>
        /// Builds the monthly calendar in iGrid1c2, with c0–c6 as the seven days. Each week adds a
        /// date row, one row per schedule slot and a one-pixel separator. Then multi-day spans are
        /// applied, followed by a monthly-notice header, a separator and one full-width row per
        /// notice. AuxValue marks the kind of each cell: "m_" plus cd_ymd2 on date cells, the post
        /// number on schedule and notice cells, "g" on the notice header and "" on separators.
        /// Unlike the list loaders, this one does not check ww_iljung.
        /// </summary>
        private void load_injung_gd3()
        {
            load_ww_iljung_fromweb();

            var igg = iGrid1c2;
            if (igg.Rows.Count != 0) return;
            
            // The calendar arrays are rebuilt only when the grid is empty. If cd_ymd comes back
            // empty, nothing is drawn.
            set_cd2_ymd_nae();

            if (cd_ymd.Count==0) return;

            igg.BeginUpdate();
            try
            {
                // count1 walks cd_ymd, cd_ymd2 and cd_ilsu one day at a time, so they need 7 *
                // cd_weeknum entries. count1_2 is the index of the last added grid row, starting
                // at -1 on the empty grid.
                int count1 = -1;
                int count1_2 = -1;
                string[] ccnam = new string[] {"c0","c1","c2","c3","c4","c5","c6" };

                for (int i1=0;i1<cd_weeknum;i1++) //홀수 : 달력or활동(글자), 짝수 : 일정(cell)
                {
                    igg.Rows.Add();
                    count1_2++;

                    for (int i2 = 0; i2 < 7; i2++)
                    {
                        count1++;
                        igg.Cells[count1_2,ccnam[i2]].Value = cd_ymd[count1];
                        igg.Cells[count1_2, ccnam[i2]].Font = igridFont_bold;
                        igg.Cells[count1_2, ccnam[i2]].BackColor = Color.Gainsboro;
                        igg.Cells[count1_2, ccnam[i2]].AuxValue = "m_"+cd_ymd2[count1];
                        // Day code "1" keeps the default text color. Any other code gets its color
                        // from get_forecolor_by_ilsu.
                        if (cd_ilsu[count1] != "1")
                        {
                            igg.Cells[count1_2, ccnam[i2]].ForeColor = get_forecolor_by_ilsu(cd_ilsu[count1]);
                        }
                    }

                    //일정 Cell
                    for (int i3 = 0; i3 < cd_naearr[i1][0].Count; i3++)
                    {
                        // Week i1 gets as many slot rows as the first day's list cd_naearr[i1][0]
                        // has. All seven days' lists in that week, and the matching cd_snoarr and
                        // cd_replyarr lists, must be at least that long.
                        igg.Rows.Add();
                        count1_2++;
                        
                        for (int i2 = 0; i2 < 7; i2++)
                        {
                            // The slot text is the cell value and the post number is the AuxValue.
                            // Empty slots get no styling.
                            igg.Cells[count1_2,ccnam[i2]].Value = cd_naearr[i1][i2][i3];
                            igg.Cells[count1_2, ccnam[i2]].AuxValue = cd_snoarr[i1][i2][i3];

                            if (cd_naearr[i1][i2][i3] != "")
                            {
                                

                                // Reply state "1" gives icon 1 on AntiqueWhite, and "2" gives icon
                                // 2 on RGB(226, 250, 233). Any other state gives no icon. A hidden
                                // post then turns silver, overriding that background, and a post
                                // in aa_done or cd_done_hak is struck out.
                                if (cd_replyarr[i1][i2][i3] == "1")
                                {
                                    igg.Cells[count1_2, ccnam[i2]].ImageIndex = 1;
                                    igg.Cells[count1_2, ccnam[i2]].BackColor = Color.AntiqueWhite;
                                }
                                else if (cd_replyarr[i1][i2][i3] == "2")
                                {
                                    igg.Cells[count1_2, ccnam[i2]].ImageIndex = 2;
                                    igg.Cells[count1_2, ccnam[i2]].BackColor = Color.FromArgb(226, 250, 233);
                                }

                                if (aa_hide.Contains(cd_snoarr[i1][i2][i3]))
                                {
                                    igg.Cells[count1_2, ccnam[i2]].BackColor = Color.Silver;
                                }

                                if (aa_done.Contains(cd_snoarr[i1][i2][i3]) || cd_done_hak.Contains(cd_snoarr[i1][i2][i3]))
                                {
                                    igg.Cells[count1_2, ccnam[i2]].Font = igridFont_stokline;
                                }
                            }
                        }
                    }

                    // The week closes with a one-pixel DimGray row marked c8 "-1" and an empty
                    // AuxValue.
                    igg.Rows.Add();
                    count1_2++;
                    igg.Cells[count1_2, "c8"].Value = "-1";
                    igg.Cells[count1_2, ccnam[0]].AuxValue = "";
                    igg.Rows[count1_2].Height = 1;
                    igg.Rows[count1_2].CellStyle.BackColor = Color.DimGray;
                }

                // This runs after all weeks are laid out. cd_hap_row, cd_hap_col and cd_hap_colnum
                // are parallel lists of row, column and span width, so their row numbers must
                // match the layout above: per week, a date row, the slot rows, then a separator. A
                // spanned cell turns LemonChiffon unless it has reply icon 1 or 2 or was painted
                // silver as hidden.
                for (int i = 0; i < cd_hap_row.Count; i++)
                {
                    igg.Cells[cd_hap_row[i], cd_hap_col[i]].SpanCols = cd_hap_colnum[i];
                    if (igg.Cells[cd_hap_row[i], cd_hap_col[i]].ImageIndex != 1 && igg.Cells[cd_hap_row[i], cd_hap_col[i]].ImageIndex != 2 && igg.Cells[cd_hap_row[i], cd_hap_col[i]].BackColor != Color.Silver)
                    {
                        igg.Cells[cd_hap_row[i], cd_hap_col[i]].BackColor = Color.LemonChiffon;
                    }
                }

                // The notice header spans all seven columns. Its AuxValue "g" sets it apart from
                // notice rows, which carry post numbers.
                igg.Rows.Add(); //합치기
                count1_2++;
                igg.Cells[count1_2, ccnam[0]].Value = " 【 월간 공지 】";
                igg.Cells[count1_2, ccnam[0]].Font = igridFont_bold;
                igg.Cells[count1_2, ccnam[0]].BackColor = Color.Azure;
                igg.Cells[count1_2, ccnam[0]].AuxValue = "g";
                igg.Cells[count1_2, ccnam[0]].ForeColor = Color.Blue;
                igg.Rows[count1_2].Height = 25;
                igg.Cells[count1_2, 0].SpanCols = 7;
                igg.Rows.Add();
                count1_2++;
                igg.Cells[count1_2, "c8"].Value = "-1";
                igg.Cells[count1_2, ccnam[0]].AuxValue = "";
                igg.Rows[count1_2].Height = 1;
                igg.Rows[count1_2].CellStyle.BackColor = Color.DimGray;
                // With no notices, one empty entry is added to all three notice lists together.
                // This keeps the lists parallel and leaves one blank row under the header, and it
                // changes the shared lists themselves.
                if (cd_gongji.Count==0) { cd_gongji.Add(""); cd_gongji_sno.Add(""); cd_gongji_reply.Add(""); }
                // Each notice gets one full-width row, with the same icon, silver and strikeout
                // rules as calendar cells but no background change for reply state.
                for (int i1 = 0; i1 < cd_gongji.Count; i1++)
                {
                    igg.Rows.Add();
                    count1_2++;
                    igg.Cells[count1_2, ccnam[0]].Value = cd_gongji[i1];
                    igg.Cells[count1_2, ccnam[0]].AuxValue = cd_gongji_sno[i1];
                    if (cd_gongji[i1] != "")
                    {
                        if (cd_gongji_reply[i1] == "1")
                        {
                            igg.Cells[count1_2, ccnam[0]].ImageIndex = 1;
                        }
                        else if (cd_gongji_reply[i1] == "2")
                        {
                            igg.Cells[count1_2, ccnam[0]].ImageIndex = 2;
                        }

                        if (aa_hide.Contains(cd_gongji_sno[i1]))
                        {
                            igg.Cells[count1_2, ccnam[0]].BackColor = Color.Silver;
                        }

                        if (aa_done.Contains(cd_gongji_sno[i1]) || cd_done_hak.Contains(cd_gongji_sno[i1]))
                        {
                            igg.Cells[count1_2, ccnam[0]].Font = igridFont_stokline;
                        }
                    }
                    igg.Cells[count1_2, 0].SpanCols = 7;
                }

            }
            finally
            {
                igg.EndUpdate();
            }

        } //월간 일정 새로고침
        /// <summary>
        /// Maps a day code to a text color. "31", "0", "2", "50" and "24" give Red, and "3", "7",
        /// "23", "27" and "28" give Tomato. Anything else, null included, gives Black.
        /// </summary>
        private Color get_forecolor_by_ilsu(string bcc)
        {
            if(bcc=="31"||bcc=="0"||bcc=="2"||bcc=="50"||bcc=="24")
            {
                return Color.Red;
            }
            else if (bcc == "3" || bcc == "7" || bcc == "23"|| bcc == "27" || bcc == "28")
            {
                return Color.Tomato;
            }
            else
            {
                return Color.Black;
            }
        }

        /// <summary>
        /// Fills iGrid_reply with posts that have a body and that ismy accepts, chosen by the
        /// radioButton_r0/r1/r2 mode. Rows, padding, separators, fonts and colors follow the same
        /// layout as load_injung_gd1, with checkBox1_hide2 in place of checkBox1_hide.
        /// set_g_reply_view runs at the end, unless an early return was taken.
        /// </summary>
        private void load_reply_gd()
        {
            load_ww_iljung_fromweb();

            // As in the other loaders, a non-empty grid is left as it is, which keeps drow_num in
            // line with row indices.
            if (iGrid_reply.Rows.Count != 0) return;
            if (ww_iljung.Count == 0) return;
            iGrid_reply.BeginUpdate();
            try
            {
                string endbunryu = "erfsdfewfsdfeerece";
                string beforebunryu = "erfsdfewfsdfeerece";
                int drow_num = -1;
                int drow_num2 = 0;

                for (int i = 0; i < ww_iljung.Count; i++)
                {
                    // Filter below: a record needs a body and ismy's approval, then must match the
                    // checked mode. radioButton_r0 takes posts that are not important, not already
                    // replied to (not in ww_iljung_myreply_sno_ww), not written by aa_name and not
                    // done, and not hidden unless checkBox1_hide2 is checked. radioButton_r1 takes
                    // the user's own posts. radioButton_r2 takes posts in
                    // ww_iljung_myreply_sno_ww. A record matching no mode is skipped.
                    string[] ss = ww_iljung[i].Split('レ');
              
                    //ss[0] 작성순서
                    //ss[1] 분류
                    //ss[2] 글고유번호
                    //ss[3] 글공개대상
                    //ss[4] 글제목
                    //ss[5] 글동선제목
                    //ss[6] 첨부파일
                    //ss[7] 글쓴이
                    //ss[8] 기간
                    //ss[9] 글본문
                    //ss[10] 조회수
                    //ss[11] 색코
                    //ss[12] 과목
                    //ss[13] 중요공지 - 0일반, 1중요

                    if (ss[9] == "")
                    { //본문 없으면 pass
                    }
                    else if (ismy(ss[7],ss[3],ss[12])==false) 
                    {  //내 대상 아니면 pass
                    }
                    else if(  (radioButton_r0.Checked == true && ss[13]!="1" && !ww_iljung_myreply_sno_ww.Contains(ss[2]) && ss[7] != aa_name && !aa_done.Contains(ss[2]) && (!aa_hide.Contains(ss[2]) || checkBox1_hide2.Checked))
                        || (radioButton_r1.Checked == true && ss[7] == aa_name)
                        || (radioButton_r2.Checked == true && ww_iljung_myreply_sno_ww.Contains(ss[2]))  )
                    {  

                        //출력~~~~
                        bool donebool = false;
                        bool hidebool = false;

                        // Done means in aa_done or flagged important; under radioButton_r0 such
                        // posts were already filtered out.
                        if (aa_done.Contains(ss[2])||ss[13]=="1")
                        {
                            donebool = true;
                        }
                        if (aa_hide.Contains(ss[2]))
                        {
                            hidebool = true;
                        }
                        // Hidden posts are dropped unless checkBox1_hide2 is checked, even in
                        // modes r1 and r2, whose filters do not look at aa_hide.
                        if (hidebool == true && checkBox1_hide2.Checked == false)
                        {
                        }
                        else
                        {
                            //구분 바꾸려 할 경우
                            if (ss[1] != beforebunryu && (beforebunryu != endbunryu))
                            {

                                // Pads the closing group up to its category length: a 4-character
                                // category with 1 post row gets 3 filler rows.
                                for (int ak = beforebunryu.Length - drow_num2, ab = 0; ab < ak; ab++)
                                {
                                    iGrid_reply.Rows.Add();
                                    drow_num++;
                                    iGrid_reply.Cells[drow_num, "c0"].Value = fix_bunryu1(beforebunryu); //베이스 카드
                                    iGrid_reply.Cells[drow_num, "c8"].Value = "-1";
                                    iGrid_reply.Cells[drow_num, "c10"].Value = "";
                                    iGrid_reply.Cells[drow_num, "c1"].Value = "";
                                    iGrid_reply.Rows[drow_num].RowTextCell.Value = "";
                                    iGrid_reply.Cells[drow_num, "c10"].Value = "0";
                                    iGrid_reply.Cells[drow_num, "c9"].Value = "";
                                    iGrid_reply.Rows[drow_num].NormalCellHeight = 23;
                                    iGrid_reply.Rows[drow_num].Height = 24;
                                }

                                // A one-pixel separator marked c8 "-1" and c10 "2" closes the
                                // group, and drow_num2 is reset.
                                iGrid_reply.Rows.Add();
                                drow_num++;
                                iGrid_reply.Cells[drow_num, "c8"].Value = "-1"; //베이스 카드
                                iGrid_reply.Cells[drow_num, "c10"].Value = "2";
                                iGrid_reply.Rows[drow_num].Height = 1;
                                iGrid_reply.Rows[drow_num].CellStyle.BackColor = Color.DimGray;
                                drow_num2 = 0;
                            }
                            //구분 바꾸려 할 경우

                            iGrid_reply.Rows.Add();
                            drow_num++;
                            drow_num2++;

                            string bun2 = ss[1];
                            string temu_title = ss[4];

                            // c3 shows get_reply_num for posts with a body or a title, and a body
                            // also adds icon 1 to the title cell.
                            if (ss[9] != "")//글 본문이 있으면
                            {
                                iGrid_reply.Cells[drow_num, "c1"].ImageIndex = 1;
                                iGrid_reply.Cells[drow_num, "c3"].Value = get_reply_num(ss[2]);
                            }
                            else if (ss[4] != "")
                            {
                                temu_title = headp + temu_title;
                                iGrid_reply.Cells[drow_num, "c3"].Value = get_reply_num(ss[2]);
                            }

                            iGrid_reply.Cells[drow_num, "c0"].Value = fix_bunryu1(bun2); //분류 : 크게 만들기, 최대 30글자만
                            iGrid_reply.Cells[drow_num, "c1"].Value = temu_title; //제목


                            try
                            {
                                // Two-part 'コ' foreground/background code for the title cell. A
                                // malformed number is ignored.
                                string[] colorarr = ss[11].Split('コ');
                                if (colorarr.Length >= 2)
                                {
                                    if (colorarr[0] != "") iGrid_reply.Cells[drow_num, "c1"].ForeColor = Color.FromArgb(int.Parse(colorarr[0]));
                                    if (colorarr[1] != "") iGrid_reply.Cells[drow_num, "c1"].BackColor = Color.FromArgb(int.Parse(colorarr[1]));
                                }
                            }
                            catch { }
                            

                            // c10 becomes "1" with a route title and "0" without. Only rows
                            // without a route title get the 23/24 heights.
                            iGrid_reply.Rows[drow_num].RowTextCell.Value = ss[5]; //동선 제목
                            if (ss[5] != "")
                            {
                                iGrid_reply.Cells[drow_num, "c10"].Value = "1";
                                if (donebool == true)
                                {
                                    iGrid_reply.Cells[drow_num, "c1"].Font = igridFont_bold_stokline;
                                    iGrid_reply.Cells[drow_num, "c4"].Font = iGrid_reply.Cells[drow_num, "c5"].Font = igridFont_stokline;
                                }
                                else
                                {
                                    iGrid_reply.Cells[drow_num, "c1"].Font = igridFont_bold;
                                }
                            }
                            else
                            {
                                iGrid_reply.Cells[drow_num, "c10"].Value = "0";
                                if (donebool == true)
                                {
                                    iGrid_reply.Cells[drow_num, "c1"].Font = iGrid_reply.Cells[drow_num, "c4"].Font = iGrid_reply.Cells[drow_num, "c5"].Font = igridFont_stokline;
                                }
                                iGrid_reply.Rows[drow_num].NormalCellHeight = 23;
                                iGrid_reply.Rows[drow_num].Height = 24;
                            }
                            // The attachment icon goes in c2. Author, formatted period, post
                            // number and view count follow in c4, c5, c8 and c9.
                            if (ss[6] != "")
                            {
                                iGrid_reply.Cells[drow_num, "c2"].ImageIndex = 0;
                            } //첨부파일 
                            iGrid_reply.Cells[drow_num, "c4"].Value = ss[7]; //글쓴이
                            iGrid_reply.Cells[drow_num, "c5"].Value = fix_gigan(ss[8]); //기간
                            iGrid_reply.Cells[drow_num, "c8"].Value = ss[2]; //겹치는 값 체크용
                            iGrid_reply.Cells[drow_num, "c9"].Value = ss[10];


                            // Only a group's first row gets the category color, from
                            // myschedule_color for "내일정" or from the parallel gg_injung_bunryu
                            // lists otherwise.
                            if (bun2 != beforebunryu)
                            {
                                beforebunryu = bun2;
                                try
                                {
                                    if (bun2 == "내일정")
                                    {
                                        if (myschedule_color != "")
                                        {
                                            iGrid_reply.Cells[drow_num, "c0"].BackColor = Color.FromArgb(int.Parse(myschedule_color));
                                        }
                                    }
                                    else
                                    {
                                        int indeg = gg_injung_bunryu_list.IndexOf(bun2);
                                        if (indeg != -1)
                                        {
                                            string coww = gg_injung_bunryu_color[indeg];
                                            if (coww != "")
                                            {
                                                iGrid_reply.Cells[drow_num, "c0"].BackColor = Color.FromArgb(int.Parse(coww));
                                            }
                                        }
                                    }
                                }
                                catch { }
                            }
                            


                            // Hidden posts shown through checkBox1_hide2 get silver on c1–c5.
                            if (hidebool == true)
                            {
                                iGrid_reply.Cells[drow_num, "c4"].BackColor = iGrid_reply.Cells[drow_num, "c5"].BackColor = iGrid_reply.Cells[drow_num, "c3"].BackColor = iGrid_reply.Cells[drow_num, "c2"].BackColor = iGrid_reply.Cells[drow_num, "c1"].BackColor = Color.Silver;
                            }


                        }

                    }



                }//보기읽어 for문 끝

                // The last group is padded without a trailing separator, then column 0 is merged.
                // If nothing passed the filters, the grid is cleared.
                if (beforebunryu != endbunryu)
                {

                    for (int ak = beforebunryu.Length - drow_num2, j = 0; j < ak; j++)
                    {
                        iGrid_reply.Rows.Add(); //끝 구분 
                        drow_num++;
                        iGrid_reply.Cells[drow_num, "c0"].Value = fix_bunryu1(beforebunryu); //베이스 카드
                        iGrid_reply.Cells[drow_num, "c8"].Value = "-1";
                        iGrid_reply.Cells[drow_num, "c10"].Value = "";
                        iGrid_reply.Cells[drow_num, "c1"].Value = "";
                        iGrid_reply.Rows[drow_num].RowTextCell.Value = "";
                        iGrid_reply.Cells[drow_num, "c10"].Value = "0";
                        iGrid_reply.Cells[drow_num, "c9"].Value = "";
                        iGrid_reply.Rows[drow_num].NormalCellHeight = 23;
                        iGrid_reply.Rows[drow_num].Height = 24;
                    }
                    
                    iGrid_reply.MergeCellsInCols(0);
                }
                else
                {
                    iGrid_reply.Rows.Clear();
                }


            }
            finally
            {
                iGrid_reply.EndUpdate();
            }
            // Runs after EndUpdate, once the reply grid is complete.
            set_g_reply_view();

        } //답글 그리드뷰 새로고침

        
    }
}
