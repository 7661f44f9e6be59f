/*
 * Fills an HWP table template with delimited data records through an AxHwpCtrl, then reshapes the
 * result and saves it. The fill step opens or copies the document, replaces text, builds one table
 * row per record, merges runs of equal values, thickens row borders, inserts formulas and grows
 * row heights until just before the page count would change. Per-template options come from
 * document fields whose names begin with "#$". They are read into a settings list whose prefixes
 * #$4 to #$8 select column order, the height column, merge columns, the thick-line column and
 * formulas. Cells are addressed by field names of the form column_row; these names are set while
 * rows are built and are used by the merge, border and height steps. Page helpers read paper
 * layouts from print_monp.ini and from the PageSetup action to scale tables between paper
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using HWPCONTROLLib;

using dravalio.web_hamsu_ss;

using dravalio.schoolmaster.inicls;

using dravalio.schoolmaster.kjuclass;

namespace dravalio.schoolmaster.school_schedule {
    public partial class Form_hwp : Form {

        #region 문서 자동으로 작업
        /// <summary>
        /// Shortest overload: forwards with no progress label, no Graphics, no fields to unname,
        /// and merging treated as enabled.
        /// </summary>
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl) {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file,  st_old,  st_new,  adjust_height,  downnum,  hap_colume,  thickline,  adjcolnumidx,  savefilename,  insertfile_inbookmark,  dellbookmark,  past_clipboard,  delet_pasted,  adjust_paperblank,  adjust_tablewidth,  jgiho,  bookmarkfiledir,  st_old2,  st_new2,  maxpage,  axHwpCtrl, "", null, null);
        }
        /// <summary>
        /// Adds a progress label and Graphics for drawing it; forwards with no fields to unname.
        /// </summary>
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string yname, Graphics g) {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file, st_old, st_new, adjust_height, downnum, hap_colume, thickline, adjcolnumidx, savefilename, insertfile_inbookmark, dellbookmark, past_clipboard, delet_pasted, adjust_paperblank, adjust_tablewidth, jgiho, bookmarkfiledir, st_old2, st_new2, maxpage, axHwpCtrl, yname, g, null);
        }
        /// <summary>
        /// Adds the list of field names to strip at the end; forwards with is_hapsell set to true,
        /// so the last thick-lined row is not skipped.
        /// </summary>
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string yname, Graphics g, List<string> dellfield) {
            return make_line_set_field_load_db3m(dbarr, hwpfile, open_file,  st_old,  st_new,  adjust_height,  downnum,  hap_colume,  thickline,  adjcolnumidx,  savefilename,  insertfile_inbookmark,  dellbookmark,  past_clipboard,  delet_pasted,  adjust_paperblank,  adjust_tablewidth,  jgiho,  bookmarkfiledir,  st_old2,  st_new2,  maxpage,  axHwpCtrl, yname, g, dellfield, true);
        }
        /// <summary>
        /// 문서 자동작업
        /// </summary>
        /// <param name="dbarr">데이터</param>
        /// <param name="hwpfile">원본 문서</param>
        /// <param name="open_file">열린 문서 경로</param>
        /// <param name="st_old">문자열 바꾸기 찾기 문자열</param>
        /// <param name="st_new">문자열 바꾸기 바꿀 문자열</param>
        /// <param name="adjust_height">행 높이 조절: 페이지안넘어간도록 줄간격 조절</param>
        /// <param name="downnum">행 높이 조절 시도 반복 횟수</param>
        /// <param name="hap_colume">셀 합치기 열 이름: ^ 구분, -1 이면 안함</param>
        /// <param name="thickline">굵은선 보고서라인: 0_2^4 - 아래 점선 아래부터 0_2 로 시작하는 셀 변두리에 굵은선 적용</param>
        /// <param name="adjcolnumidx">조절할 열 인덱스 : "" - 0-idx 값, 0부터</param>
        /// <param name="savefilename">저장 문서명</param>
        /// <param name="insertfile_inbookmark">책갈피에 삽입 문서명</param>
        /// <param name="dellbookmark">삭제할 책갈피</param>
        /// <param name="past_clipboard">복사한 표를 출력물 우로 붙이기</param>
        /// <param name="delet_pasted">출력 후 복사 붙여넣기 표 삭제</param>
        /// <param name="adjust_paperblank">페이지 여백 사이에 맞춰 확대</param>
        /// <param name="adjust_tablewidth">용지너비에 표넓이 맞추기</param>
        /// <param name="jgiho">각 줄마다 일련번호 필드 이름</param>
        /// <param name="bookmarkfiledir">책갈피 위치: never - 삽입 안함, here - 커서, top - 문서맨위, bottom - 문서맨아래</param>
        /// <param name="st_old2">문자열 바꾸기 찾기 문자열 - 셀 추가 후</param>
        /// <param name="st_new2">문자열 바꾸기 바꿀 문자열 - 셀 추가 후</param>
        /// <param name="maxpage">행 높이 조절 최대 페이지수</param>
        /// <returns>성공여부</returns>
        public bool make_line_set_field_load_db3m(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string yname, Graphics g, List<string> dellfield, bool is_hapsell) {
            // Any exception anywhere in the sequence is caught at the end and turned into a false
            // return, so a partly processed document may remain open in the control.
            try {
                // dbarr[0] is the header record of column names and each later entry is one data
                // record; fields are separated by 'も'.
                if (dbarr == null || dbarr.Count == 0) return false;
                // dbmode is the number of data records, e.g. dbarr with 4 entries gives 3 rows to
                // fill.
                int dbmode = dbarr.Count - 1;
                string savefile = "";
                // When pre_openfile is set, nothing is opened and the document already loaded in
                // axHwpCtrl is worked on as is.
                if (!pre_openfile) {
                    // A non-empty testfile takes precedence over every other source and is opened
                    // directly.
                    if (testfile != "") {
                        savefile = testfile;
                        axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                        axHwpCtrl.Open(savefile);
                    } else if (open_file == "") {
                        if (edit_filename != "") {
                            savefile = edit_filename;
                        } else {
                            string justfile = System.IO.Path.GetFileName(hwpfile);
                            string fromdir = "";
                            // A bare file name is looked up in the hdb\ folder; a path is used as
                            // given.
                            if (justfile == hwpfile) fromdir = "hdb\\";
                            string todir = "bin2\\";
                            // Picks the first unused name in bin2\ by appending 0 to 199, e.g.
                            // form.hwp becomes bin2\form.hwp0, or bin2\form.hwp1 if that exists,
                            // and copies the template there.
                            for (int i = 0; i < 200; i++) {
                                savefile = todir + justfile + i.ToString();
                                if (!System.IO.File.Exists(savefile)) {
                                    System.IO.File.Copy(fromdir + hwpfile, savefile, true);
                                    break;
                                }
                            }
                            // User margins from print_monp.ini are written into the copy before it
                            // is opened, so the later layout steps see the user's paper.
                            set_page_margine_usersetting(savefile);
                        }
                        if (savefile == "") return false;
                        // When paper fitting is requested, the width routine is handed the file
                        // instead of a plain Open call here.
                        if (adjust_paperblank != "") {
                            set_tablewidth_to_pagewidth_allcell_usingxml(false, savefile, savefile, true);
                        } else {
                            axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                            axHwpCtrl.Open(savefile);
                        }
                    } else {
                        // An already opened document is used in place; only the optional width
                        // fitting is applied.
                        savefile = open_file;
                        if (adjust_paperblank != "") {
                            set_tablewidth_to_pagewidth_allcell_usingxml(false, "", savefile, true);
                        }
                    }
                }
                set_printhml_font(true, false, true, false, axHwpCtrl);
                // This first replace pass runs before any rows exist, so it changes template text
                // only; st_new must have at least as many entries as st_old because both are read
                // at index i.
                if (st_old != null && st_old.Count > 0) {
                    // One parameter set is reused, and each iteration overwrites the find and
                    // replace strings before executing.
                    DHwpAction Action = (DHwpAction)axHwpCtrl.CreateAction("AllReplace");
                    DHwpParameterSet Set = (DHwpParameterSet)Action.CreateSet();
                    for (int i = 0; i < st_old.Count; i++) {
                        Set.SetItem("FindString", st_old[i]);
                        Set.SetItem("ReplaceString", st_new[i]);
                        Set.SetItem("Direction", 2);
                        Set.SetItem("IgnoreMessage", 1);
                        Action.Execute(Set);
                    }
                }

                List<string> settinglist = new List<string>();
                foreach (string fl in axHwpCtrl.GetFieldList().Split('\u0002')) {
                    if (fl.Length > 3 && fl.Substring(0, 2) == "#$") {
                        foreach (string f2 in fl.Split('&')) {
                            settinglist.Add(f2);
                        }
                    }
                }

                send_event_progress(1);
                dell_titelcell(axHwpCtrl);

                // The clipboard table is pasted only when the clipboard holds text, and paste
                // failures are ignored so they do not abort the fill.
                if (past_clipboard && Clipboard.GetText() != "") {
                    try { paste_clipboard_top("", axHwpCtrl); } catch { }
                }

                // Counts the cells in the template row by stepping right from "0_0". The loop
                // stops when the cell address call returns 0, which it treats as wrapping past the
                // row's last cell, and is capped at 500 steps. Five cells give four steps and
                // rowlen 5.
                int rowlen = 1;
                axHwpCtrl.MoveToField("0_0");
                for (int i = 0; i < 500; i++) {
                    axHwpCtrl.Run("TableRightCell");
                    if (axHwpCtrl.GetTableCellAddr(0) == 0) break;//셀 맨끝 도달
                    rowlen++;
                }
                // A first entry of "-1" disables insertion. A first entry of "" inserts by
                // bookmarkfiledir alone. Otherwise each entry is "bookmarkレfile", and entries
                // without the separator are ignored.
                if (insertfile_inbookmark != null && insertfile_inbookmark.Count > 0 && insertfile_inbookmark[0] != "-1") {
                    if (insertfile_inbookmark[0] == "") {
                        insert_file_to_bookmark(bookmarkfiledir, axHwpCtrl);
                    } else {
                        foreach (string bbbm in insertfile_inbookmark) {
                            string[] bmvalsplits = bbbm.Split('レ');
                            if (bmvalsplits.Length > 1) {
                                insert_file_to_bookmark(bmvalsplits[0], bmvalsplits[1], bookmarkfiledir, axHwpCtrl);
                            }
                        }
                    }
                }
                // Empty names are skipped so they never reach delete_bookmark.
                if (dellbookmark != null && dellbookmark.Count > 0) {
                    foreach (string bmduel in dellbookmark) {
                        if (bmduel != "") {
                            delete_bookmark(bmduel, true, axHwpCtrl);
                        }
                    }
                }
                send_event_progress(1);

                List<int> index_list = new List<int>();
                string lencolsetting = "";

                List<string> coldblist = new List<string>();
                // Header names of the data, used to map table columns to record positions.
                List<string> dbsplitlist = new List<string>(dbarr[0].Split('も'));
                foreach (string sl in settinglist) {
                    // A "#$4" setting lists the table's columns by header name, separated by '^';
                    // only the first such setting counts.
                    if (sl.Substring(0, 3) == "#$4") {
                        lencolsetting = sl.Substring(3);
                        break;
                    }
                }
                // index_list[k] is the record position shown in table column k. Without #$4 it is
                // the identity. With header "nameもageもclass" and "#$4class^name^x", it is
                // [2,0,-1], where -1 marks a column with no data.
                if (lencolsetting == "") {
                    coldblist = dbsplitlist;
                    for (int i = 0; i < dbsplitlist.Count; i++) index_list.Add(i);
                } else {
                    coldblist = new List<string>(lencolsetting.Split('^'));//열 DB 리스트
                    for (int i = 0; i < coldblist.Count; i++) {
                        int inindex = dbsplitlist.IndexOf(coldblist[i]);
                        index_list.Add(inindex);
                    }
                }
                send_event_progress(1);

                // Table columns beyond new_clen have no mapping and are treated like -1 columns
                // below.
                int new_clen = index_list.Count;
                //행만들기
                axHwpCtrl.MoveToField("0_0");
                for (int i = 1; i < dbmode; i++) {
                    string _fieldname = "0_" + i.ToString();
                    if (i == 1) { axHwpCtrl.Run("TableLowerCell"); } else { axHwpCtrl.Run("TableAppendRow"); }
                    axHwpCtrl.SetCurFieldName(_fieldname);
                }
                send_event_progress(1);

                axHwpCtrl.MoveToField("0_0");
                // Fills record j into row j: dbarr[j+1] is split on 'も' and cells are read in
                // order from the left.
                for (int j = 0; j < dbmode; j++) {
                    string _fieldname = "0_" + j.ToString();
                    string[] dbsplit = dbarr[j + 1].Split('も');
                    axHwpCtrl.MoveToField(_fieldname);

                    int mindex = index_list[0];
                    if (mindex != -1) {
                        // In the two template rows, an empty value runs DeleteLine in the cell
                        // instead of writing text; appended rows just receive the empty string.
                        if (j < 2 && dbsplit[index_list[0]] == "") {
                            axHwpCtrl.MoveToField(_fieldname);
                            axHwpCtrl.Run("DeleteLine");
                        } else {
                            axHwpCtrl.PutFieldText(_fieldname, dbsplit[mindex]);
                        }
                    }

                    // Names the remaining cells "i_j" (column_row) while moving right, so later
                    // steps can address any cell. A record shorter than the mapped position raises
                    // an exception and the method returns false.
                    for (int i = 1; i < rowlen; i++) {
                        _fieldname = i.ToString() + "_" + j.ToString();
                        axHwpCtrl.Run("TableRightCell");
                        axHwpCtrl.SetCurFieldName(_fieldname);
                        if (i < new_clen) {
                            mindex = index_list[i];
                            if (mindex != -1) {
                                if (j < 2 && dbsplit[mindex] == "") {
                                    axHwpCtrl.MoveToField(_fieldname);
                                    axHwpCtrl.Run("DeleteLine");
                                } else {
                                    axHwpCtrl.PutFieldText(_fieldname, dbsplit[mindex]);
                                }
                            } else { if (j < 2) { axHwpCtrl.PutFieldText(_fieldname, ""); axHwpCtrl.MoveToField(_fieldname); axHwpCtrl.Run("DeleteLine"); } }
                        } else { if (j < 2) { axHwpCtrl.PutFieldText(_fieldname, ""); axHwpCtrl.MoveToField(_fieldname); axHwpCtrl.Run("DeleteLine"); } }

                    }
                    add_dbnum_num_progress();
                }
                // With no records, the first template row is cleared cell by cell and the second
                // template row is deleted. With one record, only the unused second row is deleted.
                if (dbarr.Count == 1) {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("DeleteLine");
                    for (int i = 1; i < rowlen; i++) {
                        axHwpCtrl.Run("TableRightCell");
                        axHwpCtrl.Run("DeleteLine");
                    }
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("TableLowerCell");
                    axHwpCtrl.Run("TableDeleteRow");
                } else if (dbarr.Count == 2) {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("TableLowerCell");
                    axHwpCtrl.Run("TableDeleteRow");
                }

                send_event_progress(1);

                axHwpCtrl.MoveToField("0_0");
                axHwpCtrl.Run("TableCellBlock");
                axHwpCtrl.Run("TableCellBlockExtend");
                axHwpCtrl.Run("TableCellBlockExtend");
                axHwpCtrl.Run("TableResizeDown");
                axHwpCtrl.Run("TableResizeUp");

                axHwpCtrl.MoveToField("0_0");

                // Merge columns: "-1" disables merging, and "" falls back to the first "#$6"
                // setting. Names are '^'-separated and resolved against coldblist, so they are
                // header names or #$4 names; unknown names are dropped.
                string summary_col_name = hap_colume;
                if (summary_col_name == "" && hap_colume != "-1") {
                    string sumcol = "";
                    foreach (string sl in settinglist) {
                        if (sl.Substring(0, 3) == "#$6") {
                            sumcol = sl.Substring(3);
                            break;
                        }
                    }
                    summary_col_name = sumcol;
                }

                List<string> sumsetting_index = new List<string>();
                if (summary_col_name != "" && hap_colume != "-1") {
                    string[] sumsetsplit = summary_col_name.Split('^');
                    for (int i = 0; i < sumsetsplit.Length; i++) {
                        int indoex = coldblist.IndexOf(sumsetsplit[i]);
                        if (indoex != -1) {
                            sumsetting_index.Add(indoex.ToString());
                        }
                    }
                    List<string> hapmancomplete = new List<string>();
                    string fWhat = "";
                    // Scans each merge column top to bottom, reading cells by field name, and
                    // records runs longer than one as "startField レ value レ length". For example,
                    // column 0 holding A,A,B,B,B,C gives "0_0レAレ2" and "0_2レBレ3". The final run is
                    // flushed after the loop.
                    foreach (string indexname in sumsetting_index) {
                        int dongilcount = 0;
                        string compname = "";
                        string lastname = "";
                        for (int i = 0; i < dbmode; i++) {
                            fWhat = indexname + "_" + i.ToString();
                            string curstr = axHwpCtrl.GetFieldText(fWhat).ToString();
                            if (i == 0) {
                                compname = curstr;
                                dongilcount = 1;
                                lastname = fWhat;
                            } else if (compname == curstr) {
                                dongilcount++;
                            } else {
                                if (dongilcount > 1) {
                                    hapmancomplete.Add(lastname + "レ" + compname + "レ" + dongilcount.ToString());
                                }
                                compname = curstr;
                                dongilcount = 1;
                                lastname = fWhat;
                            }
                        }
                        if (dongilcount > 1) {
                            hapmancomplete.Add(lastname + "レ" + compname + "レ" + dongilcount.ToString());
                        }
                    }

                    // Each run is merged by block-selecting its start cell and moving down
                    // length-1 cells. The run's value is then written back into the start cell's
                    // field.
                    for (int i = 0; i < hapmancomplete.Count; i++) {
                        string[] comsplit = hapmancomplete[i].Split('レ');
                        axHwpCtrl.MoveToField(comsplit[0]);
                        axHwpCtrl.Run("TableCellBlockExtendAbs");
                        int movenext = int.Parse(comsplit[2]) - 1;
                        for (int j = 0; j < movenext; j++)
                            axHwpCtrl.Run("TableLowerCell");
                        axHwpCtrl.Run("TableMergeCell");
                        axHwpCtrl.PutFieldText(comsplit[0], comsplit[1]);
                    }
                }

                send_event_progress(1);

                // Thick lines: "-1" disables them, and "" falls back to the first "#$7" setting.
                // The value is "columnName^width" with the width defaulting to 4, e.g. "0_2^4";
                // the column name must resolve through coldblist.
                string fwhe = thickline;
                if (thickline == "" && thickline != "-1") {
                    string tline = "";
                    foreach (string sl in settinglist) {
                        if (sl.Substring(0, 3) == "#$7") {
                            tline = sl.Substring(3);
                            break;
                        }
                    }
                    fwhe = tline;
                }
                if (fwhe != "" && thickline != "-1") {
                    string[] whvalsplit = fwhe.Split('^');
                    string tk5_name = "";
                    int inindextk5 = coldblist.IndexOf(whvalsplit[0]);
                    if (inindextk5 != -1) {
                        tk5_name = inindextk5.ToString();
                    }
                    if (tk5_name != "") {
                        int linewidth = 4;
                        if (whvalsplit.Length >= 2) {
                            linewidth = int.Parse(whvalsplit[1]);
                        }
                        string skip_idx = "";
                        // When is_hapsell is false, the lowest row whose field still exists in
                        // that column is found and excluded from the border pass.
                        if (!is_hapsell) {
                            for (int i = dbmode - 1; i >= 0; i--) {
                                string ccmname = tk5_name + "_" + i.ToString();
                                if (axHwpCtrl.FieldExist(ccmname)) {
                                    skip_idx = ccmname;
                                    break;
                                }
                            }
                        }
                        // Every row except the last data row, and except the excluded one, gets a
                        // whole-row bottom border of the given width. Rows whose field name no
                        // longer exists are skipped.
                        for (int i = 0; i < dbmode - 1; i++) {
                            string ccmname = tk5_name + "_" + i.ToString();
                            if (axHwpCtrl.FieldExist(ccmname) && ccmname != skip_idx) {
                                axHwpCtrl.MoveToField(ccmname);
                                axHwpCtrl.Run("TableCellBlockRow");
                                DHwpAction Action = (DHwpAction)axHwpCtrl.CreateAction("CellBorder");
                                DHwpParameterSet Set = (DHwpParameterSet)Action.CreateSet();
                                Action.GetDefault(Set);
                                Set.SetItem("BorderWidthBottom", linewidth);
                                Action.Execute(Set);
                            }
                        }
                    }
                }
                send_event_progress(1);

                // "#$8" settings choose a formula by their first five characters and list target
                // field names after them, separated by '^'. Each target is cleared before the
                // formula runs. #$811 and #$812 sum horizontally and vertically, and #$821 and
                // #$822 average horizontally and vertically; other codes only clear. For example,
                // "#$811a^b" puts a horizontal sum into fields a and b.
                foreach (string sl in settinglist) {
                    if (sl.Length > 5 && sl.Substring(0, 3) == "#$8") {
                        string sunnum = sl.Substring(0, 5);
                        foreach (string fwh in sl.Substring(5).Split('^')) {
                            axHwpCtrl.MoveToField(fwh);
                            axHwpCtrl.Run("DeleteLine");
                            if (sunnum == "#$811") {
                                axHwpCtrl.Run("TableFormulaSumHor");
                            } else if (sunnum == "#$812") {
                                axHwpCtrl.Run("TableFormulaSumVer");
                            } else if (sunnum == "#$821") {
                                axHwpCtrl.Run("TableFormulaAvgHor");
                            } else if (sunnum == "#$822") {
                                axHwpCtrl.Run("TableFormulaAvgVer");
                            }
                        }
                    }
                }
                send_event_progress(1);
                int errornum = 0;
                // Height column choice, in order: adjcolnumidx, then the first "#$5" setting, then
                // the first column index not used for merging. For example, rowlen 4 with merge
                // column "0" gives "1".
                if (adjust_height) {
                    string adj_colidx = adjcolnumidx;
                    if (adj_colidx == "") {
                        string adj_col = "";
                        foreach (string sl in settinglist) {
                            if (sl.Substring(0, 3) == "#$5") {
                                adj_col = sl.Substring(3);
                                break;
                            }
                        }
                        adj_colidx = adj_col;
                        if (adj_colidx == "") {
                            for (int i = 0; i < rowlen; i++) {
                                if (!sumsetting_index.Contains(i.ToString())) {
                                    adj_colidx = i.ToString();
                                    break;
                                }
                            }
                        }
                    }

                    if (adj_colidx != "") {
                        int beforepagnenum = axHwpCtrl.PageCount;
                        // Grow mode applies while the document is within maxpage; maxpage 0 means
                        // no limit. Otherwise the shrink branch below runs.
                        if (beforepagnenum <= maxpage || maxpage == 0) {
                            List<string> completelist = new List<string>();
                            // Each of up to downnum passes grows every row's cell in the chosen
                            // column. completelist keeps every grown cell across passes, in order.
                            // As soon as the page count changes, grows are undone from the newest
                            // backwards until the count is back, and control jumps to loopover.
                            for (int j = 0; j < downnum; j++) {
                                // Example: with 3 rows, pass 0 grows rows 0 to 2. If growing row 0
                                // in pass 1 adds a page, that grow is undone first, the count
                                // returns and the loop ends.
                                for (int i = 0; i < dbmode; i++) {
                                    string cfi = adj_colidx + "_" + i.ToString();
                                    completelist.Add(cfi);
                                    axHwpCtrl.MoveToField(cfi);
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeDown");
                                    if (axHwpCtrl.PageCount != beforepagnenum) {
                                        int koount = 0;
                                        for (int t = completelist.Count - 1; t >= 0; t--) {
                                            axHwpCtrl.MoveToField(completelist[t]);
                                            axHwpCtrl.Run("TableCellBlockExtendAbs");
                                            axHwpCtrl.Run("TableResizeUp");
                                            if (axHwpCtrl.PageCount == beforepagnenum) {
                                                koount++;
                                                if (koount >= 0) {
                                                    goto loopover;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Appends a dot to the label and redraws it on g after each
                                // finished pass, only when not editing a named file.
                                if (yname != "" && edit_filename == "" && g != null) {
                                    try {
                                        yname = yname + ".";
                                        this.panel_progress.Refresh();
                                        g.DrawString(yname, this.Font, Brushes.Black, 5f, 8f);
                                    } catch { }
                                }
                                // errornum counts passes that finished without the page count
                                // changing.
                                errornum++;
                                send_event_progress(1);
                            }
                        } else {
                            // Shrink mode: the document already exceeds maxpage, so cells are
                            // shrunk row by row until the page count equals maxpage exactly or
                            // downnum passes run out.
                            for (int j = 0; j < downnum; j++) {
                                for (int i = 0; i < dbmode; i++) {
                                    string cfi = adj_colidx + "_" + i.ToString();
                                    axHwpCtrl.MoveToField(cfi);
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeUp");
                                    if (axHwpCtrl.PageCount == maxpage) {
                                        goto loopover;
                                    }
                                }
                                if (yname != "" && edit_filename == "" && g != null) {
                                    try {
                                        yname = yname + ".";
                                        this.panel_progress.Refresh();
                                        g.DrawString(yname, this.Font, Brushes.Black, 5f, 8f);
                                    } catch { }
                                }
                                errornum++;
                                send_event_progress(1);
                            }
                        }
                    }
                }
                loopover:
                if (g != null) {
                    // g is disposed here on every path that reaches this label, so callers must
                    // not use their Graphics after this call.
                    g.Dispose();
                }
                // acnum is downnum minus finished passes. For example, downnum 5 with an early
                // exit in pass 1 reports 4, all passes finishing reports nothing, and no height
                // adjustment reports downnum.
                int acnum = downnum - errornum;
                if (acnum > 0) add_adjh_num_progress(acnum, 1);

                axHwpCtrl.MovePos();

                // Removes the pasted clipboard table after the heights are set; failures are
                // ignored.
                if (delet_pasted) {
                    try { dell_table_top("", axHwpCtrl); } catch { }
                }

                // This second replace pass runs after the rows are filled, so it also changes data
                // text; st_new2 must be at least as long as st_old2.
                if (st_old2 != null && st_old2.Count > 0) {
                    DHwpAction Action = (DHwpAction)axHwpCtrl.CreateAction("AllReplace");
                    DHwpParameterSet Set = (DHwpParameterSet)Action.CreateSet();
                    for (int i = 0; i < st_old2.Count; i++) {
                        Set.SetItem("FindString", st_old2[i]);
                        Set.SetItem("ReplaceString", st_new2[i]);
                        Set.SetItem("Direction", 2);
                        Set.SetItem("IgnoreMessage", 1);
                        Action.Execute(Set);
                    }
                }
                send_event_progress(1);

                // Strips the names from the row-start fields "0_1" onward and from dellfield,
                // leaving "0_0" and the "i_j" cell names in place.
                for (int i = 1; i < dbmode; i++) {
                    axHwpCtrl.RenameField("0_" + i.ToString(), "");
                }
                if (dellfield != null) {
                    foreach (string df in dellfield) {
                        axHwpCtrl.RenameField(df, "");
                    }
                }

                // The first cell is renamed to jgiho and bookmarked; this is skipped when "0_0"
                // cannot be reached.
                if (jgiho != "" && axHwpCtrl.MoveToField("0_0")) {
                    axHwpCtrl.SetCurFieldName(jgiho);
                    set_bookmark(jgiho, axHwpCtrl);
                }

                // savefilename is either a path or "pathレformat". After saving, the control is
                // cleared.
                if (savefilename != "") {
                    string[] sefilesplit = savefilename.Split('レ');
                    if (sefilesplit.Length == 1) {
                        axHwpCtrl.SaveAs(savefilename);
                    } else {
                        axHwpCtrl.SaveAs(sefilesplit[0], sefilesplit[1], "setcurdir:false");
                    }
                    axHwpCtrl.Clear(1);
                }
                send_event_progress(1);
                return true;
            } catch { return false; }
        }
        /// <summary>
        /// Writes the user's paper layout from print_monp.ini into to_file. The layout is skipped
        /// when ee_no_user_pagesize is set or when the ini's set/notgibon2 value is "1".
        /// </summary>
        private bool set_page_margine_usersetting(string to_file) {

            if (ee_no_user_pagesize) return false;
            // In that disabled case the file keeps its own page setup and false is returned.
            if (IniControl.getIni(".\\print_monp.ini", "set", "notgibon2") == "1") return false;
            try {
                //인쇄양식 여백 설정
                string[] pjub = IniControl.getIni(".\\print_monp.ini", "gyangsic", "paper").Split('ロ');
                if (pjub.Length >= 10) {
                    int x = 0, y = 0;
                    string[] paperwh = get_default_papersize_mm(pjub[0]);
                    x = int.Parse(paperwh[0]);
                    y = int.Parse(paperwh[1]);

                    return set_page_blank_tofile(to_file, int.Parse(pjub[4]), int.Parse(pjub[5]), int.Parse(pjub[2]), int.Parse(pjub[3]), int.Parse(pjub[6]), int.Parse(pjub[7]), int.Parse(pjub[8]), int.Parse(pjub[1]), x, y, int.Parse(pjub[9]), true);
                } else {
                    return false;
                }
            } catch { return false; }
        }
        /// <summary>
        /// Copies page settings from another file instead of the ini, under the same two disabling
        /// switches.
        /// </summary>
        private bool set_page_margine_usersetting(string to_file, string from_file) {

            if (ee_no_user_pagesize) return false;
            if (IniControl.getIni(".\\print_monp.ini", "set", "notgibon2") == "1") return false;
            return set_page_blank_from_file(from_file, to_file, true);
        }
        /// <summary>
        /// Maps a paper name to its width and height in millimetres as strings.
        /// </summary>
        private string[] get_default_papersize_mm(string jj) { //A4, A3, A5, A6, B4, B5, ...
            if (jj == "A4") { return new string[] { "210", "297" }; }
            else if (jj == "A3") { return new string[] { "297", "420" }; }
            else if (jj == "A5") { return new string[] { "148", "210" }; }
            else if (jj == "A6") { return new string[] { "105", "148" }; }
            else if (jj == "B4") { return new string[] { "257", "364" }; }
            else if (jj == "B5") { return new string[] { "182", "257" }; }
            else {
                // Other names are read as "width_height", e.g. "250_353" gives ["250","353"]. A
                // name without '_' falls back to A4, and non-numeric parts fail later when callers
                // parse them.
                string[] split1 = jj.Split('_');
                if (split1.Length >= 2) {
                    return new string[] { split1[0], split1[1] };
                }
            }
            return new string[] { "210", "297" };//A4 210x297
        }
        /// <summary>
        /// Returns the factor that scales a table from the original file's printable width to the
        /// user's ini paper. It returns 1 when scaling is disabled, when the file yields fewer than
        /// 11 page values, or when the ini is short or unparsable.
        /// </summary>
        private float get_paper_table_byul(string origina_file) {
            if (ee_no_user_pagesize) return 1;
            if (IniControl.getIni(".\\print_monp.ini", "set", "notgibon2") == "1") return 1;

            float bytul = 1;
            List<string> foriginpage = get_page_blank_info_mm_fromfile(origina_file);
            if (foriginpage.Count >= 11) {
                // The original printable width is the paper width minus the left and right
                // margins, minus the gutter unless the gutter type is "2". The paper height is
                // used instead of the width when the landscape flag is "1".
                float tblank = float.Parse(foriginpage[0]) + float.Parse(foriginpage[1]);
                if (foriginpage[10] != "2") tblank += float.Parse(foriginpage[6]);

                string orwidth = foriginpage[8];
                if (foriginpage[7] == "1") {
                    orwidth = foriginpage[9];//가로라면
                }
                float twidth = float.Parse(orwidth) - tblank;
                try {
                    //인쇄양식 여백 설정
                    string[] pjub = IniControl.getIni(".\\print_monp.ini", "gyangsic", "paper").Split('ロ');
                    if (pjub.Length >= 10) {
                        float userhpap = 0;
                        string[] paperwh = get_default_papersize_mm(pjub[0]);
                        // The ini's orientation entry picks the paper width when it is "0" and the
                        // height otherwise. Entries 4 and 5 are subtracted as margins, and entry 8
                        // is also subtracted unless entry 9 is "2".
                        if (pjub[1] == "0") userhpap = float.Parse(paperwh[0]);//x 0, y 1
                        else userhpap = float.Parse(paperwh[1]);

                        float paperblank = float.Parse(pjub[4]) + float.Parse(pjub[5]);
                        if (pjub[9] != "2") paperblank += float.Parse(pjub[8]);

                        // Example: original A4 with 30 mm margins gives 150; user A4 with 10 mm
                        // margins gives 190; the factor is 190 / 150, rounded to 5 places as
                        // 1.26667.
                        bytul = (userhpap - paperblank) / twidth;
                    } else return 1;
                } catch { return 1; }
            }
            bytul = (float)Math.Round((double)bytul, 5);
            return bytul;
        }
        #endregion
        #region hwp 페이징 정보 조회
        /// <summary>
        /// Loads fromfile into this form's axHwpCtrl1 unless it is empty, in which case the
        /// document already there is read.
        /// </summary>
        private List<string> get_page_blank_info_mm_fromfile(string fromfile) {
            if (fromfile != "") {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }
            return get_page_blank_info_mm(axHwpCtrl1);
        }
        /// <summary>
        /// hwp 파일에서 페이지 마진 정보 가져오기
        /// </summary>
        /// <param name="fromfile">비워놓으면 이전 결과</param>
        private List<string> get_page_blank_info_mm(string fromfile) {
            // Same behaviour as the method above: an empty path reuses the document already in
            // axHwpCtrl1.
            if (fromfile != "") {
                axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
                axHwpCtrl1.Open(fromfile);
            }
            return get_page_blank_info_mm(axHwpCtrl1);
        }
        /// <summary>
        /// Reads the current document's PageSetup defaults and returns 11 strings in the order
        /// listed below. Each is in millimetres except index 7, the landscape flag, and index 10,
        /// the gutter type, which are returned raw.
        /// </summary>
        public List<string> get_page_blank_info_mm(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl) {
            //왼쪽여백, 오른쪽여백, 위, 아래, 머리말, 꼬리말, 제본, 가로여부, 폭, 길이(mm), 제본종류
            List<string> rchild = new List<string>(10);
            DHwpAction act = (DHwpAction)axHwpCtrl.CreateAction("PageSetup");
            DHwpParameterSet set = (DHwpParameterSet)act.CreateSet();
            act.GetDefault(set);
            DHwpParameterSet pageset = (DHwpParameterSet)set.Item("PageDef");
            string left_v = pageset.Item("LeftMargin").ToString();
            string right_v = pageset.Item("RightMargin").ToString();
            string top_v = pageset.Item("TopMargin").ToString();
            string bottom_v = pageset.Item("BottomMargin").ToString();
            string header_v = pageset.Item("HeaderLen").ToString();
            string footer_v = pageset.Item("FooterLen").ToString();
            string gutter_v = pageset.Item("GutterLen").ToString();
            string is_landscape_v = pageset.Item("Landscape").ToString();
            string width_v = pageset.Item("PaperWidth").ToString();
            string height_v = pageset.Item("PaperHeight").ToString();
            string guttertype_v = pageset.Item("GutterType").ToString();

            rchild.Add(conv_hunit_to_mm(left_v).ToString());
            rchild.Add(conv_hunit_to_mm(right_v).ToString());
            rchild.Add(conv_hunit_to_mm(top_v).ToString());
            rchild.Add(conv_hunit_to_mm(bottom_v).ToString());
            rchild.Add(conv_hunit_to_mm(header_v).ToString());
            rchild.Add(conv_hunit_to_mm(footer_v).ToString());
            rchild.Add(conv_hunit_to_mm(gutter_v).ToString());
            rchild.Add(is_landscape_v);
            rchild.Add(conv_hunit_to_mm(width_v).ToString());
            rchild.Add(conv_hunit_to_mm(height_v).ToString());
            rchild.Add(guttertype_v);
            return rchild;
        }
        /// <summary>
        /// Converts HWP units to whole millimetres by dividing by 283.465 and rounding. For
        /// example, 59528 gives 210. Non-integer input throws.
        /// </summary>
        private int conv_hunit_to_mm(string hmm) {
            double bul = 283.465;
            return System.Convert.ToInt32(Math.Round(int.Parse(hmm) / bul));
        }
        #endregion

        #region 클립보드 붙여넣기

        /// <summary>
        /// 클립보드 내용을 붙여넣고 행 높이를 용지에 맞춤
        /// </summary>
        /// <param name="gfile">용지를 맞출 hwp 폐이지 설정 정보 가져올 파일</param>
        public bool paste_clipboard_adjustwidth(string savefile, string hwpfile, string gfile, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl) {
            // Sets a pasted clipboard table to the page and grows the height column until just
            // before a page is added. Returns false on any exception.
            try {
                // The template's settings are read through a temporary Form_hwp, so the template
                // opens in that instance's control and not in this form's axHwpCtrl1.
                Form_hwp fm = new Form_hwp();
                List<string> settinglist = fm.get_fieldlist(hwpfile);
                fm.Dispose();
                if (gfile != "") set_page_blank_from_file(gfile);
                set_tablewidth_to_pagewidth_allcell_usingxml(false, "", savefile, true);

                paste_clipboard_top("", axHwpCtrl);
                // Counts the cells in the first row by moving right until the address wraps, as in
                // the fill method.
                int rowlen = 1;
                axHwpCtrl.MoveToField("0_0");
                for (int i = 0; i < 500; i++) {
                    axHwpCtrl.Run("TableRightCell");
                    if (axHwpCtrl.GetTableCellAddr(0) == 0) break;//셀 맨끝 도달
                    rowlen++;
                }
                int collen = 1;
                string whyn = "";

                // Counts the rows by moving down from "0_0". Counting stops at a cell with no
                // field name, a name starting with '$', or a name equal to the previous one, which
                // is seen when the cursor can move no lower. The cap is 2000 steps.
                axHwpCtrl.MoveToField("0_0");
                for (int i = 0; i < 2000; i++) {
                    axHwpCtrl.Run("TableLowerCell");
                    string cfn = axHwpCtrl.GetCurFieldName();
                    if (cfn == "" || cfn == whyn) break;
                    if (cfn[0].ToString() == "$") break;
                    whyn = cfn;
                    collen++;
                }

                string adj_colidx = "";
                if (adj_colidx == "") {
                    string adj_col = "";
                    foreach (string sl in settinglist) {
                        if (sl.Substring(0, 3) == "#$5") {
                            adj_col = sl.Substring(3);
                            break;
                        }
                    }
                    // The height column is the first "#$5" setting, or else the last column index,
                    // rowlen - 1.
                    adj_colidx = adj_col;
                    if (adj_colidx == "")
                        adj_colidx = (rowlen - 1).ToString();
                }
                // maxpage is used here as the number of grow passes, not as a page limit.
                int maxpage = 30;
                if (adj_colidx != "") {
                    int beforepagnenum = axHwpCtrl.PageCount;
                    List<string> completelist = new List<string>();
                    // Same grow-and-undo loop as the fill method: every cell grown is remembered,
                    // and the first page-count change is undone from the newest grow back until
                    // the count returns, then control jumps out.
                    for (int j = 0; j < maxpage; j++) {
                        for (int i = 0; i < collen; i++) {
                            string cfi = adj_colidx + "_" + i.ToString();
                            completelist.Add(cfi);
                            axHwpCtrl.MoveToField(cfi);
                            axHwpCtrl.Run("TableCellBlockExtendAbs");
                            axHwpCtrl.Run("TableResizeDown");
                            if (axHwpCtrl.PageCount != beforepagnenum) {
                                int koount = 0;
                                for (int t = completelist.Count - 1; t >= 0; t--) {
                                    axHwpCtrl.MoveToField(completelist[t]);
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeUp");
                                    if (axHwpCtrl.PageCount == beforepagnenum) {
                                        koount++;
                                        if (koount >= 0) {
                                            goto loopover;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                loopover:

                this.progressBar1.Value++;
                axHwpCtrl.MovePos();
                dell_table_top("", axHwpCtrl);
                this.progressBar1.Value++;
                return true;
            } catch { return false; }
        }

        /// <summary>
        /// Opens hfile in this form's axHwpCtrl1, replacing what it held, and returns its "#$"
        /// settings split on '&amp;', parsed the same way as in the fill method.
        /// </summary>
        private List<string> get_fieldlist(string hfile) {
            axHwpCtrl1.RegisterModule("FilePathCheckDLL", modulename);
            axHwpCtrl1.Open(hfile);
            List<string> settinglist = new List<string>();
            foreach (string fl in axHwpCtrl1.GetFieldList().Split('\u0002')) {
                if (fl.Length > 3 && fl.Substring(0, 2) == "#$") {
                    foreach (string f2 in fl.Split('&')) {
                        settinglist.Add(f2);
                    }
                }
            }
            return settinglist;
        }
        #endregion
    }
}
