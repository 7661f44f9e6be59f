/*
 * Fills a table in a document loaded in an HWP ActiveX control with rows of 'も'-separated records,
 * then merges, styles, sizes and saves it. The main method opens or copies a template and writes
 * the header into the "##2" cells. It names every data cell "column_row" as it writes values, and
 * every later step finds cells through those names: vertical and optional horizontal merging of
 * equal text, thick bottom borders, formulas, row-height fitting to a page count, a second replace
 * pass and saving. Settings come from arguments or, when an argument is empty, from template
 * fields whose names start with "#$" and a digit, with the value after the third character. The
 * small helpers change the current cell selection, so callers must position and select cells
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.school_schedule
{
    public partial class Form_hwp : Form
    {
        /// <summary>
        /// Returns true once every step has run and false when dbarr is null or empty or when any
        /// exception escapes, because the outer catch swallows everything. dbarr[0] is the header
        /// and each later entry is one record, all split on 'も'. st_old/st_new and st_old2/st_new2
        /// are parallel find/replace lists. st_old and st_new are also changed in place when the
        /// template has a date field. A non-null g is disposed before the method returns normally.
        /// </summary>
        public bool make_line_set_field_load_db3m_haprow1(List<string> dbarr, string hwpfile, string open_file, List<string> st_old, List<string> st_new, bool adjust_height, int downnum, string hap_colume, string thickline, string adjcolnumidx, string savefilename, List<string> insertfile_inbookmark, List<string> dellbookmark, bool past_clipboard, bool delet_pasted, string adjust_paperblank, bool adjust_tablewidth, string jgiho, string bookmarkfiledir, List<string> st_old2, List<string> st_new2, int maxpage, AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl, string yname, Graphics g, List<string> dellfield, bool is_hapsell ,bool haprow)
        {
            try
            {
                // Checked before any document work so that dbarr[0] below always exists.
                if (dbarr == null || dbarr.Count == 0)
                {
                    return false;
                }
                // Counts records without the header, e.g. a header plus three records gives db_row
                // = 3.
                int db_row = dbarr.Count - 1;
                // The column count comes from the header only. A record with fewer fields than an
                // index used later throws, and the outer catch turns that into false.
                int db_col = dbarr[0].Split('も').Length;

                string full_filename = "";
                // When pre_openfile is set, the document already in the control is used and
                // nothing is opened or copied here.
                if (pre_openfile == false)
                {
                    // A non-empty testfile takes priority over every other source and is opened
                    // directly.
                    if (testfile != "")
                    {
                        full_filename = testfile;
                        axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                        axHwpCtrl.Open(full_filename);
                    }
                    else if (open_file == "")
                    {
                        // With no edit_filename, a fresh copy of the template is made so the
                        // template itself is never written to.
                        if (edit_filename == "")
                        {
                            string filename_only = Path.GetFileName(hwpfile);
                            string prefix = "";
                            // A bare file name with no directory part is read from the "hdb"
                            // folder. A name that includes a path is copied from where it points.
                            if (filename_only == hwpfile)
                            {
                                prefix = "hdb\\";
                            }

                            string bin2dir = "bin2\\";
                            // Picks the first free name "bin2\name0" to "bin2\name199" and copies
                            // the template there. If all 200 names exist, full_filename is left at
                            // the "…199" candidate without a copy, and that existing file is used.
                            for (int i = 0; i < 200; i++)
                            {
                                full_filename = bin2dir + filename_only + i.ToString();
                                if (File.Exists(full_filename) == false)
                                {
                                    File.Copy(prefix + hwpfile, full_filename, true);
                                    break;
                                }

                            }
                        }
                        else
                        {
                            full_filename = edit_filename;
                        }
                        if (full_filename == "")
                        {
                            return false;
                        }
                        // When adjust_paperblank is set, the file goes to
                        // set_tablewidth_to_pagewidth_allcell_usingxml instead of being opened
                        // directly with Open here.
                        if (adjust_paperblank != "")
                        {
                            set_tablewidth_to_pagewidth_allcell_usingxml(false, full_filename, full_filename, true);
                        }
                        else
                        {
                            axHwpCtrl.RegisterModule("FilePathCheckDLL", modulename);
                            axHwpCtrl.Open(full_filename);
                        }

                    }
                    else
                    {
                        // A caller-supplied open_file is used as is, with no copy. Without
                        // adjust_paperblank, this branch makes no Open call.
                        full_filename = open_file;
                        if (adjust_paperblank != "")
                        {
                            set_tablewidth_to_pagewidth_allcell_usingxml(false, "", full_filename, true);
                        }
                    }
                }
                //컬럼 수가 5개보다 많을 경우 컬럼을 추가한다
                if (db_col > 5)
                {
                    // For example, a 7-column header gives 3, the number of pieces seperate_col
                    // cuts the widened block into.
                    int addcolnum = db_col - 4;
                    if (axHwpCtrl.MoveToField("##2") == true)
                    {
                        //마지막 컬럼을 넓게 한다
                        axHwpCtrl.Run("TableRightCell");
                        // Selects the cell right of "##2" and extends the block three rows down,
                        // so the split covers that column across four rows.
                        axHwpCtrl.Run("TableCellBlockExtendAbs");
                        axHwpCtrl.Run("TableLowerCell");
                        axHwpCtrl.Run("TableLowerCell");
                        axHwpCtrl.Run("TableLowerCell");

                        seperate_col(addcolnum, axHwpCtrl);

                        // Reselects the "##2" row and the three rows below it so that the new
                        // columns get equal widths.
                        axHwpCtrl.MoveToField("##2");
                        axHwpCtrl.Run("TableCellBlockExtendAbs");
                        axHwpCtrl.Run("TableCellBlockRow");
                        axHwpCtrl.Run("TableLowerCell");
                        axHwpCtrl.Run("TableLowerCell");
                        axHwpCtrl.Run("TableLowerCell");
                        axHwpCtrl.Run("TableDistributeCellWidth");

                    }
                }

                //db를 맨위에 기록한다
                if (axHwpCtrl.MoveToField("##2") == true)
                {
                    // The header's first value goes into "##2". Each cell to its right is renamed
                    // "##2_1", "##2_2", … as it is filled, so the header cells can be addressed by
                    // name later.
                    string[] cell = dbarr[0].Split('も');
                    axHwpCtrl.PutFieldText("##2", cell[0]);
                    for (int j = 1; j < db_col; j++)
                    {
                        axHwpCtrl.Run("TableRightCell");
                        string field_name = "##2_" + j.ToString();
                        axHwpCtrl.SetCurFieldName(field_name);

                        axHwpCtrl.PutFieldText(field_name, cell[j]);

                    }
                }
                
                //교시 넓이
                if (axHwpCtrl.MoveToField("##%%0") == true)
                {

                    // The "setting" value is indexed at position 2 and converted to a string. A
                    // value shorter than three characters throws outside the inner try, and the
                    // method then returns false.
                    string jusa = IniControl.getIni(@".\print_monp.ini", "set", "setting")[2] + "";
                    string[] guljaesplit = IniControl.getIni(@".\print_monp.ini", "gyangsic", "guljae").Split('レ');
                    string gulnum = IniControl.getIni(@".\print_monp.ini", "gyangsic", "gulnum");

                    // "0" removes the control just in front of the "##%%0" field instead of
                    // building the period columns.
                    if (jusa == "0")
                    {
                        axHwpCtrl.Run("SelectCtrlFront");
                        axHwpCtrl.Run("Delete");
                    }
                    else
                    {
                        // A non-numeric gulnum, or fewer 'レ'-separated guljae values than columns,
                        // abandons only this step without any message.
                        try
                        {
                            int colnum = int.Parse(gulnum);

                            axHwpCtrl.Run("TableCellBlockExtendAbs");
                            axHwpCtrl.Run("TableLowerCell");

                            // The column count sets how far the block is narrowed: 1 gives 20
                            // left-resize steps, 2 gives 15 and 3 gives 10. Any other count gives
                            // no resize, but the cell is still split.
                            int movecount = 0;
                            if (colnum == 1)
                            {
                                movecount = 20;
                            }
                            else if (colnum == 2)
                            {
                                movecount = 15;
                            }
                            else if (colnum == 3)
                            {
                                movecount = 10;
                            }

                            for (int i = 0; i < movecount; i++)
                            {
                                axHwpCtrl.Run("TableResizeLeft");
                            }
                            seperate_col(colnum, axHwpCtrl);

                            // Fills the split cells left to right and names them "##%%0_1",
                            // "##%%0_2", …, in the same pattern as the header row.
                            axHwpCtrl.MoveToField("##%%0");
                            axHwpCtrl.PutFieldText("##%%0", guljaesplit[0]);
                            for (int j = 1; j < colnum; j++)
                            {
                                axHwpCtrl.Run("TableRightCell");
                                string field_name = "##%%0_" + j.ToString();
                                axHwpCtrl.SetCurFieldName(field_name);
                                axHwpCtrl.PutFieldText(field_name, guljaesplit[j]);
                            }

                        }
                        catch
                        {
                        }
                    }
                }

                //날짜양식의 글자모양을 구함
                HWPCONTROLLib.DHwpParameterSet ds = null;
                // Captures the character shape at the date field so it can be applied to date rows
                // after the table is built. The added pair with an empty replacement makes the
                // replace pass below strip that marker text.
                if (axHwpCtrl.MoveToField("##%%ymd") == true)
                {
                    HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CharShape");
                    ds = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
                    act.GetDefault(ds);

                    st_old.Add("レ날짜");
                    st_new.Add("");
                }


                //모든 필드 치환
                if (st_old != null && st_old.Count > 0)
                {
                    // Each pair runs as a separate whole-document replace with messages
                    // suppressed. st_new must have at least as many items as st_old.
                    HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");
                    HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();

                    for (int i = 0; i < st_old.Count; i++)
                    {
                        ps.SetItem("FindString", st_old[i]);
                        ps.SetItem("ReplaceString", st_new[i]);
                        ps.SetItem("Direction", 2);
                        ps.SetItem("IgnoreMessage", 1);
                        act.Execute(ps);
                    }
                }

                //#$ 필드 이름을 읽는다
                List<string> arr_fieldname = new List<string>();
                string[] field_list = axHwpCtrl.GetFieldList().Split('\u0002');
                foreach (string fname in field_list)
                {
                    if (fname.Length > 3 && fname.Substring(0, 2) == "#$")
                    {
                        foreach (string fname2 in fname.Split('&'))
                        {
                            arr_fieldname.Add(fname2);
                        }
                    }
                }
                // Progress moves one step after each major stage. The number of steps is matched
                // to the maximum the caller sets on the progress bar.
                send_event_progress(1);

                //행과 열이 달려 있는 것들을 때어냄
                dell_titelcell(axHwpCtrl);

                //클립보드에 있는 문자열을 가장 상위 테이블에 추가

                if (past_clipboard && Clipboard.GetText() != "")
                {
                    try
                    {
                        paste_clipboard_top("", axHwpCtrl);
                    }
                    catch
                    {
                    }
                }

                // Counts the columns of the row holding "0_0" by moving right until the cell
                // address for argument 0 is back at 0, which the loop treats as wrapping to the
                // next row. The count is capped at 500. A four-cell row gives hwp_col = 4.
                int hwp_col = 1;
                axHwpCtrl.MoveToField("0_0");
                for (int i = 0; i < 500; i++)
                {
                    axHwpCtrl.Run("TableRightCell");
                    if (axHwpCtrl.GetTableCellAddr(0) == 0)
                    {
                        break;
                    }
                    hwp_col++;
                }

                //책갈피가 있는 기존 파일을 삽입한다
                //filenameレfieldname
                if (insertfile_inbookmark != null && insertfile_inbookmark.Count > 0 && insertfile_inbookmark[0] != "-1")
                {
                    // A first entry of "-1" turns insertion off. A first entry of "" inserts using
                    // only bookmarkfiledir. Otherwise each entry must hold a file and a field
                    // joined by 'レ', and entries without the separator are skipped.
                    if (insertfile_inbookmark[0] == "")
                    {
                        insert_file_to_bookmark(bookmarkfiledir, axHwpCtrl);
                    }
                    else
                    {
                        //이 경로안에 파일이름을 이용하여 검색함
                        foreach (string filename in insertfile_inbookmark)
                        {
                            string[] file_field = filename.Split('レ');
                            if (file_field.Length > 1)
                            {
                                insert_file_to_bookmark(file_field[0], file_field[1], bookmarkfiledir, axHwpCtrl);
                            }
                        }
                    }
                }
                //책갈피를 삭제한다
                if (dellbookmark != null && dellbookmark.Count > 0)
                {
                    foreach (string bookmark in dellbookmark)
                    {
                        // Empty names are skipped, so a list of blanks deletes nothing.
                        if (bookmark != "")
                        {
                            delete_bookmark(bookmark, true, axHwpCtrl);
                        }
                    }
                }
                send_event_progress(1);


                //db에서 출력할 항목 순서 구함
                List<int> index5 = new List<int>();

                string set_outfield = "";
                List<string> outfield_arr = new List<string>();
                // Header names, used to turn the "#$4" column names into record positions.
                List<string> dbfield = new List<string>(dbarr[0].Split('も'));
                // Only the first "#$4" field counts. Its value lists header names in output order,
                // separated by '^'.
                foreach(string farr in arr_fieldname){
                    if (farr.Substring(0, 3) == "#$4")
                    {
                        set_outfield = farr.Substring(3);
                        break;
                    }
                }

                // Without "#$4", output column i is record field i. With it, each name maps to its
                // header position or -1. For example, header 날짜も종류も내용 with "내용^날짜" gives [2, 0],
                // and an unknown name gives -1.
                if (set_outfield == "")
                {
                    outfield_arr = dbfield;
                    for (int i = 0; i < dbfield.Count; i++)
                    {
                        index5.Add(i);
                    }
                }
                else
                {
                    outfield_arr = new List<string>(set_outfield.Split('^'));
                    for (int i = 0; i < outfield_arr.Count; i++)
                    {
                        int nindex = dbfield.IndexOf(outfield_arr[i]);
                        index5.Add(nindex);
                    }
                }

                send_event_progress(1);

                // The number of mapped output columns. Table cells beyond it are only cleared, and
                // never filled.
                int hwpdb_col = index5.Count;

                //출력될 전체 행 셀단위로 필드 추가한다
                axHwpCtrl.MoveToField("0_0");
                //db의 행이 양식 행보다 많을 경우 행을 추가한다
                for (int i = 1; i < db_row; i++)
                {
                    string fieldname = "0_" + i.ToString();
                    if (i == 1)
                    {
                        axHwpCtrl.Run("TableLowerCell");
                    }
                    else
                    {
                        axHwpCtrl.Run("TableAppendRow");
                    }
                    axHwpCtrl.SetCurFieldName(fieldname);
                }
                send_event_progress(1);

                //db로부터 데이터를 읽어서 양식에 기록
                axHwpCtrl.MoveToField("0_0");
                // Writes each record left to right. The first cell is reached by name, and each
                // cell to its right is named "column_row" on the way, e.g. "2_3" for column 2 of
                // row 3.
                for (int row = 0; row < db_row; row++)
                {
                    string fieldname = "0_" + row.ToString();
                    string[] cell = dbarr[row + 1].Split('も');

                    axHwpCtrl.MoveToField(fieldname);
                    // index5 must have at least one entry here, so an empty mapping throws and the
                    // method returns false.
                    int index1 = index5[0];
                    if (index1 != -1)
                    {
                        // Only rows 0 and 1 are existing template rows. There, an empty value
                        // removes the line of template text with DeleteLine instead of writing
                        // empty text.
                        if (row < 2 && cell[index5[0]] == "")
                        {
                            axHwpCtrl.MoveToField(fieldname);
                            axHwpCtrl.Run("DeleteLine");
                        }
                        else
                        {
                            axHwpCtrl.PutFieldText(fieldname, cell[index5[0]]);
                        }
                    }

                    //한 줄을 다 읽음
                    for (int j = 1; j < hwp_col; j++)
                    {
                        fieldname = j.ToString() + "_" + row.ToString();
                        axHwpCtrl.Run("TableRightCell");
                        axHwpCtrl.SetCurFieldName(fieldname);

                        if (j < hwpdb_col)
                        {
                            index1 = index5[j];
                            if (index1 != -1)
                            {
                                if (row < 2 && cell[index1] == "")
                                {
                                    axHwpCtrl.MoveToField(fieldname);
                                    axHwpCtrl.Run("DeleteLine");
                                }
                                else
                                {
                                    axHwpCtrl.PutFieldText(fieldname, cell[index1]);
                                }
                            }
                            else
                            {
                                // A column mapped to -1 is cleared only in the two template rows.
                                // Appended rows are left untouched.
                                if (row < 2)
                                {
                                    axHwpCtrl.PutFieldText(fieldname, "");
                                    axHwpCtrl.MoveToField(fieldname);
                                    axHwpCtrl.Run("DeleteLine");
                                }
                            }
                        }
                        else
                        {
                            if (row < 2)
                            {
                                axHwpCtrl.PutFieldText(fieldname, "");
                                axHwpCtrl.MoveToField(fieldname);
                                axHwpCtrl.Run("DeleteLine");
                            }
                        }
                    }
                    // Advances progress once per record, separately from the stage steps.
                    add_dbnum_num_progress();
                }

                //db가 1개 이면 양식행 2개를 1행으로 바꾼다
                if (dbarr.Count == 1)
                {
                    axHwpCtrl.MoveToField("0_0");
                    axHwpCtrl.Run("DeleteLine");
                    for (int i = 1; i < hwp_col; i++)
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

                //표의 높이와 넓이를 최소로 줄인다
                axHwpCtrl.MoveToField("0_0");
                // Selects from "0_0" to the whole table by extending the block twice, then resizes
                // down and up to pull the rows to their minimum height.
                axHwpCtrl.Run("TableCellBlock");
                axHwpCtrl.Run("TableCellBlockExtend");
                axHwpCtrl.Run("TableCellBlockExtend");
                axHwpCtrl.Run("TableResizeDown");
                axHwpCtrl.Run("TableResizeUp");

                axHwpCtrl.MoveToField("0_0");
                //중요
                //hap_colume 셀을 합침
                string old_hap_colume = hap_colume;

                if (old_hap_colume == "" && hap_colume != "-1")
                {
                    string set_hap_colume = "";
                    foreach (string farr in arr_fieldname)
                    {
                        if (farr.Substring(0, 3) == "#$6")
                        {
                            set_hap_colume = farr.Substring(3);
                            break;
                        }
                    }
                    old_hap_colume = set_hap_colume;
                }

                //합칠열을 찾음
                List<string> hap_col_arr = new List<string>();

                // Column names become output column indexes stored as strings. Names not in the
                // output order are dropped.
                if (old_hap_colume != "" && hap_colume != "-1")
                {

                    string[] hap_col_s = old_hap_colume.Split('^');
                    for (int i = 0; i < hap_col_s.Length; i++)
                    {
                        int index2 = outfield_arr.IndexOf(hap_col_s[i]);
                        if (index2 != -1)
                        {
                            hap_col_arr.Add(index2.ToString());
                        }
                    }
                }

                //합칠셀을 찾음
                List<string> hap_cell_arr = new List<string>();
                string field_name2 = "";
                foreach (string col in hap_col_arr)
                {
                    int ehap_col = 0;
                    string before_col = "";
                    string first_cell_name = "";

                    // Vertical runs start at row 0, so row 0 can join a merge. Equal text in
                    // consecutive rows, including empty text, forms a run. A run of two or more is
                    // stored as "field レ text レ count", e.g. "0_1レ월レ2" for two rows of "월". The
                    // text must not contain 'レ' or the split at 530 misreads it.
                    for (int row = 0; row < db_row; row++)
                    {
                        field_name2 = col + "_" + row.ToString();
                        string cell_before1 = axHwpCtrl.GetFieldText(field_name2).ToString();
                        if (row == 0)
                        {
                            before_col = cell_before1;
                            ehap_col = 1;
                            first_cell_name = field_name2;
                        }
                        else
                        {
                            if (before_col == cell_before1)
                            {
                                ehap_col++;
                            }
                            else
                            {
                                if (ehap_col > 1)
                                {
                                    hap_cell_arr.Add(first_cell_name + "レ" + before_col
                                        + "レ" + ehap_col.ToString());
                                }
                                before_col = cell_before1;
                                ehap_col = 1;
                                first_cell_name = field_name2;
                            }
                        }
                    }
                    if (ehap_col > 1)
                    {
                        hap_cell_arr.Add(first_cell_name + "レ" + before_col
                            + "レ" + ehap_col.ToString());
                    }
                }

                // Each run is selected from its first field down count − 1 cells and merged. The
                // run's text is then written back into the first field's name.
                for (int i = 0; i < hap_cell_arr.Count; i++)
                {
                    string[] ehap_cell = hap_cell_arr[i].Split('レ');
                    axHwpCtrl.MoveToField(ehap_cell[0]);
                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                    // A run of 3 needs 2 moves down to cover all three cells.
                    int ehap_col_count = int.Parse(ehap_cell[2]) - 1;
                    for (int j = 0; j < ehap_col_count; j++)
                    {
                        axHwpCtrl.Run("TableLowerCell");
                    }
                    axHwpCtrl.Run("TableMergeCell");

                    axHwpCtrl.PutFieldText(ehap_cell[0], ehap_cell[1]);
                }
                send_event_progress(1);

                //합치행
                if(haprow){
                    //합칠열을 찾음
                    string[] hap_col_s = old_hap_colume.Split('^');
                    for (int i = 0; i < hap_col_s.Length; i++)
                    {
                        int index2 = outfield_arr.IndexOf(hap_col_s[i]);
                        if (index2 != -1)
                        {
                            hap_col_arr.Add(index2.ToString());
                        }
                    }

                    //합칠셀을 찾음
                    List<string> hap_cell_arr2 = new List<string>();
                    string field_name3 = "";

                    for (int row2 = 1; row2 < db_row; row2++)
                    {
                        int ehap_col2 = 0;
                        string before_col2 = "";
                        string first_cell_name2 = "";

                        for (int col2 = 0; col2 < db_col; col2++)
                        {
                            field_name3 = col2.ToString() + "_" + row2.ToString();

                            string cell_before1 = axHwpCtrl.GetFieldText(field_name3).ToString();
                            if (row2 == 0)
                            {
                                before_col2 = cell_before1;
                                ehap_col2 = 1;
                                first_cell_name2 = field_name3;
                            }
                            else
                            {
                                if (before_col2 == cell_before1 && cell_before1!="")
                                {
                                    ehap_col2++;
                                }
                                else
                                {
                                    if (ehap_col2 > 1)
                                    {
                                        hap_cell_arr2.Add(first_cell_name2 + "レ" + before_col2
                                            + "レ" + ehap_col2.ToString());
                                    }
                                    before_col2 = cell_before1;
                                    ehap_col2 = 1;
                                    first_cell_name2 = field_name3;
                                }
                            }
                        }
                        if (ehap_col2 > 1)
                        {
                            hap_cell_arr2.Add(first_cell_name2 + "レ" + before_col2
                                + "レ" + ehap_col2.ToString());
                        }
                    }

                    for (int i = 0; i < hap_cell_arr2.Count; i++)
                    {
                        // Each horizontal run is selected right across count − 1 cells. It then
                        // gets the next colour from get_bcolor_hapcell, top and bottom borders and
                        // inner margins before merging, and its text is written back.
                        string[] ehap_cell = hap_cell_arr2[i].Split('レ');
                        axHwpCtrl.MoveToField(ehap_cell[0]);
                        axHwpCtrl.Run("TableCellBlockExtendAbs");
                        int ehap_col_count = int.Parse(ehap_cell[2]) - 1;
                        for (int j = 0; j < ehap_col_count; j++)
                        {
                            axHwpCtrl.Run("TableRightCell");
                        }
                        
                        //배경색
                        set_field_backcolor("",get_bcolor_hapcell(),axHwpCtrl);
                        //위아래 줄
                        set_cellbord_line(axHwpCtrl);
                        //상하 안쪽여백
                        set_cell_inner_margin(axHwpCtrl);

                        axHwpCtrl.Run("TableMergeCell");
                        axHwpCtrl.PutFieldText(ehap_cell[0], ehap_cell[1]);
                    }
                }

                //날짜양식에 설정
                if(ds!=null){
                    for (int dayrowidx = 1; dayrowidx < db_row; dayrowidx++)
                    {
                        if (sms_week1_ymd_rowidx.Contains(dayrowidx))
                        {
                            string set_fname = "0_"+dayrowidx.ToString();
                            if (axHwpCtrl.MoveToField(set_fname) == true)
                            {
                                axHwpCtrl.Run("TableCellBlockRow");

                                HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CharShape");
                                act.Execute(ds);

                                if(dayrowidx!=1){
                                    set_cellbord_line_ymd(axHwpCtrl);
                                }
                                set_cell_inner_margin_ymd(axHwpCtrl);
                            }
                        }
                    }
                }
                
                //표 넓이를 최대로 늘림
                axHwpCtrl.MoveToField("0_0");
                // Selects every row and column of the table, then resizes up five times.
                axHwpCtrl.Run("TableCellBlockRow");
                axHwpCtrl.Run("TableCellBlockCol");

                axHwpCtrl.Run("TableResizeUp");
                axHwpCtrl.Run("TableResizeUp");
                axHwpCtrl.Run("TableResizeUp");
                axHwpCtrl.Run("TableResizeUp");
                axHwpCtrl.Run("TableResizeUp");

                //아래쪽 굵은줄긋기
                axHwpCtrl.MoveToField("0_0");
                // thickline follows the same rules as hap_colume but reads "#$7". Its value is
                // "column name" or "column name^thickness", e.g. "날짜^2". The thickness defaults to
                // 4.
                string set_thick_line = thickline;

                if (thickline == "" && thickline != "-1")
                {
                    string set_hap_colume = "";
                    foreach (string farr in arr_fieldname)
                    {
                        if (farr.Substring(0, 3) == "#$7")
                        {
                            set_hap_colume = farr.Substring(3);
                            break;
                        }
                    }
                    set_thick_line = set_hap_colume;
                }


                if (set_thick_line != "" && thickline != "-1")
                {
                    string[] sthick_line = set_thick_line.Split('^');
                    string sthickcol_inset = "";
                    int index3 = outfield_arr.IndexOf(sthick_line[0]);
                    if (index3 != -1)
                    {
                        sthickcol_inset = index3.ToString();
                    }

                    if (sthickcol_inset != "")
                    {
                        int thickness = 4;

                        if (sthick_line.Length >= 2)
                        {
                            thickness = int.Parse(sthick_line[1]);

                        }
                        
                        string not_set_field = "";
                        // Unless is_hapsell is set, the lowest field still present in that column
                        // is found from the bottom up and excluded, so that row keeps its normal
                        // border.
                        if (is_hapsell == false)
                        {
                            //최하단 필드를 구함
                            for (int i = db_row - 1; i >= 0; i--)
                            {
                                string nf_thick_line = sthickcol_inset + "_" + i.ToString();
                                if (axHwpCtrl.FieldExist(nf_thick_line) == true)
                                {
                                    not_set_field = nf_thick_line;
                                    break;
                                }
                            }
                        }


                        // Stops before the last record row. Names that no longer exist, for
                        // example in cells absorbed by merging, fail FieldExist and are skipped.
                        for (int j = 0; j < db_row - 1; j++)
                        {

                            string f_thick_line = sthickcol_inset + "_" + j.ToString();
                            if (axHwpCtrl.FieldExist(f_thick_line) == true && f_thick_line != not_set_field)
                            {
                                axHwpCtrl.MoveToField(f_thick_line);
                                axHwpCtrl.Run("TableCellBlockRow");

                                HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellBorder");
                                HWPCONTROLLib.DHwpParameterSet border_set = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
                                act.GetDefault(border_set);
                                // Applies the bottom border width to the whole row of the found
                                // cell, not just that cell.
                                border_set.SetItem("BorderWidthBottom", thickness);
                                act.Execute(border_set);
                            }
                        }
                    }
                }
                send_event_progress(1);

                //sum, avg함수달기
                foreach (string farr in arr_fieldname)
                {
                    if (farr.Length > 5)
                    {
                        if (farr.Substring(0, 3) == "#$8")
                        {
                            string ops = farr.Substring(0, 5);
                            string[] fnarr = farr.Substring(5).Split('^');

                            foreach (string fn in fnarr)
                            {
                                axHwpCtrl.MoveToField(fn);
                                axHwpCtrl.Run("DeleteLine");
                                if (ops == "#$811")
                                {
                                    axHwpCtrl.Run("TableFormulaSumHor");
                                }
                                else if (ops == "#$812")
                                {
                                    axHwpCtrl.Run("TableFormulaSumVer");
                                }
                                else if (ops == "#$821")
                                {
                                    axHwpCtrl.Run("TableFormulaAvgHor");
                                }
                                else if (ops == "#$822")
                                {
                                    axHwpCtrl.Run("TableFormulaAvgVer");
                                }

                            }
                        }
                    }
                }
                send_event_progress(1);

                //행높이를 줄여 1장에 들어가도록함
                int prodown_num = 0;
                // The column for height fitting is chosen in this order: adjcolnumidx, then the
                // "#$5" setting, then the first column that is not merged vertically. For example,
                // merging column 0 picks "1".
                if (adjust_height)
                {
                    string adjust_row_idx = adjcolnumidx;

                    if (adjust_row_idx == "")
                    {
                        string get_adjust_row_idx = "";
                        foreach (string farr in arr_fieldname)
                        {
                            if (farr.Substring(0, 3) == "#$5")
                            {
                                get_adjust_row_idx = farr.Substring(3);
                                break;
                            }
                        }
                        adjust_row_idx = get_adjust_row_idx;

                        //지정하지 않을 경우 합치지 않는 첫번째 열의 높이를 기준으로 함
                        if (adjust_row_idx == "")
                        {
                            for(int col=0;col<hwp_col;col++){
                                
                                if(hap_col_arr.Contains(col.ToString())==false){
                                    adjust_row_idx = col.ToString();
                                    break;
                                }
                            }
                        }
                    }

                    if (adjust_row_idx != "")
                    {
                        bool adjust_end = false;
                        int frist_page = axHwpCtrl.PageCount;
                        // While the page count is within maxpage, or maxpage is 0, rows grow one
                        // step at a time for up to downnum rounds. When a step adds a page,
                        // recently grown cells are shrunk back, newest first, until the original
                        // page count returns, and then fitting stops. Otherwise rows shrink each
                        // round until the page count equals maxpage.
                        if (frist_page <= maxpage || maxpage == 0)
                        {
                            List<string> adjustfield = new List<string>();
                            for (int j = 0; j < downnum; j++)
                            {
                                for (int row = 0; row < db_row; row++)
                                {

                                    string field_name = adjust_row_idx + "_" + row.ToString();

                                    adjustfield.Add(field_name);

                                    axHwpCtrl.MoveToField(field_name);
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeDown");
                                    //1페이지가 넘어갈 경우
                                    if (axHwpCtrl.PageCount != frist_page)
                                    {
                                        // Walks back through every cell grown in all rounds so
                                        // far, not only the current round.
                                        for (int row2 = adjustfield.Count - 1; row2 >= 0; row2--)
                                        {
                                            axHwpCtrl.MoveToField(adjustfield[row2]);
                                            axHwpCtrl.Run("TableCellBlockExtendAbs");
                                            axHwpCtrl.Run("TableResizeUp");
                                            if (axHwpCtrl.PageCount == frist_page)
                                            {
                                                adjust_end = true;
                                                break;
                                            }
                                        }
                                        if (adjust_end)
                                        {
                                            break;
                                        }
                                    }


                                }
                                if (adjust_end)
                                {
                                    break;
                                }
                                // Only outside edit mode, each finished round adds a dot to the
                                // status text and redraws it on the progress panel. Drawing errors
                                // are ignored.
                                if (yname != "" && edit_filename == "" && g!=null)
                                {
                                    try
                                    {
                                        yname = yname + ".";
                                        panel_progress.Refresh();
                                        g.DrawString(yname, Font, Brushes.Black, 5, 8);
                                    }
                                    catch
                                    {
                                    }
                                }
                                // Counts completed rounds so that the rounds left over can be
                                // credited to progress below.
                                prodown_num++;
                                send_event_progress(1);
                            }
                        }
                        else
                        {
                            for (int j = 0; j < downnum; j++)
                            {
                                for (int row = 0; row < db_row; row++)
                                {
                                    string fieldname = adjust_row_idx + "_" + row.ToString();
                                    axHwpCtrl.MoveToField(fieldname);
                                    axHwpCtrl.Run("TableCellBlockExtendAbs");
                                    axHwpCtrl.Run("TableResizeUp");
                                    if (axHwpCtrl.PageCount == maxpage)
                                    {
                                        adjust_end = true;
                                        break;
                                    }
                                }
                                if (adjust_end)
                                {
                                    break;
                                }
                                if (yname != "" && edit_filename == "" && g!=null)
                                {
                                    try
                                    {
                                        yname = yname + ".";
                                        panel_progress.Refresh();
                                        g.DrawString(yname, Font, Brushes.Black, 5, 8);
                                    }
                                    catch
                                    {
                                    }
                                }
                                prodown_num++;
                                send_event_progress(1);
                            }
                        }
                    }
                }
                // The caller's graphics object is disposed here, so it must not be drawn on after
                // this method returns.
                if (g != null) 
                {
                    g.Dispose();
                }

                // For example, downnum 3 with one completed round credits 2 remaining rounds, so
                // the bar still reaches its end.
                int elsedowncal = downnum - prodown_num;
                if (elsedowncal > 0)
                {
                    add_adjh_num_progress(elsedowncal, 1);
                }

                //삭제옵션일 경우에 붙여넣은 것을 삭제
                axHwpCtrl.MovePos();
                if (delet_pasted)
                {
                    try
                    {
                        dell_table_top("", axHwpCtrl);
                    }
                    catch
                    {
                    }
                }

                //모든 필드 치환2
                if (st_old2 != null && st_old2.Count > 0)
                {
                    HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("AllReplace");
                    HWPCONTROLLib.DHwpParameterSet ps = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();

                    for (int i = 0; i < st_old2.Count; i++)
                    {
                        ps.SetItem("FindString", st_old2[i]);
                        ps.SetItem("ReplaceString", st_new2[i]);
                        ps.SetItem("Direction", 2);
                        ps.SetItem("IgnoreMessage", 1);
                        act.Execute(ps);
                    }
                }
                send_event_progress(1);

                //첫번째 열에 필드를 없앰(글씨가 벌어지는 것 방지)
                for (int i = 1; i < db_row; i++)
                {
                    // Starts at row 1, so "0_0" keeps its name for the marker step below.
                    axHwpCtrl.RenameField("0_" + i.ToString(), "");
                }

                if (dellfield != null)
                {
                    foreach (string field1 in dellfield)
                    {
                        // Each listed field loses its name, while its cell content is left as it
                        // is.
                        axHwpCtrl.RenameField(field1, "");
                    }
                }

                // A non-empty jgiho renames "0_0" to jgiho and sets a bookmark of the same name
                // there, so the table can be found again by that name.
                if (jgiho != "")
                {
                    //계획표 구분기호
                    if (axHwpCtrl.MoveToField("0_0") == true)
                    {
                        axHwpCtrl.SetCurFieldName(jgiho);
                        set_bookmark(jgiho, axHwpCtrl);
                    }
                }

                //문서저장
                if (savefilename != "")
                {
                    // savefilename is either a bare path, or a path and a format joined by 'レ'.
                    // The format form also passes "setcurdir:false". The control is cleared after
                    // saving.
                    string[] saveas_arr = savefilename.Split('レ');
                    if (saveas_arr.Length == 1)
                    {
                        axHwpCtrl.SaveAs(savefilename);
                    }
                    else
                    {
                        axHwpCtrl.SaveAs(saveas_arr[0], saveas_arr[1], "setcurdir:false");
                    }
                    axHwpCtrl.Clear(1);
                }
                send_event_progress(1);
                return true;
            }
            catch
            {
                // Any exception leaves the document in whatever partial state it reached and
                // reports false.
                return false;
            }
        }

        /// <summary>
        /// Sets border type 1 on the top and bottom of the current selection. The horizontal-merge
        /// step calls it while a run is selected, before merging.
        /// </summary>
        void set_cellbord_line(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            //위아래줄긋기
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellBorder");
            HWPCONTROLLib.DHwpParameterSet ds = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            act.GetDefault(ds);

            ds.SetItem("BorderTypeTop", 1);
            ds.SetItem("BorderTypeBottom", 1);
            act.Execute(ds);
        }
        /// <summary>
        /// Sets a type-1 top border of width 5 on the current selection. It is used on date rows
        /// after row 1.
        /// </summary>
        void set_cellbord_line_ymd(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            //위쪽줄긋기
            HWPCONTROLLib.DHwpAction act = (HWPCONTROLLib.DHwpAction)axHwpCtrl.CreateAction("CellBorder");
            HWPCONTROLLib.DHwpParameterSet ds = (HWPCONTROLLib.DHwpParameterSet)act.CreateSet();
            act.GetDefault(ds);

            ds.SetItem("BorderTypeTop", 1);
            ds.SetItem("BorderWidthTop", 5);
            act.Execute(ds);
        }
        //셀의 상하안쪽여백
        void set_cell_inner_margin(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Builds a "Table" parameter set with a "Cell" subset holding 150 top and bottom
            // margins. Assigning it to CellShape applies it to the currently selected cells.
            HWPCONTROLLib.DHwpParameterSet ds = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CreateSet("Table");
            HWPCONTROLLib.DHwpParameterSet ds2 = (HWPCONTROLLib.DHwpParameterSet)ds.CreateItemSet("Cell", "Cell");

            ds2.SetItem("MarginTop", 150);
            ds2.SetItem("MarginBottom", 150);
            axHwpCtrl.CellShape = ds;
        }
        void set_cell_inner_margin_ymd(AxHWPCONTROLLib.AxHwpCtrl axHwpCtrl)
        {
            // Same mechanism as set_cell_inner_margin, with left and top margins of 0 and a bottom
            // margin of 250, for date rows.
            HWPCONTROLLib.DHwpParameterSet ds = (HWPCONTROLLib.DHwpParameterSet)axHwpCtrl.CreateSet("Table");
            HWPCONTROLLib.DHwpParameterSet ds2 = (HWPCONTROLLib.DHwpParameterSet)ds.CreateItemSet("Cell", "Cell");

            ds2.SetItem("MarginLeft", 0);
            ds2.SetItem("MarginTop", 0);
            ds2.SetItem("MarginBottom", 250);
            axHwpCtrl.CellShape = ds;
        }

/// <summary>
/// Increments before reading and wraps to 0 at the array length. Starting from index 0 with three
/// colours, the calls return colours 1, 2, 0, 1, …. An empty array throws.
/// </summary>
int get_bcolor_hapcell(){
	// Advancing first means each merged run gets a different colour from the run before it.
	bcolor_idx++;
	if(bcolor_idx>=bcolor_hapcell.Length){
	bcolor_idx=0;
	}
	return bcolor_hapcell[bcolor_idx];
}

//계획표 양식 작성
public void sms_weekplan1(string savefilename,List<string> pp_nae,string gigan){
// Wait cursor for the whole build. It is restored at the end, but not if an exception escapes.
System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
string gyangsic_name="주간일정";
string pre_wec="";
string hwpfile="";
if(hwpfile==""){
  // Template key passed on to the fill call along with pre_wec.
  hwpfile="$sms_weekplan1";
}
if(pre_wec==""){
  pre_wec="sms_weekplan1";
}

// The form name doubles as the stored save name and as the progress label.
savefilenameonly = gyangsic_name;
string downfile_path=savefilenameonly;

string yname = downfile_path;

progressBar1.Maximum = 100;

System.Drawing.Graphics g = null;
// Outside edit mode, the progress panel is shown and the status text is drawn on it directly. In
// edit mode, the panel is hidden and yname is cleared, so no progress text is drawn later.
if (edit_filename == "")
{
    progressBar1.Value = 0;
    panel_progress.Visible = true;
    yname = "《 " + yname + " 》양식을 작성하고 있습니다.";
    g = panel_progress.CreateGraphics();
    g.DrawString(yname, Font, Brushes.Black, 5, 8);
}
else
{
    panel_progress.Visible = false;
    yname = "";
}

string savefiledir = "";

// With savefiledir empty, this is "hdb\sms_weekplan1". It is copied from "hdb2" only when missing
// and when no edit save name is set.
string harmlessDirectoryPath = savefiledir + "hdb\\" + pre_wec;
if(edit_savefilename=="" && File.Exists(harmlessDirectoryPath) == false){
File.Copy("hdb2\\" + pre_wec, harmlessDirectoryPath, true);
}

//날자순으로 정렬
pp_nae.Sort();

List<string>dbarr=new List<string>();

// A four-column header, so each record built below must also have four 'も'-separated fields.
string other1="날짜も종류も내용も비고";
dbarr.Add(other1);

foreach (string onel in pp_nae)
{
    // Each entry needs at least five 'レ'-separated parts. Part 0 goes through get_mmddyy, part 1
    // is skipped, and parts 2 to 4 are copied. For example, "dレxレtypeレtextレnote" becomes
    // get_mmddyy(d) + "もtypeもtextもnote".
    string[] onei = onel.Split('レ');
    dbarr.Add(get_mmddyy(onei[0]) + "も" + onei[2] + "も" + onei[3] + "も" + onei[4]);
}

List<string> guljae_name = new List<string>();
List<string> guljae_value = new List<string>();

// Parallel lists paired by index: "○○기간" maps to gigan and "○반" maps to empty text.
guljae_name.Add("○○기간");
guljae_value.Add(gigan);

guljae_name.Add("○반");
guljae_value.Add("");

//db의 열이 없이 출력형식설정
List<string> dbkeyword = new List<string>();
List<string> dbfieldvalue = new List<string>();

// Pairs each weekday marker "ロ" + day with empty text, then "0の" to "8の" as well, giving 16 pairs
// in all.
foreach (string week7 in new string[] { "일", "월", "화", "수", "목", "금", "토" })
{
    dbkeyword.Add("ロ" + week7);
    dbfieldvalue.Add("");
}

for (int i = 0; i < 9; i++)
{
    dbkeyword.Add(i.ToString()+"の");
    dbfieldvalue.Add("");
}

// Also added into the progress maximum below, matching the number of height-fitting rounds it is
// passed as.
int hap_rowidx = 3;

// Height fitting is always on for a new build. In edit mode it follows edit_adjheight.
bool adjust_height = true;
if (edit_filename != "")
{
    adjust_height = edit_adjheight;
}

int dbnum = dbarr.Count - 1;
// For example, five plan entries give a maximum of 10 + 5 + 3 = 18.
progressBar1.Maximum = 10 + dbnum + hap_rowidx;
int remain_progress = progressBar1.Maximum - progressBar1.Value;
proplusvalue = remain_progress / progressBar1.Maximum;
// In edit mode, the maximum is also sent to the listener through FormSendEvent_max.
if (edit_filename != "")
{
    FormSendEvent_max.Invoke(progressBar1.Maximum);
}

int maxpage = 1;

//몇째 줄에 어떤 항목을 출력할 건지 구한다
List<string> set_outfield = new List<string>();

// A single entry, so the joined value is just "날짜^종류".
set_outfield.Add("날짜^종류");

// Passes the records, template key, replacement pairs, the "날짜" and "2" settings, the keyword
// pairs and the one-page limit to the fill routine on axHwpCtrl1. Its return value is not checked.
make_line_set_field_load_db3m_weekplan1(dbarr, pre_wec, "", guljae_name, guljae_value,
adjust_height, hap_rowidx,
string.Join("^", set_outfield.ToArray()),
"날짜",
"2"
, "", null, null, edit_past_clipboard, edit_dell_clipboard, "", false, hwpfile, "",
dbkeyword, dbfieldvalue, maxpage, axHwpCtrl1, yname, g, null,false);

    // Disposes the panel graphics after the fill call has returned.
    if (g != null)
    {
        g.Dispose();
    }

//지정된 파일을 저장한다
if (savefilename != "")
{
    // Saves in the control's default format, only when a path is given.
    axHwpCtrl1.SaveAs(savefilename);
}

// Fills the bar, hides the panel and restores the cursor, whatever the fill call did.
progressBar1.Value = progressBar1.Maximum;
panel_progress.Visible = false;

System.Windows.Forms.Cursor.Current = Cursors.Default;

}
}
}
