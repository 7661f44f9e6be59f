/*
 * Builds two HWP table documents for the school schedule form: a weekly plan with one row per date
 * and one column per category, and a daily plan listing kind, content and note. Each public
 * builder turns its 'レ'-separated entries into 'も'-separated rows, with a header row first, and
 * fills placeholder replacement lists. It then sizes the progress bar and hands everything to
 * make_line_set_field_load_db3m_weekplan1, which loads a template copy into the HWP control. That
 * method grows the table to one row per data row, fills and names the cells, merges runs of equal
 * values, thickens borders, applies the template's '#$' field directives and adjusts row heights
 * against a page limit. Progress is shared through progressBar1, panel_progress and a Graphics
 * drawn on that panel, and the edit_* members decide whether a new document is built or an
 * existing file is edited.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AxHWPCONTROLLib;
using HWPCONTROLLib;
using dravalio.schoolmaster.kjuclass;
using dravalio.web_hamsu_ss;
using dravalio.schoolmaster.inicls;

using TenTec.Windows.iGridLib;
using System.Security.Cryptography;




namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form_hwp : Form
    {

        public void sms_weekplan2(string savefilename, List<string> pp_nae, string gigan, List<string> njj)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // Sort works in place, so the caller's list is reordered too; entries that start with
            // same-length yyyyMMdd keys come out in date order, which fix_njj relies on for its
            // row order.
            pp_nae.Sort();

            // Each returned row is the formatted date, then one slot per njj category, each slot
            // followed by 'も', so a row has njj.Count + 2 parts with an empty last part.
            List<string> njj_2 = fix_njj(pp_nae, njj);
            string madang = "주간일정";
            string modulename = "";
            string hwpfile = "";
            string savefilenameonly = "";
            // The locals were just set to empty, so each check passes and the module name,
            // template name and title always take the fixed values; the form's savefilenameonly
            // field gets the title too.
            if (modulename == "") modulename = "$sms_weekplan2";
            if (hwpfile == "") hwpfile = "sms_weekplan2";
            if (savefilenameonly == "") this.savefilenameonly = savefilenameonly = madang;
            string titlename = savefilenameonly;


            progressBar1.Maximum = 100;
            var g = (Graphics)null;
            // An empty edit_filename means a new document is being built, so the progress panel is
            // shown and the status message is drawn on it directly; when editing, the panel stays
            // hidden and the message is blanked, which also turns off the dot animation in the
            // table builder.
            if (this.edit_filename == "")
            {
                progressBar1.Value = 0;
                this.panel_progress.Visible = true;
                savefilenameonly = "《 " + titlename + " 》양식을 작성하고 있습니다.";
                g = panel_progress.CreateGraphics();
                g.DrawString(savefilenameonly, this.Font, Brushes.Black, 5, 8);
            }
            else
            {
                this.panel_progress.Visible = false;
                savefilenameonly = "";
            }


            string open_file = "hdb\\" + hwpfile;
            // The template is copied from hdb2 into hdb only when it is missing there; the table
            // builder later copies it from hdb because hwpfile is a bare file name.
            if (this.edit_savefilename == "" && !File.Exists(open_file)) File.Copy("hdb2\\" + hwpfile, open_file, true);


            // The header row is "날짜", each category, an empty part, then "비고"; with categories A
            // and B it becomes "날짜もAもBもも비고", five parts, one more than each data row.
            List<string> dbarr = new List<string>();
            string hap_ss = "날짜も";
            foreach (string nn in njj)
            {
                hap_ss += nn + "も";
            }
            hap_ss += "も비고";
            dbarr.Add(hap_ss);

            foreach (string pp in njj_2)
            {
                dbarr.Add(pp);
            }


            List<string> st_old = new List<string>();
            List<string> st_new = new List<string>();
            // Plain-text placeholders in the template: the period marker takes gigan and the class
            // marker is erased.
            st_old.Add("○○기간");
            st_new.Add(gigan);
            st_old.Add("○반");
            st_new.Add("");


            List<string> st_old2 = new List<string>();
            List<string> st_new2 = new List<string>();

            // Weekday markers prefixed with 'ロ' and the digits 0 to 8 followed by 'の' are all
            // replaced with empty text in the second replacement pass, which runs after the table
            // has been filled.
            string[] woij = new string[] { "일", "월", "화", "수", "목", "금", "토" };
            foreach (string woo in woij)
            {
                st_old2.Add("ロ" + woo);
                st_new2.Add("");
            }

            for (int i = 0; i < 9; i++)
            {
                st_old2.Add(i.ToString() + "の");
                st_new2.Add("");
            }



            // Three height-adjustment passes at most; when editing, the caller's edit_adjheight
            // setting decides whether height adjustment runs at all.
            int downnum = 3;
            bool adjust_height = true;
            if (this.edit_filename != "")
            {
                adjust_height = this.edit_adjheight;
            }


            // maxpage here is the number of data rows and is used only to size the progress bar,
            // not as the page limit.
            int maxpage = dbarr.Count - 1;

            progressBar1.Maximum = 10 + maxpage + downnum;
            int remain = progressBar1.Maximum - progressBar1.Value;
            // Both operands are ints and the value is never above Maximum, so this is 1 when the
            // bar starts at 0 (always the case for a new document) and 0 otherwise.
            proplusvalue = remain / progressBar1.Maximum;

            if (this.edit_filename != "")
            {
                FormSendEvent_max(progressBar1.Maximum);
            }

            // This value of 1 goes into the builder's maxpage position, so the height adjustment
            // aims to keep the result on one page.
            int thickline = 1;

            string adjcolnumidx = "";

            // Empty merge column and empty save name: merge columns come from a "#$6" template
            // directive if the template has one, and nothing is saved inside the builder. The date
            // column gets the thick bottom borders, and the bookmark/field name for the table is
            // modulename.
            make_line_set_field_load_db3m_weekplan1(
                  dbarr
               , hwpfile

               , ""              /*기본양식불러오기DIR-파일명만*/
               , st_old           /*한글누름틀이름변경시*/    , st_new
               , adjust_height

               , downnum
               , adjcolnumidx        // 같은 값 셀을 합칠 칸, ^로 구분
               , "날짜"              // 굵은 선을 넣을 칸
               , ""                  //몇째칸을 조정하는지  default : ""

               , ""         //파일명
               , null                //파일을 넣을 북마크들
               , null                     //북마크삭제
               , edit_past_clipboard
               , edit_dell_clipboard

               , ""  //용지여백
               , false  //테이블 넓이조정
               , modulename     //기호

               , ""
               , st_old2           /*누름틀이름변경시*/    , st_new2
               , thickline          // 최대 페이지 수, 0이면 계속 조정
               , axHwpCtrl1
               , savefilenameonly
               , g
               , null
               , false
               );


            // The builder also disposes this Graphics at its end, so nothing may draw on it after
            // the call.
            if (g != null) g.Dispose();

            // Saving is done here instead of in the builder, which would clear the control after
            // saving.
            if (savefilename != "") axHwpCtrl1.SaveAs(savefilename);
            progressBar1.Value = progressBar1.Maximum;
            this.panel_progress.Visible = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }

        /// <summary>
        /// Groups the entries by date into one row per distinct date. Each entry is split on 'レ':
        /// part 0 is the yyyyMMdd key, part 2 the category and part 3 the text, so every entry
        /// needs at least four parts.
        /// </summary>
        private List<string> fix_njj(List<string> pp_nae, List<string> njj)
        {
            List<string> pp = new List<string>();

            List<string> dd = new List<string>();

            foreach (string chour in pp_nae)
            {

                string[] it = chour.Split('レ');
                // Distinct dates are kept in first-seen order; since pp_nae is already sorted, the
                // rows come out in date order.
                if (!dd.Contains(it[0])) dd.Add(it[0]);

            }


            // Index of the catch-all "기타" column; entries whose category is not in njj go there,
            // or are dropped when there is no such column.
            int yy = njj.IndexOf("기타");
            foreach (string dd1 in dd)
            {
                // One empty slot per category, in njj order, so slot i lines up with header column
                // i + 1.
                List<string> njjnae = new List<string>();
                foreach (string njjj in njj)
                {
                    njjnae.Add("");
                }

                foreach (string chour in pp_nae)
                {
                    string[] it = chour.Split('レ');

                    if (it[0] == dd1)
                    {
                        // The category is compared only up to its first 'ロ', so a category with a
                        // 'ロ' suffix still lands in the base category's column.
                        int idx = njj.IndexOf(fix_jj_add(it[2]));
                        if (idx == -1)
                        {
                            if (yy != -1) njjnae[yy] = get_njj_nae(njjnae[yy], it[3]);
                        }
                        else
                        {
                            njjnae[idx] = get_njj_nae(njjnae[idx], it[3]);
                        }

                    }

                }

                string abc = "";
                foreach (string njn2 in njjnae)
                {
                    abc = abc + njn2 + "も";
                }

                // For categories A and B with text only under A, this gives the formatted date,
                // then "もxもも" style slots: date, A text, empty B, empty trailing part.
                pp.Add(get_mmddyy(dd1) + "も" + abc);
            }

            return pp;
        }


        /// <summary>
        /// Appends one entry's text to a cell's accumulated text: each non-empty item gets a "◈"
        /// prefix and items are separated by CRLF, so "" + "x" gives "◈x" and then "◈x" + "y" gives
        /// "◈x\r\n◈y"; empty new text leaves the cell unchanged.
        /// </summary>
        private string get_njj_nae(string pre, string neww)
        {

            string ss = "◈";

            if (pre == "" && neww == "")
            {
                return "";
            }

            else if (pre == "" && neww != "")
            {
                return ss + neww;
            }

            else if (pre != "" && neww == "")
            {
                return pre;
            }
            else
            {
                return pre + "\r\n" + ss + neww;
            }

        }


        /// <summary>
        /// Returns the text before the first 'ロ', or the whole string when there is none.
        /// </summary>
        private string fix_jj_add(string a)
        {

            string[] it = a.Split('ロ');
            return it[0];
        }


        /// <summary>
        /// Builds the daily plan: after sorting, each entry becomes one row of parts 2, 3 and 4 of
        /// its 'レ' split, under the header "종류も내용も비고". Entries therefore need at least five parts.
        /// </summary>
        public void sms_dayplan1(string savefilename, List<string> pp_nae, string title)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            
            string madang = "오늘일정";
            string modulename = "";
            string hwpfile = "";
            string savefilenameonly = "";
            if (modulename == "") modulename = "$sms_dayplan1";
            if (hwpfile == "") hwpfile = "sms_dayplan1";
            if (savefilenameonly == "") this.savefilenameonly = savefilenameonly = madang;
            string titlename = savefilenameonly;


            progressBar1.Maximum = 100;
            var g = (Graphics)null;
            if (this.edit_filename == "")
            {
                progressBar1.Value = 0;
                this.panel_progress.Visible = true;
                savefilenameonly = "《 " + titlename + " 》양식을 작성하고 있습니다.";

                g = panel_progress.CreateGraphics();
                g.DrawString(savefilenameonly, this.Font, Brushes.Black, 5, 8);
            }
            else
            {
                this.panel_progress.Visible = false;
                savefilenameonly = "";
            }


            string open_file = "hdb\\" + hwpfile;
            // The template copy and the progress setup follow the same pattern as sms_weekplan2.
            if (this.edit_savefilename == "" && !File.Exists(open_file)) File.Copy("hdb2\\" + hwpfile, open_file, true);
            pp_nae.Sort();
            List<string> dbarr = new List<string>();
            string hap_ss = "종류も내용も비고";
            dbarr.Add(hap_ss);


            foreach (string chour in pp_nae)
            {

                string[] it = chour.Split('レ');
                dbarr.Add(it[2] + "も" + it[3] + "も" + it[4]);
            }


            List<string> st_old = new List<string>();
            List<string> st_new = new List<string>();
            // The template's title placeholder is replaced with the caller's title, and the class
            // marker is erased.
            st_old.Add("오늘 일정");
            st_new.Add(title);
            st_old.Add("○반");
            st_new.Add("");

            // Left empty, so the builder's second replacement pass does nothing for this document.
            List<string> st_old2 = new List<string>();
            List<string> st_new2 = new List<string>();


            int downnum = 3;
            bool adjust_height = true;
            if (this.edit_filename != "")
            {
                adjust_height = this.edit_adjheight;
            }


            int maxpage = dbarr.Count - 1;

            progressBar1.Maximum = 10 + maxpage + downnum;
            int remain = progressBar1.Maximum - progressBar1.Value;
            proplusvalue = remain / progressBar1.Maximum;

            if (this.edit_filename != "")
            {
                FormSendEvent_max(progressBar1.Maximum);
            }

            int thickline = 1;

            // Passed as the merge column, so consecutive rows with the same kind are merged into
            // one cell. "종류" also gets thick bottom borders, and "1" makes height adjustment work
            // on table column 1.
            string adjcolnumidx = "종류";

            make_line_set_field_load_db3m_weekplan1(
                  dbarr
               , hwpfile

               , ""              /*기본양식불러오기DIR-파일명만*/
               , st_old           /*한글누름틀이름변경시*/    , st_new
               , adjust_height

               , downnum
               , adjcolnumidx        // 같은 값 셀을 합칠 칸, ^로 구분
               , "종류"              // 굵은 선을 넣을 칸
               , "1"                 //몇째칸을 조정하는지

               , ""         //파일명
               , null                //파일을 넣을 북마크들
               , null                     //북마크삭제
               , edit_past_clipboard
               , edit_dell_clipboard

               , ""  //용지여백
               , false  //테이블 넓이조정
               , modulename     //기호

               , ""
               , st_old2           /*누름틀이름변경시*/    , st_new2
               , thickline          // 최대 페이지 수, 0이면 계속 조정
               , axHwpCtrl1
               , savefilenameonly
               , g
               , null
               , false
               );


            if (g != null) g.Dispose();

            if (savefilename != "") axHwpCtrl1.SaveAs(savefilename);
            progressBar1.Value = progressBar1.Maximum;
            this.panel_progress.Visible = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }


        /// <summary>
        /// Fills an HWP table from the 'も'-separated dbarr, whose first element names the data
        /// fields and whose others are data rows. It returns false when dbarr is null or empty,
        /// when no file name is available, or when any exception occurs. Rows are named "0_j" in
        /// the first column and "i_j" elsewhere while filling. thickline, hap_colume and
        /// adjcolnumidx take column names or indices, and "-1" in the first two turns that step
        /// off. Because of the catch-all, a failure part way through returns false with the control
        /// left partly edited.
        /// </summary>
        public bool make_line_set_field_load_db3m_weekplan1(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage, AxHwpCtrl axHwpCtrl, string yname, Graphics g, List<string> dellfield, bool is_hapsell)
        {
            try
            {

                if (dbarr == null || dbarr.Count == 0) return false;
                // ee is the number of data rows; the header is not a table row.
                int ee = dbarr.Count - 1;
                string ab = "";
               



                // When the pre_openfile member is set, nothing is opened here and the document
                // already in the control is used.
                if (!pre_openfile)
                {
                    if (this.testfile != "")
                    {

                        ab = this.testfile;
                        axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                        axHwpCtrl.Open(ab);
                    }
                    else if (open_file == "")
                    {
                        if (this.edit_filename == "")
                        {

                            string justfilename = Path.GetFileName(hwpfile);
                            string fu = "";
                            if (justfilename == hwpfile) fu = "hdb\\";

                            string huh = "bin2\\";
                            // Copies the template to the first free name of the form bin2\<name>0
                            // to bin2\<name>199; if all 200 exist, ab keeps the last name tried
                            // and that existing file is used unchanged.
                            for (int i = 0; i < 200; i++)
                            {
                                ab = huh + justfilename + i.ToString();

                                if (!File.Exists(ab))
                                {
                                    File.Copy(fu + hwpfile, ab, true);
                                    break;
                                }
                            }
                            set_page_margine_usersetting(ab);

                        }
                        else
                        {
                            ab = this.edit_filename;
                        }



                        if (ab == "") return false;

                        // With a paper-margin setting,
                        // set_tablewidth_to_pagewidth_allcell_usingxml is called with the same
                        // file as source and target instead of Open being called here.
                        if (adjust_paperblank != "")
                        {
                            set_tablewidth_to_pagewidth_allcell_usingxml(false, ab, ab, true);
                        }
                        else
                        {
                            axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                            axHwpCtrl.Open(ab);
                        }

                    }
                    else
                    {
                        // A caller-supplied file is opened here only through the paper-margin
                        // call; otherwise nothing is opened in this branch.
                        ab = open_file;
                        if (adjust_paperblank != "")
                        {
                            set_tablewidth_to_pagewidth_allcell_usingxml(false, "", ab, true);
                        }
                        
                    }

                }




                set_printhml_font(true, false,true, false, axHwpCtrl);


                // The "##%%0" field marks a signature/approval block configured in print_monp.ini.
                // The third character of the set/setting value chooses deletion when it is '0'; a
                // value shorter than three characters throws and makes the method return false.
                if (axHwpCtrl.MoveToField("##%%0"))
                {
                    string str12;
                    string[] gullist;
                    string gulnum;
                    char one = IniControl.getIni(".\\print_monp.ini", "set", "setting")[2];
                    str12 = one.ToString();
                    gullist = IniControl.getIni(".\\print_monp.ini", "gyangsic", "guljae").Split('レ');
                    gulnum = IniControl.getIni(".\\print_monp.ini", "gyangsic", "gulnum");
                    if (str12 == "0")
                    {
                        axHwpCtrl.Run("SelectCtrlFront");
                        axHwpCtrl.Run("Delete");

                    }
                    else
                    {
                        try
                        {
                            // gulnum is the number of boxes: 1, 2 or 3 shrink the cell by 20, 15
                            // or 10 resize steps, other values by none. The cell is then split
                            // into that many columns named "##%%0", "##%%0_1" and so on, filled
                            // from the 'レ' list. Parse errors or a short list are swallowed,
                            // leaving the block partly built.
                            int inumm = Int32.Parse(gulnum);

                            axHwpCtrl.Run("TableCellBlockExtendAbs");
                            axHwpCtrl.Run("TableLowerCell");

                            int iii = 0;
                            if (inumm == 1)
                            {
                                iii = 20;
                            }
                            else if (inumm == 2)
                            {
                                iii = 15;
                            }
                            else if (inumm == 3)
                            {
                                iii = 10;
                            }
                            for (int i = 0; i < iii; i++)
                            {
                                axHwpCtrl.Run("TableResizeLeft");
                            }

                            seperate_col(inumm, axHwpCtrl);



                            axHwpCtrl.MoveToField("##%%0");
                            axHwpCtrl.PutFieldText("##%%0", gullist[0]);

                            for (int i = 1; i < inumm; i++)
                            {
                                axHwpCtrl.Run("TableRightCell");
                                string rrr = "##%%0_" + i.ToString();
                                axHwpCtrl.SetCurFieldName(rrr);
                                axHwpCtrl.PutFieldText(rrr, gullist[i]);
                            }
                        }
                        catch { }
                    }
                }







                // A row holding the "$$0" field is removed from the template.
                if (axHwpCtrl.MoveToField("$$0")) axHwpCtrl.Run("TableDeleteRow");


                 
                // For the weekly template, the header cell right of "##2" is split into one column
                // per category: the header has category count + 3 parts, so with A and B it has
                // five parts, gets two columns, and "##j_1" to "##j_3" get A, B and the empty
                // part.
                if (hwpfile == "sms_weekplan2")
                {
                    string[] yailist = dbarr[0].Split('も');
                    if (yailist.Length > 3)
                    {
                        if (axHwpCtrl.MoveToField("##2"))
                        {
                            axHwpCtrl.Run("TableRightCell");

                            axHwpCtrl.Run("TableCellBlockExtendAbs");
                            axHwpCtrl.Run("TableLowerCell");
                            axHwpCtrl.Run("TableLowerCell");

                            seperate_col(yailist.Length - 3, axHwpCtrl);



                            axHwpCtrl.MoveToField("##2");
                            string yue = "##j_";

                            for (int i = 1; i < yailist.Length - 1; i++)
                            {
                                axHwpCtrl.Run("TableRightCell");
                                string rrr = yue + i.ToString();
                                axHwpCtrl.SetCurFieldName(rrr);
                                axHwpCtrl.PutFieldText(rrr, yailist[i]);
                            }
                        }

                    }
                    else if (yailist.Length == 3)
                    {
                        if (axHwpCtrl.MoveToField("##2"))
                        {
                            axHwpCtrl.Run("TableRightCell");
                            string rrr2 = "##j_1";
                            axHwpCtrl.SetCurFieldName(rrr2);
                            axHwpCtrl.PutFieldText(rrr2, yailist[1]);

                        }

                    }



                }


                // Replaces every occurrence of each old string with the new string at the same
                // index; st_new must be at least as long as st_old.
                if (st_old != null && st_old.Count > 0)
                {
                    DHwpAction hAction = (DHwpAction)axHwpCtrl.CreateAction("AllReplace");
                    DHwpParameterSet hParamSet = (DHwpParameterSet)hAction.CreateSet();
                    for (int i = 0; i < st_old.Count; i++)
                    {
                        hParamSet.SetItem("FindString", st_old[i]);
                        hParamSet.SetItem("ReplaceString", st_new[i]);
                        hParamSet.SetItem("Direction", 2);
                        hParamSet.SetItem("IgnoreMessage", 1);
                        hAction.Execute((object)hParamSet);
                    }
                }

                // Template fields whose names start with "#$" hold settings; a name is split on
                // '&' into directives identified by their first three characters ("#$4" to "#$8").
                // Each piece must be at least three characters long, or the later Substring calls
                // throw and the method returns false.
                List<string> fieldname_something = new List<string>();
                foreach (string ff1 in axHwpCtrl.GetFieldList().Split('\x02'))
                {
                    if (ff1.Length > 3 && ff1.Substring(0, 2) == "#$")
                    {
                        foreach (string ss in ff1.Split('&'))
                        {
                            fieldname_something.Add(ss);
                        }

                    }
                }



                send_event_progress(1);


                dell_titelcell(axHwpCtrl);


                if (past_clipboard)
                {
                    if (Clipboard.GetText() != "")
                    {
                        try
                        {
                            paste_clipboard_top("", axHwpCtrl);
                        }
                        catch { }
                    }
                }


                
                int iColumCnt = 1;


                // Counts the columns of the row holding "0_0" by moving right until the cell
                // address from GetTableCellAddr(0) is 0 again, up to 500 steps; iColumCnt includes
                // the starting cell.
                axHwpCtrl.MoveToField("0_0");
                for (int i = 0; i < 500; i++)
                {
                    axHwpCtrl.Run("TableRightCell");
                    if (axHwpCtrl.GetTableCellAddr(0) == 0) break;
                    iColumCnt = iColumCnt + 1;
                }


                // A first element of "-1" skips insertion, "" inserts from bookmarkfiledir by the
                // overload's own rule, and otherwise each element is a "bookmarkレfile" pair;
                // elements without 'レ' are ignored.
                if (insertfile_inbookmark != null && insertfile_inbookmark.Count > 0 && insertfile_inbookmark[0] != "-1")
                {
                    if (insertfile_inbookmark[0] == "")
                    {
                        insert_file_to_bookmark(bookmarkfiledir, axHwpCtrl);
                    }
                    else
                    {
                        foreach (string one in insertfile_inbookmark)
                        {
                            string[] onelist = one.Split('レ');
                            if (onelist.Length > 1) insert_file_to_bookmark(onelist[0], onelist[1], bookmarkfiledir, axHwpCtrl);
                        }
                    }
                }
                if (dellbookmark != null && dellbookmark.Count > 0)
                {
                    foreach (string one in dellbookmark)
                    {
                        if (one != "") delete_bookmark(one, true, axHwpCtrl);
                    }
                }

                send_event_progress(1);

                List<int> colnum_sa = new List<int>();

                string pp00 = "";
                List<string> pp01 = new List<string>();


                // colnum_sa maps table column i to a data field index. With a "#$4" directive such
                // as "#$4내용^비고", table column 0 shows field "내용" and column 1 "비고", and names
                // missing from the header map to -1. Without the directive, column i shows field
                // i, and pp01 is the header itself.
                List<string> oijn = new List<string>(dbarr[0].Split('も'));
                foreach (string one in fieldname_something)
                {
                    if (one.Substring(0, 3) == "#$4")
                    {
                       
                        pp00 = one.Substring(3);
                        break;
                    }
                }
                if (pp00 == "")
                {
                    pp01 = oijn;
                    for (int i = 0; i < oijn.Count; i++)
                    {
                        colnum_sa.Add(i);
                    }

                }
                else
                {
                    pp01 = new List<string>(pp00.Split('^'));
                    for (int i = 0; i < pp01.Count; i++)
                    {
                        int y9 = oijn.IndexOf(pp01[i]);
                        colnum_sa.Add(y9);
                    }
                }

                send_event_progress(1);





                int kkk = colnum_sa.Count;

                axHwpCtrl.MoveToField("0_0");
                // Row 1 is the template row below "0_0"; later rows are appended, so the template
                // needs one row below the first data row. Each row's first cell is named "0_i".
                for (int i = 1; i < ee; i++)
                {
                    string name = "0_" + i.ToString();
                    if (i == 1)
                    {
                        axHwpCtrl.Run("TableLowerCell");
                    }
                    else
                    {
                        axHwpCtrl.Run("TableAppendRow");
                    }
                    axHwpCtrl.SetCurFieldName(name);
                }

                send_event_progress(1);

                


                axHwpCtrl.MoveToField("0_0");
                for (int j = 0; j < ee; j++)
                {
                    string jname = "0_" + j.ToString();

                    // Every data row must have enough parts for each mapped index, or the lookup
                    // throws and the method returns false.
                    string[] kk1 = dbarr[j + 1].Split('も');
                    axHwpCtrl.MoveToField(jname);

                    int iee = colnum_sa[0];
                    if (iee != -1)
                    {
                        // Only rows 0 and 1 come from the template, so only there is an empty or
                        // unmapped cell cleared with DeleteLine; appended rows are left as they
                        // were created.
                        if (j < 2 && kk1[colnum_sa[0]] == "")
                        {
                            axHwpCtrl.MoveToField(jname);
                            axHwpCtrl.Run("DeleteLine");
                        }
                        else
                        {
                            axHwpCtrl.PutFieldText(jname, kk1[colnum_sa[0]]);
                        }
                    }


                    // Cells after the first are named "i_j" while moving right, so the merge,
                    // border and height steps can find them by field name; columns beyond the
                    // mapping are cleared only in the first two rows.
                    for (int i = 1; i < iColumCnt; i++)
                    {
                        string iname = i.ToString() + "_" + j.ToString();

                        axHwpCtrl.Run("TableRightCell");
                        axHwpCtrl.SetCurFieldName(iname);
                        if (i < kkk)
                        {
                            iee = colnum_sa[i];

                            if (iee != -1)
                            {
                                if (j < 2 && kk1[iee] == "")
                                {
                                    axHwpCtrl.MoveToField(iname);
                                    axHwpCtrl.Run("DeleteLine");
                                }
                                else
                                {
                                    axHwpCtrl.PutFieldText(iname, kk1[iee]);
                                }
                            }
                            else
                            {
                                if (j < 2)
                                {
                                    axHwpCtrl.PutFieldText(iname, "");
                                    axHwpCtrl.MoveToField(iname);
                                    axHwpCtrl.Run("DeleteLine");
                                }
                            }
                        }
                        else
                        {
                            if(j<2) {
                                axHwpCtrl.PutFieldText(iname, "");
                                axHwpCtrl.MoveToField(iname);
                                axHwpCtrl.Run("DeleteLine");
                            }
                        }
                    }
                    add_dbnum_num_progress();

                }



                // With no data rows, the first row's text is cleared and the template's spare
                // second row deleted; with one data row, only the spare row is deleted.
                if (dbarr.Count == 1)
                {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("DeleteLine");
                    for (int ia = 1; ia < iColumCnt; ia++)
                    {
                        axHwpCtrl.Run("TableRightCell");
                        axHwpCtrl.Run("DeleteLine");
                    }
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("TableLowerCell");
                    axHwpCtrl.Run("TableDeleteRow");

                }
                else if (dbarr.Count == 2)
                {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("TableLowerCell");
                    axHwpCtrl.Run("TableDeleteRow");
                }



                send_event_progress(1);

    
                



                axHwpCtrl.MoveToField("0_0");
                // Extends a block from "0_0" and applies one resize down followed by one resize
                // up, then returns the caret to "0_0".
                axHwpCtrl.Run("TableCellBlock");
                axHwpCtrl.Run("TableCellBlockExtend");
                axHwpCtrl.Run("TableCellBlockExtend");
                axHwpCtrl.Run("TableResizeDown");
                axHwpCtrl.Run("TableResizeUp");
                axHwpCtrl.MoveToField("0_0");




                /////양식없으면 hap_colume가져오기


                string vup = hap_colume;
                // An empty merge argument falls back to the "#$6" directive; "-1" turns merging
                // off.
                if (vup == "" && hap_colume != "-1")
                {
                    string ppg = "";

                    foreach (string one in fieldname_something)
                    {
                        if (one.Substring(0, 3) == "#$6")
                        {
                            ppg = one.Substring(3);
                            break;
                        }

                    }

                    vup = ppg;



                }



                /////같은 값 셀 세로합치기
                List<string> hapcolist = new List<string>();

                if (vup != "" && hap_colume != "-1")
                {
                    // Merge column names are looked up in pp01, so they become table column
                    // indices; names not shown in the table are ignored.
                    string[] jjn = vup.Split('^');
                    for (int i = 0; i < jjn.Length; i++)
                    {
                        int sderf = pp01.IndexOf(jjn[i]);
                        if (sderf != -1)
                        {
                            hapcolist.Add(sderf.ToString());
                        }
                    }


                    List<string> llist222 = new List<string>();
                    string aaa = "";
                    foreach (string oneone in hapcolist)
                    {
                        int cut2 = 0;
                        string before_str = "";
                        string before_name = "";
                        // Finds runs of equal text down one column: texts A, A, B, B, B in column
                        // 0 give "0_0レAレ2" and "0_2レBレ3", while single rows are skipped. The text
                        // is read back from the document, so it holds what was actually written
                        // into each cell.
                        for (int i = 0; i < ee; i++)
                        {
                            aaa = oneone + "_" + i.ToString();

                            string str = axHwpCtrl.GetFieldText(aaa).ToString();
                            if (i == 0)
                            {
                                before_str = str;
                                cut2 = 1;
                                before_name = aaa;

                            }
                            else
                            {
                                if (before_str == str)
                                {
                                    cut2 = cut2 + 1;
                                }
                                else
                                {
                                    if (cut2 > 1) llist222.Add(before_name + "レ" + before_str + "レ" + cut2.ToString());
                                    before_str = str;
                                    cut2 = 1;
                                    before_name = aaa;
                                }
                            }
                        }
                        if (cut2 > 1) llist222.Add(before_name + "レ" + before_str + "レ" + cut2.ToString());

                    }

                    // Each run is merged by extending a block from its first cell down count - 1
                    // cells; the text is written again afterwards. A value containing 'レ' would
                    // break the split of the run record.
                    for (int jj = 0; jj < llist222.Count; jj++)
                    {
                        string[] ll = llist222[jj].Split('レ');
                        axHwpCtrl.MoveToField(ll[0]);
                        axHwpCtrl.Run("TableCellBlockExtendAbs");
                        int kk = Int32.Parse(ll[2]) - 1;
                        for (int k = 0; k < kk; k++)
                        {
                            axHwpCtrl.Run("TableLowerCell");
                        }
                        axHwpCtrl.Run("TableMergeCell");

                        axHwpCtrl.PutFieldText(ll[0], ll[1]);
                    }

                }



                send_event_progress(1);



                /////서식없으면 굵게 셀가져오기

                string qq = thickline;

                // An empty border argument falls back to the "#$7" directive; "-1" turns thick
                // borders off.
                if (thickline == "" && thickline != "-1")
                {
                    string qqq = "";

                    foreach (string one in fieldname_something)
                    {
                        if (one.Substring(0, 3) == "#$7")
                        {
                            qqq = one.Substring(3);
                            break;
                        }

                    }

                    qq = qqq;

                }




                /////굵게하기

                if (qq != "" && thickline != "-1")
                {

                    // The setting is "column name^width": "날짜" uses width 4, and "날짜^6" uses 6; a
                    // width that is not a number throws and the method returns false.
                    string[] abc = qq.Split('^');
                    string qqw = "";
                    int tty = pp01.IndexOf(abc[0]);
                    if (tty != -1)
                    {
                        qqw = tty.ToString();
                    }

                    if (qqw != "")
                    {
                        int thicknumm = 4;

                        if (abc.Length >= 2)
                        {
                            thicknumm = Int32.Parse(abc[1]);
                        }

                        string not_name = "";
                        // Unless is_hapsell is set, the lowest row whose field still exists in
                        // that column is found, and that row is left without a thick bottom line.
                        if (!is_hapsell)
                        {
                            for (int jj = ee - 1; jj >= 0; jj--)
                            {

                                string lastname = qqw + "_" + jj.ToString();
                                if (axHwpCtrl.FieldExist(lastname))
                                {
                                    not_name = lastname;
                                    break;
                                }

                            }
                        }

                        // Only rows 0 to ee - 2 are visited, so the last row never gets the thick
                        // line. Each visited row whose field exists is selected as a whole row and
                        // given a thick bottom border.
                        for (int j = 0; j < ee - 1; j++)
                        {
                            string qqq = qqw + "_" + j.ToString();
                            if (axHwpCtrl.FieldExist(qqq) && qqq != not_name)
                            {
                                axHwpCtrl.MoveToField(qqq);

                                axHwpCtrl.Run("TableCellBlockRow");


                                DHwpAction haction = (DHwpAction)axHwpCtrl.CreateAction("CellBorder");
                                DHwpParameterSet hset = (DHwpParameterSet)haction.CreateSet();
                                haction.GetDefault((object)hset);
                                hset.SetItem("BorderWidthBottom", thicknumm); //가로줄 굵기
                                haction.Execute(hset);



                            }

                        }



                    }
                }


                send_event_progress(1);



                // The second replacement pass runs after filling, so it also reaches text that
                // came in with the data.
                if (st_old2 != null && st_old2.Count > 0)
                {
                    DHwpAction hAction = (DHwpAction)axHwpCtrl.CreateAction("AllReplace");
                    DHwpParameterSet hParamSet = (DHwpParameterSet)hAction.CreateSet();
                    for (int i = 0; i < st_old2.Count; i++)
                    {
                        hParamSet.SetItem("FindString", st_old2[i]);
                        hParamSet.SetItem("ReplaceString", st_new2[i]);
                        hParamSet.SetItem("Direction", 2);
                        hParamSet.SetItem("IgnoreMessage", 1);
                        hAction.Execute((object)hParamSet);
                    }
                }



                // "#$8" directives are five characters of code followed by '^'-separated field
                // names: "#$811" and "#$812" insert horizontal and vertical sums, "#$821" and
                // "#$822" horizontal and vertical averages. Each named cell is cleared first, and
                // other codes only clear it.
                foreach (string one in fieldname_something)
                {
                    if (one.Length > 5 && one.Substring(0, 3) == "#$8")
                    {
                        string sum = one.Substring(0, 5);

                        foreach (string twoo in one.Substring(5).Split('^'))
                        {

                            axHwpCtrl.MoveToField(twoo);
                            axHwpCtrl.Run("DeleteLine");
                            if (sum == "#$811")
                            {
                                axHwpCtrl.Run("TableFormulaSumHor");
                            }
                            else if (sum == "#$812")
                            {
                                axHwpCtrl.Run("TableFormulaSumVer");
                            }
                            else if (sum == "#$821")
                            {
                                axHwpCtrl.Run("TableFormulaAvgHor");
                            }
                            else if (sum == "#$822")
                            {
                                axHwpCtrl.Run("TableFormulaAvgVer");
                            }

                        }

                    }


                }



                send_event_progress(1);


                int num = 0;

                // The column to resize is adjcolnumidx, else the "#$5" directive, else the first
                // table column not in the merge list; when none is found, heights are left alone.
                if (adjust_height)///auto height
                {
                    string thick_col = adjcolnumidx;
                    if (thick_col == "")
                    {
                        string pp05 = "";
                        foreach (string one in fieldname_something)
                        {
                            if (one.Substring(0, 3) == "#$5")
                            {
                               
                                pp05 = one.Substring(3);
                                break;
                            }
                        }
                        thick_col = pp05;

                        if (thick_col == "")
                        {
                            for (int i = 0; i < iColumCnt; i++)
                            {
                                if (!hapcolist.Contains(i.ToString()))
                                {
                                    thick_col = i.ToString();
                                    break;
                                }
                            }
                        }
                    }

                    if (thick_col != "")
                    {
                        int pagecount1 = axHwpCtrl.PageCount;
                        // If the document is within maxpage (or maxpage is 0), each pass enlarges
                        // every row's cell by one step. As soon as the page count changes, the
                        // enlarged cells are shrunk again from the newest back until the count is
                        // restored, and all adjustment stops.
                        if (pagecount1 <= maxpage || maxpage == 0)
                        {

                            List<string> thick_name_list1 = new List<string>();
                            for (int j = 0; j < downnum; j++)
                            {
                                for (int i = 0; i < ee; i++)
                                {
                                    string thick_name = thick_col + "_" + i.ToString();
                                    thick_name_list1.Add(thick_name);
                                    axHwpCtrl.MoveToField(thick_name);
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeDown");
                                    if (axHwpCtrl.PageCount != pagecount1)
                                    {
                                        for (int zz = thick_name_list1.Count - 1; zz >= 0; zz--)
                                        {
                                            axHwpCtrl.MoveToField(thick_name_list1[zz]);
                                            axHwpCtrl.Run("TableCellBlockExtendAbs");
                                            axHwpCtrl.Run("TableResizeUp");
                                            if (axHwpCtrl.PageCount == pagecount1)
                                            {
                                                goto kk00;
                                            }
                                        }

                                    }
                                }

                                // After each full pass a dot is appended to the status message and
                                // redrawn on the panel, only for a new document.
                                if (yname != "" && this.edit_filename == "" && g != null)
                                {
                                    try
                                    {
                                        yname = yname + ".";
                                        panel_progress.Refresh();
                                        g.DrawString(yname, this.Font, Brushes.Black, 5, 8);
                                    }
                                    catch { }
                                }
                                num += 1;

                                send_event_progress(1);
                            }
                        }
                        else
                        {
                            // When the document already exceeds maxpage, every row's cell is
                            // shrunk one step per pass until the page count equals maxpage
                            // exactly, then adjustment stops.
                            for (int j = 0; j < downnum; j++)
                            {
                                for (int i = 0; i < ee; i++)
                                {
                                    string thick_name = thick_col + "_" + i.ToString();

                                    axHwpCtrl.MoveToField(thick_name);
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeUp");
                                    if (axHwpCtrl.PageCount == maxpage)
                                    {
                                        goto kk00;
                                    }
                                }

                                if (yname != "" && this.edit_filename == "" && g != null)
                                {
                                    try
                                    {
                                        yname = yname + ".";
                                        panel_progress.Refresh();
                                        g.DrawString(yname, this.Font, Brushes.Black, 5, 8);
                                    }
                                    catch { }
                                }
                                num += 1;

                                send_event_progress(1);
                            }

                        }

                    }
                }

            // num counts completed passes; a stop part way through the second of three passes
            // leaves num at 1, so 2 more steps are added to the progress bar.
            kk00:

                if (g != null) g.Dispose();



                int add1 = downnum - num;
                if (add1 > 0)
                {
                    add_adjh_num_progress(add1, 1);
                }


                axHwpCtrl.MovePos();

                if (delet_pasted)///클립보드로 붙여넣기한  표나 이미지 지우기
                {
                    try
                    {
                        dell_table_top("", axHwpCtrl);
                    }
                    catch { }
                }









                send_event_progress(1);


                // The first-column names from row 1 onward are removed, while "0_0" and the "i_j"
                // names in other columns stay; "0_0" is renamed next when jgiho is set.
                for (int j = 1; j < ee; j++)
                {
                    axHwpCtrl.RenameField("0_" + j.ToString(), "");
                }





                if (dellfield != null)///이름지우기
                {
                    foreach (string lista in dellfield)
                    {
                        axHwpCtrl.RenameField(lista, "");
                    }
                }



                // The first data cell takes the jgiho name, and a bookmark with the same name is
                // set there.
                if (jgiho != "")///책갈피 심기
                {
                    if (axHwpCtrl.MoveToField("0_0"))
                    {
                        axHwpCtrl.SetCurFieldName(jgiho);
                        set_bookmark(jgiho, axHwpCtrl);
                    }
                }







                if (savefilename != "")
                {
                    // "pathレformat" saves with an explicit format and the setcurdir:false option,
                    // while a plain path uses SaveAs defaults; after saving, the control is
                    // cleared.
                    string[] sl = savefilename.Split('レ');
                    if (sl.Length == 1)
                    {
                        axHwpCtrl.SaveAs(savefilename);
                    }
                    else
                    {
                        axHwpCtrl.SaveAs(sl[0], sl[1], "setcurdir:false");
                    }

                    axHwpCtrl.Clear(1);


                }



                send_event_progress(1);
                return true;
            }
            catch { return false; }

        }



        /// <summary>
        /// Turns an 8-character yyyyMMdd key into month.day(weekday) without leading zeros: month
        /// 03, day 05 gives "3.5(" plus the weekday letter plus ")". Other lengths give "", and an
        /// invalid 8-character value throws FormatException, which fix_njj does not catch.
        /// </summary>
        private string get_mmddyy(string ymd)
        {
            if (ymd.Length != 8) return "";

            DateTime date = DateTime.ParseExact(ymd, "yyyyMMdd", null);
            return date.Month.ToString() + "." + date.Day.ToString() + "(" + GetDayOfWeek(date) + ")";
        }


        /// <summary>
        /// Maps each DayOfWeek value to its one-letter Korean weekday name; every enum value has a
        /// case, so the empty default is never returned.
        /// </summary>
        private string GetDayOfWeek(DateTime dateTime)
        {
            DayOfWeek dayofWeek = dateTime.DayOfWeek;
            string retVal = string.Empty;
            switch (dayofWeek)
            {
                case DayOfWeek.Monday:
                    retVal = "월";
                    break;
                case DayOfWeek.Tuesday:
                    retVal = "화";
                    break;
                case DayOfWeek.Wednesday:
                    retVal = "수";
                    break;
                case DayOfWeek.Thursday:
                    retVal = "목";
                    break;
                case DayOfWeek.Friday:
                    retVal = "금";
                    break;
                case DayOfWeek.Saturday:
                    retVal = "토";
                    break;
                case DayOfWeek.Sunday:
                    retVal = "일";
                    break;
            }
            return retVal;
        }



        /// <summary>
        /// Empty handler; clicking the button has no effect.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and is released only on explicit
            // disposal; the base call then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
