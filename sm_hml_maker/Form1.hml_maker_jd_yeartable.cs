/*
 * Builds word-processor table documents as XML markup text from template fragment files and writes
 * them to the hwp folder, then opens the result. h_year_table_jdnew turns per-week data from a
 * Form1_g_siilsu object into row strings and "oldヲnew" replacement pairs, using the same 'も' and
 * 'ヲ' separators that hml_maker_jd_yeartable splits on. hml_maker_jd_yeartable reads the header
 * fragment, then for each table fills a top fragment, one row fragment (or one cell fragment per
 * column) per item, and tail fragments, and finally appends the footer fragment.
 * get_cellborderfill_jd_yearttable turns row codes into the per-cell border-fill and char-shape id
 * strings that the row builder consumes, and h_year_table_t_jd assembles a per-semester document
 * over two open database connections.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using dravalio.schoolmaster.kju_zip_class;
using System.Text;

using dravalio.schoolmaster.g_siilsu_get;
using System.Linq;
using dravalio.schoolmaster.sj_jaegusung;
using Form1_g_siilsu = dravalio.schoolmaster.g_siilsu_get.Form1;

namespace dravalio.schoolmaster.sm_hml_maker
{
    /// <summary>
    /// 아래한글에서 파일을 저장할때는 반드시 crlf형식으로 저장하여야 자동처리 프로그램에 의해 정상적으로 처리될 수 있다.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// 기존에 만들어진 연간시간표를 전담 연간시간표로 교체하기 위해 만들어진 것임
        /// </summary>
        private string h_year_table_jdnew(string hakgi, string subj_only, List<string> jlist,
            OleDbConnection Conn_smmd, OleDbConnection Conn_y,
            out List<string> dbnae, out List<string> replace_tablehead, out List<string> replace_tabletail,
            out List<string> ilsu)
        {
            // The value returned to the caller, built as "<flag>_<count>": for example a non-empty
            // hakgi_2_change with hapsaGiCount 3 gives "1_3", and an empty one with count 0 gives
            // "0_0".
            string replace_imgsim_addr = "0";/// 행사 여부와 표시 열 번호_행사 열의 수

            // Every out list is assigned before anything else because the mismatch branch below
            // returns early, and C# requires all out parameters to be set on every return path.
            dbnae = new List<string>();
            ilsu = new List<string>();
            replace_tablehead = new List<string>();
            replace_tabletail = new List<string>();
            Cursor.Current = Cursors.WaitCursor;
            int hakgi_2;
            string hakgi_2_change;
            int hapsaGiCount;


            // int.Parse throws FormatException if hakgi is not numeric; the string form is still
            // used below for the "0" and "1" comparisons.
            hakgi_2 = int.Parse(hakgi);
            Form1_g_siilsu lg = new Form1_g_siilsu(1);

            string tablefilename_head = "연간시간표(전담용) - " + hakgi + "학기";
            // Fills the column, value and row/column range lists from the two open connections; rr
            // is used as an indexed set of parallel lists, and rr[0], rr[1] and rr[2] are checked
            // below before any indexing.
            var rr = lg.yeartime_per_week_jd_new(hakgi_2, out List<string> str_row, out List<string> str_col, out List<string> str_value, out hakgi_2_change, out hapsaGiCount,
                out List<int> true_row, out List<int> true_col,
                out List<int> true_endRow, out List<int> true_endCol,
                out List<string> true_tableHead,
                subj_only, Conn_smmd, Conn_y);
            // The loop below reads str_col, str_value, rr[0] and rr[1] with the same index, so the
            // counts must agree; on a mismatch the user gets an error popup and the caller
            // receives "" instead of a flag string.
            if (str_row.Count != str_col.Count || rr[0].Count != rr[1].Count || rr[0].Count != rr[2].Count)
            {
                show_popup_message("주별 데이터 수가 일치하지 않아서 연간시간표 한글 변환 작업을 진행할 수가 없습니다.", kjuclass.Form1.image_selection.error);
                return "";
            }
            for (int i = 0; i < str_col.Count; i++)
            {
                // Each row becomes three 'も' fields: column, value and text. For example, str_col
                // "3", str_value "x" and rr[0] "aレb" give "3もxもa\r\nb". The CRLF later becomes a
                // paragraph break when hml_maker_jd_yeartable substitutes add_linefeed_in_table2.
                dbnae.Add(str_col[i] + "も" + str_value[i] + "も" + rr[0][i].Replace("レ", "\r\n").Replace("창-00", "창체"));
                // Two leading empty fields make rr[1][i] the third 'も' field, so a split yields
                // "", "" and the value, matching the three fields of the dbnae row at the same
                // index.
                ilsu.Add("もも" + rr[1][i]);
            }
            List<string> replace_para_head = new List<string>();
            List<string> replace_para_value = new List<string>();
            List<string> replace_chgcol_tail = new List<string>();
            // The head and value lists are grown in step and later zipped by index into
            // "headヲvalue" pairs, so each Add to one list must be matched by an Add to the other.
            List<string> replace_chgcol_value = new List<string>();/// replace_chgcol_tail은 char형식의 2가지 수로 구성되는데, 그 중 한쪽만 변경, 즉, 행만 바꾸거나, 열만 바꾸는 경우를 처리하기 위한 것이다.


            if (hakgi == "1")
            {
                // Tail pairs use the "oldヲnew" format that hml_maker_jd_yeartable splits on; this
                // pair is queued only for the first semester and comes before every subject pair,
                // so it is applied first.
                replace_tabletail.Add("2학기(행사)ヲ1학기(행사)");/// 전담용 연간시간표는 뒤에 2학기(행사) 강제 변경함.
            }


            // The "レh" marker in the tail template takes hakgi_2_change; when that value is empty,
            // the marker is simply erased.
            replace_chgcol_tail.Add("レh");
            replace_chgcol_value.Add(hakgi_2_change);


            // The first part of the returned flag is "1" exactly when hakgi_2_change is non-empty.
            if (hakgi_2_change != "")
            {
                /// 연간시간표(전체과목)를 조회한 경우로서, '창체(행사)_열번호'인 경우, 또는 '미술(행사)_열번호'인 경우,
                replace_imgsim_addr = "1";//true;
            }
            else
            {
                replace_imgsim_addr = "0";//false;
            }


            /// 데이터 열 번호를 배치한 경우이면
            replace_imgsim_addr = replace_imgsim_addr + "_" + hapsaGiCount.ToString();///이렇게 저장해서 다른 곳에서 다시 검색할 수 있도록 함.


            replace_para_head.Add("20○○학년도");
            // Replaces the year placeholder in the table head with the ayear key of the ayear
            // section in inis.ini, followed by the suffix.
            replace_para_value.Add(inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도");


            replace_para_head.Add("○학기");
            // hakgi "0" blanks the semester placeholder instead of writing a semester number.
            if (hakgi == "0")
            {
                replace_para_value.Add("");
            }
            else
            {
                replace_para_value.Add(hakgi + "학기");
            }

            
            // The login name from usd.ini goes into the grade/class placeholder. Because
            // table-head pairs are applied before the generic "○학년" and "○반" substitutions in
            // hml_maker_jd_yeartable, this whole-phrase pair wins over them.
            string dambun = inicls.IniControl.getIni(".\\usd.ini", "login", "aname");
            replace_para_head.Add("○학년 ○반");
            replace_para_value.Add("전담: " + dambun);

            // An empty subj_only leaves the title placeholder alone; otherwise the title suffix is
            // picked by the code value or by its first character.
            if (subj_only != "")
            {
                string seonjeok_title = "";
                if (subj_only == "h")
                {
                    seonjeok_title = "행사적용시간";
                }
                else if (subj_only == "5")
                {
                    seonjeok_title = "변견된시간";
                }
                else if (subj_only[0].ToString() == "창")
                {
                    seonjeok_title = "창체";
                }
                else
                {
                    if (subj_only.Length >= 4)
                    {
                        // For subj_only "X-2A", for example, the first character goes through
                        // convert_tolongname, then index 2 ('2') and Substring(3) ("A") follow,
                        // giving "<long name>-2-A". Values shorter than 4 characters leave the
                        // title empty.
                        seonjeok_title = smhamsu.Class1.convert_tolongname(subj_only[0].ToString()) + '-' + subj_only[2] + '-' + subj_only.Substring(3);
                    }
                }

                // A pair is queued only when a title was derived, so unrecognised short codes keep
                // the template's own title text.
                if (seonjeok_title != "")
                {
                    string replace_auto_title = "연간시간표 (" + seonjeok_title + ")";
                    replace_para_head.Add("연간시간표");
                    replace_para_value.Add(replace_auto_title);
                }
            }


            // Each subject i gets two tail pairs: "レs"+conv_2num(i) for its name and
            // "レn"+conv_2num(i) for its range. For example, with jlist[0] "A", true_row[0] 3 and
            // true_endRow[0] 5 in semester 1, the pairs are "…ヲA" and "…ヲ3(5)". The true_* lists
            // must hold at least jlist.Count entries.
            for (int i = 0; i < jlist.Count; i++)
            {
                replace_tabletail.Add("レs" + conv_2num(i) + "ヲ" + jlist[i]);//과목명 변경
                if (hakgi == "1")
                {
                    replace_tabletail.Add("レn" + conv_2num(i) + "ヲ" + true_row[i].ToString() + "(" + true_endRow[i].ToString() + ")");
                }
                else
                {
                    replace_tabletail.Add("レn" + conv_2num(i) + "ヲ" + true_col[i].ToString() + "(" + true_endCol[i].ToString() + ")");
                }
            }

            // Slots from jlist.Count up to 20 get empty replacements so their markers vanish. For
            // example, 5 subjects clear slots 5..20, which adds 32 pairs.
            if (jlist.Count < 21)
            {
                for (int i = jlist.Count; i < 21; i++)
                {
                    replace_tabletail.Add("レs" + conv_2num(i) + "ヲ");
                    replace_tabletail.Add("レn" + conv_2num(i) + "ヲ");
                }
            }

            // Zips the parallel head and value lists into "headヲvalue" strings, in the order they
            // were added.
            for (int i = 0; i < replace_para_value.Count; i++)
            {
                replace_tablehead.Add(replace_para_head[i] + "ヲ" + replace_para_value[i]);
            }
            // Appended after the subject pairs, so the "レh" pair is applied last in the tail pass.
            for (int i = 0; i < replace_chgcol_value.Count; i++)
            {
                replace_tabletail.Add(replace_chgcol_tail[i] + "ヲ" + replace_chgcol_value[i]);
            }
            Cursor.Current = Cursors.Default;
            return replace_imgsim_addr;
        }


        /// <summary>
        ///  data 형식의 문자열을 hwp파일로 저장해줌.(반을 선택하면서 좌우로 나누어 표시)
        ///  교육과정 평가 및 업무분장은 바로 저장한다는 의미를 가짐.
        ///  2019-11-12 : 업무분장은 반 유형별 문자열이 다르므로 이 함수를 적용시키지 못했음.
        /// </summary>
        private void hml_maker_jd_yeartable(string pjj,
                    List<List<string>> nae,
                    List<List<string>> nae_tablehead,
                    List<List<string>> nae_tabletail,
                    List<List<string>> nae_replace,
                    List<List<string>> replace_tablehead,
                    List<List<string>> replace_tabletail,
                    string savefilename,
                    List<int> hapcolum_idx_list,
                    bool adj_height,
                    bool garo,
                    bool breakpage,
                    string nonumber, /// 처음은 전체 교체, 가운데는 표안의 문자열 교체, 끝은 맨 하단 문자열, 교체없이 글 추가 경우도 있음.
                    int dellhap_num,
                    string auto_search,
                    int rowaddr_st_idx,
                    List<int> table_tail_linenum, /// 표 하단에 추가해야 하는 행의 수
                    string tail2,
                    List<List<string>> cellborderfill_list,/// 칸의 바탕색
                    List<List<string>> charshape_list, /// 글자 색 및 크기
                    List<string> nae_pagehead,
                    bool cellmust, /// 표에 넣을 때는 칸 개체를 반드시 넣어줌, 2019-11-14 : class형식의 시간표 변환기에서 사용함.
                    List<string> cellfile_list,
                    int line_height = 0,
                    int table_max_height = 0,
                    int[] extra_lines = null,
                    /// 아래는 연간시간표와 같은 느린 작업을 평가 및 업무분장에 쓸 수 있도록 하기 위해 만듬. 연간 시간표는 표 2줄이 한쌍으로 되어 있음.
                    bool t2is = false,/// t2를 이용할 것인지 여부
                    int onerow_num = 1,/// 행이 하나가 아니라 두개일 때,
                    /// 아래는 dataload_file 폴더의 정보를 읽어들여 설정을 달리 할 수 있도록 하기 위함임.
                    string hakgi = "",
                    string hakyun = "a",
                    string hakyundo = "a",
                    string aban = "a",
                    string dataload_path = "",
                    string linechangeb = "",
                    /// 아래 2개는 행 변경을 None 대신 횡으로 병합을 넣으려고 2020-09-08에 추가한 것이다. 열 중 홀수만 병합하고 싶을 때 체크하여야 한다.
                    List<List<string>> rownae_replace = null,
                    List<string> endCol_Addr = null,
                    /// 200831 과목이 13개 이상이면 연간시간표 양식이 또 바뀌어야 하므로 데이터 열 번호 영역에 과목 수를 달리 배정할 수 있는 기능을 넣음.
                    int subjnum = 12
                    )
        {
            // The cursor is reset to the default only after the file is written and before it is
            // opened.
            Cursor.Current = Cursors.WaitCursor;
            // The value "a" means "not supplied": the grade comes from the login section of
            // usd.ini, taken from the dataload_path subfolder when one is given, otherwise from
            // the working folder.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }


            // Same "a" rule for the school year, which is read from the ayear section of inis.ini.
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = inicls.IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }


            // Same "a" rule for the class, which is read from the aban key of usd.ini.
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else
                {
                    aban = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }


            // All fragment files (a, b, t0, t1, t2, t31–t33) are read from this folder; garo
            // switches to its "g" subfolder.
            string dbpath = dbpath_hml + pjj + "\\";
            if (garo == true)
            {
                dbpath = dbpath_hml + pjj + "\\g\\";
            }

            //아래한글은 페이지 나누기를 할 경우 <CHART></TEEXT></P>와 같은 부분이 꼭 있어야 함.
            string add_linefeed_in_table1 = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            // Inserted only between tables: breakpage true starts the next table on a new page,
            // false closes the paragraph and adds an empty one instead.
            if (breakpage == false)
            {
                add_linefeed_in_table1 = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }

            // Every "\r\n" in replacement text is swapped for this markup, which closes the
            // current paragraph and opens a new one with ParaShape 3 and CharShape 8.
            string add_linefeed_in_table2 = "</CHAR></TEXT></P><P ParaShape=\"3\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
            //2020-09-13 : 아래 문구도 바꿀 수 있도록 추가함.
            if (linechangeb != "")
            {
                // linechangeb is "para_char". For example, "5_9" yields ParaShape="5" and
                // CharShape="9"; a value without '_' keeps the default.
                string[] shape = linechangeb.Split('_');
                if (shape.Length >= 2)
                {
                    add_linefeed_in_table2 = "</CHAR></TEXT></P><P ParaShape=\"" + shape[0] + "\" Style=\"0\"><TEXT CharShape=\"" + shape[1] + "\"><CHAR>";
                }
            }


            //2019-12-05 : StringBuide를 이용하여 속도를 개선함.
            StringBuilder dd = new StringBuilder(1000000);
            // Four buffers at different levels: tstrb holds one row or the tail, firstline the
            // table top, secondline all rows of one table, and dd the whole document. Each inner
            // buffer is cleared after it is appended.
            StringBuilder tstrb = new StringBuilder(100000);
            StringBuilder firstline = new StringBuilder(10000);
            StringBuilder secondline = new StringBuilder(50000);
            // t0 is the table-top fragment and t1 the per-item row fragment; t2 is read only when
            // t2is is set and serves every item after the first.
            string t0 = get_fromfile(dbpath + "t0");
            string t1 = get_fromfile(dbpath + "t1");
            string second_t1 = "";
            if (t2is == true)
            {
                second_t1 = get_fromfile(dbpath + "t2");
            }


            List<string> cellstritemlist = new List<string>();
            // Cell mode, which is needed for merging or forced cells, builds rows cell by cell.
            // The cell fragments are loaded once here, either from the given files or by splitting
            // the row fragment, rather than once per row.
            if (cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        cellstritemlist.Add(get_fromfile(cellfile_list[i]));
                    }
                    // From here on cellfile_list holds fragment text rather than paths; its count
                    // sets how many cells each row gets.
                    cellfile_list = cellstritemlist;
                }
                else
                {
                    if (t2is == true)
                    {
                        cellfile_list = get_celllist(second_t1);/// 속도 향상을 위해서 즉, 전체 레코드 수만큼 실행되는 것을 피하기 위해 cellfile_list로 옮김.
                    }
                    else
                    {
                        cellfile_list = get_celllist(t1);
                    }
                }
            }


            /// 페이지 헤더 출력
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                tstrb.Append(get_fromfile(dbpath + "a"));
                // Page-head markers "ヲ"+index are replaced from the highest index down. With 12
                // values, replacing "ヲ1" first would also consume the start of "ヲ10" and "ヲ11".
                for (int i = nae_pagehead.Count - 1; i >= 0; i--)
                {
                    tstrb.Replace("ヲ" + i.ToString(), nae_pagehead[i]);
                }
                dd.Append(tstrb);
                tstrb.Clear();
            }
            else
            {
                dd.Append(get_fromfile(dbpath + "a"));
            }


            /// 컨텐츠 데이터 부분 1 자동 입력
            for (int tableidx = 0; tableidx < nae.Count; tableidx++)
            {
                /// 문단 나누기는 표 아래에 글을 삽입해야 없어지지 않음.
                if (tableidx > 0)
                {
                    // The separator goes before every table except the first, so no break follows
                    // the last table.
                    dd.Append(add_linefeed_in_table1);
                }
                /// table데이터 최종 파일 만들기는 만들어진 파일 2개를 때려 넣는 형식이므로 여기부터가 각 반의 연간시간표 하나에 해당한다.
                List<string> nameitemlist = nae[tableidx];
                // Total table rows are start offset + tail rows + items × rows per item. For
                // example, 2 + 3 + 10×2 = 25; this becomes RowCount.
                int li_1 = rowaddr_st_idx + table_tail_linenum[tableidx] + nameitemlist.Count * onerow_num;// 각 교과 행 수 + 표의 맨 아래 부분 행 수
                // 1266 stays the row height whenever adjustment is off or the fit is within ±10
                // units.
                int line_height2 = 1266;
                // Spreads the free table height evenly over the rows. line_height and
                // table_max_height are overwritten with their defaults here on the first adjusted
                // table and keep those values for the tables after it.
                if (adj_height == true && nameitemlist.Count > 0)
                {
                    if (line_height == 0)
                    {
                        line_height = line_height2;
                    }
                    int mod_line_num = nameitemlist.Count;
                    if (extra_lines != null && extra_lines.Length > tableidx)
                    {
                        mod_line_num += extra_lines[tableidx];
                    }
                    if (table_max_height == 0)
                    {//A4에서 표만 꽉차게 하려면 이게 적당하다.(table_max_height)
                        table_max_height = 36498;
                    }

                    // Example with defaults: 10 rows use 12660 of 36498, leaving 23838, or 2383
                    // per row. That gives 3649, which the cap below cuts to 2600.
                    int in_use_height = mod_line_num * line_height;
                    /// 아래는 각 줄 높이 및 행 번호를 한글 양식지에 삽입하지만, 줄 높이를 계산하는 과정에서는 쓰이지 않는다.(의미가 없다.)
                    get_line_anurri_height(nameitemlist, 418, 700);
                    int left_height_proper = table_max_height - in_use_height;
                    // A leftover of ±10 or less keeps the 1266 default, not the line_height value.
                    if (left_height_proper > 10)
                    {
                        int left_eachline = left_height_proper / mod_line_num;
                        line_height2 = line_height + left_eachline;
                    }
                    else if (left_height_proper < -10)
                    {
                        // When the rows already overflow the maximum, each row gets a fixed 400
                        // extra instead of a share.
                        line_height2 = line_height + 400;
                    }
                    // Upper bound on row height, whichever branch set it.
                    if (line_height2 > 2600) line_height2 = 2600;
                }



                // Finds runs of equal consecutive values in each merge column. The first row of a
                // run is stored as "row_col" with its span in the parallel list, and the later
                // rows go to the skip list. For example, column 1 values A,A,A,B with onerow_num 1
                // give "0_1" with span 3, skip "1_1" and "2_1", and nothing for the single B.
                List<string> colum_value_dup_list = new List<string>();
                List<int> colum_dup_dirnum_list = new List<int>();
                List<string> hap_skip_for_row_addr_list = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int idx_i = 0; idx_i < hapcolum_idx_list.Count; idx_i++)
                    {
                        int row_last_idx = -1;
                        int dhap_num = onerow_num;
                        // Sentinel meaning "no previous value", so the first row always starts a
                        // new run.
                        string old_value = "はzzz";
                        int hapcolum_idx = hapcolum_idx_list[idx_i];//사용자가 지정한 과목의 열 번호
                        for (int name_idx = 0; name_idx < nameitemlist.Count; name_idx++)
                        {
                            // Every row string must have more than hapcolum_idx 'も' fields, or
                            // this index throws.
                            string now_value = nameitemlist[name_idx].Split('も')[hapcolum_idx];
                            if (old_value == now_value)
                            {
                                dhap_num += onerow_num;
                                hap_skip_for_row_addr_list.Add(name_idx + "_" + hapcolum_idx);//_를 사용해야 각각의 번호가 중복되지 않는다.
                            }
                            else
                            {
                                // A run is recorded only when it grew past one item, since
                                // dhap_num still equal to onerow_num means a single row.
                                if (old_value != "はzzz" && dhap_num != onerow_num)
                                {
                                    colum_value_dup_list.Add(row_last_idx + "_" + hapcolum_idx);
                                    colum_dup_dirnum_list.Add(dhap_num);
                                }
                                row_last_idx = name_idx;
                                dhap_num = onerow_num;
                                old_value = now_value;
                            }
                        }
                        // Closes a run that reaches the last row, which the loop itself never
                        // flushes.
                        if (old_value != "はzzz" && dhap_num != onerow_num)
                        {
                            colum_value_dup_list.Add(row_last_idx + "_" + hapcolum_idx);
                            colum_dup_dirnum_list.Add(dhap_num);
                        }
                    }
                }


                /// 첫 부분 중 변경되지 않운 문자열 적용
                firstline.Append(t0);


                ///  자동 변환 - 상단
                {
                    // Head pairs are applied before the marker and placeholder passes below. Both
                    // sides go through get_text and line-break conversion, so keys must match the
                    // template text after that conversion.
                    if (replace_tablehead != null && replace_tablehead.Count > tableidx)
                    {
                        foreach (string key in replace_tablehead[tableidx])
                        {
                            string[] imsi = key.Split('ヲ');
                            firstline.Replace(get_text(imsi[0]).Replace("\r\n", add_linefeed_in_table2), get_text(imsi[1]).Replace("\r\n", add_linefeed_in_table2));
                        }
                    }

                    {
                        // auto_search is a per-position flag string that must be at least 8
                        // characters. Each "1" locates the attribute with find_xmlxx_stringbuilder
                        // and rewrites it, while any other character replaces a fixed literal plus
                        // a marker token. Position 2 controls RowCount.
                        char kase_value = auto_search[2];/*행의 수는 과목 수가 달라질 수 있으므로 쓰레기 변수로 그 수를 반드시 지정해야 함.*/

                        if (kase_value.ToString() == "1")
                        {//auto_search[2] : rowcount
                            // Whatever RowCount text the search returns is replaced wholesale with
                            // the computed total; an empty result leaves the fragment unchanged.
                            string all = find_xmlxx_stringbuilder(firstline, "RowCount=\"");
                            if (all != "")
                            {
                                firstline.Replace(all, "RowCount=\"" + li_1.ToString() + "\"");
                            }
                        }
                        else
                        {
                            // Literal mode expects the fragment to carry RowCount="6" or the
                            // marker token.
                            firstline.Replace("RowCount=\"6\"", "RowCount=\"" + li_1.ToString() + "\"");
                            firstline.Replace("ム로카", li_1.ToString());
                        }


                        // li_2 is the last row index, one less than the row count. For example, 25
                        // rows give 24.
                        int li_2 = li_1 - 1;
                        kase_value = auto_search[3];
                        if (kase_value.ToString() == "1")
                        {
                            string all = find_xmlxx_stringbuilder(firstline, "EndRowAddr=\"");
                            if (all != "")
                            {
                                firstline.Replace(all, "EndRowAddr=\"" + li_2.ToString() + "\"");
                            }
                            // After the searched replacement, li_2 is reset to items + 3 for any
                            // remaining literal EndRowAddr="5". For example, 10 items give 13.
                            li_2 = nameitemlist.Count + 3;/*표 하단 3행, 마감일은 맞춤을 밑으로 해야 되므로 정확한 수치는 아니다.*/
                            firstline.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + li_2.ToString() + "\"");
                        }
                        else
                        {
                            firstline.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + li_2.ToString() + "\"");
                            firstline.Replace("ム셀존로", li_2.ToString());
                        }


                        // EndColAddr is rewritten only for tables without tail rows and only when
                        // endCol_Addr has an entry for this table; position 3 of auto_search
                        // chooses the mode again.
                        if (table_tail_linenum[tableidx] == 0 && endCol_Addr != null)
                        {
                            kase_value = auto_search[3];
                            if (kase_value.ToString() == "1")
                            {
                                string all2 = find_xmlxx_stringbuilder(firstline, "EndColAddr=\"");
                                if (all2 != "")
                                {
                                    firstline.Replace(all2, "EndColAddr=\"" + endCol_Addr[tableidx] + "\"");
                                }
                            }
                            else
                            {
                                firstline.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[tableidx] + "\"");
                                firstline.Replace("ム셀존콜", endCol_Addr[tableidx]);
                            }
                        }


                        // nonumber must have at least 3 characters. Position 0 "1" fills each bare
                        // "レ" in order from nae_tablehead; otherwise numbered "レ"+n markers are
                        // filled from the highest n down, for the same prefix reason as the page
                        // head.
                        kase_value = nonumber[0];/*첫 줄의 \%를 변경하고자 할 경우 이 값을 1로 할 것.*/
                        if (kase_value.ToString() == "1")
                        {
                            int k = 0;
                            // The loop reads firstline.Length on every pass because each
                            // replacement changes the buffer length.
                            for (int i = 0; i < firstline.Length; i++)
                            {
                                kase_value = firstline[i];
                                if (kase_value.ToString() == "レ")
                                {
                                    firstline.Replace("レ", get_text(nae_tablehead[tableidx][k]).Replace("\r\n", add_linefeed_in_table2), i, 1);
                                    k++;
                                }
                            }

                        }
                        else if (nae_tablehead != null && nae_tablehead.Count > tableidx)
                        {
                            for (int doubleloop = nae_tablehead[tableidx].Count - 1; doubleloop >= 0; doubleloop--)
                            {
                                firstline.Replace("レ" + doubleloop.ToString(), get_text(nae_tablehead[tableidx][doubleloop]).Replace("\r\n", add_linefeed_in_table2));
                            }
                        }
                        // These generic placeholders are filled after the head pairs and markers,
                        // so text inserted by those passes can also carry them.
                        firstline.Replace("20○○", hakyundo);
                        firstline.Replace("○학년", hakyun + "학년");
                        firstline.Replace("○반", aban + "반");
                        if (hakgi != "") firstline.Replace("○학기", hakgi + "학기");
                        dd.Append(firstline);
                        firstline.Clear();
                    }


                    // Runs through every physical row of this table, body and then tail, starting
                    // at rowaddr_st_idx.
                    int row_addr_num = rowaddr_st_idx;
                    List<int> true_row_addr_idx = new List<int>();
                    List<int> endrow_addr_idx = new List<int>();
                    // Holds the template addresses of the first-item fragment and of the t2
                    // fragment. For example, start 2 and onerow_num 2 give [2,3] and [4,5].
                    for (int i = 0; i < onerow_num; i++)
                    {
                        true_row_addr_idx.Add(i + rowaddr_st_idx);
                        endrow_addr_idx.Add(i + rowaddr_st_idx + onerow_num);
                    }


                    ///자동 변환 - 하단
                    for (int main_idx = 0; main_idx < nameitemlist.Count; main_idx++)
                    {
                        /// 컨텐츠 데이터 부분 2 자동 입력
                        List<int> logical_row_addr_idx = true_row_addr_idx;
                        // The first item always uses t1; with t2is, later items use t2 and its
                        // shifted template addresses.
                        string target_table = t1;
                        /// t2를 전체가 아닌 행 단위로 쓸 수 있도록 수정
                        if (t2is == true && main_idx != 0)
                        {
                            target_table = second_t1;
                            /// 행을 나누어서 보여줌을 배제하므로 true_row_addr_idx도 변경하여야 한다.
                            logical_row_addr_idx = endrow_addr_idx;
                        }



                        if (cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                        {/*병합 항목이 있을 경우 열을 편성하고 행 번호는 순차적으로 증가한다.
                         * 10만 단위의 행의 수에서는 2초 이상의 차이를 가지는 형식이 됨.
                         * */
                            tstrb.Append("<ROW>");
                            string[] items = nameitemlist[main_idx].Split('も');
                            string[] cellborderfillids = null;
                            string[] charshapeids = null;
                            // Per-row id strings are used only when each list has exactly one
                            // entry per table. Each entry is indexed by row and split on 'も' into
                            // one id per cell.
                            if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                            {
                                cellborderfillids = cellborderfill_list[tableidx][main_idx].Split('も');/// 214
                            }
                            if (charshape_list != null && charshape_list.Count == nae.Count)
                            {
                                charshapeids = charshape_list[tableidx][main_idx].Split('も');
                            }
                            for (int i = 0; i < cellfile_list.Count; i++)
                            {
                                string celllistidx = conv_2num(i);
                                StringBuilder xjhangesul = new StringBuilder();
                                string row_span_num = "ム로스";
                                int row_span_temp = onerow_num;
                                // A cell covered by a merge above is skipped: xjhangesul stays
                                // empty, so nothing is emitted for that cell in this row.
                                int hap_cell_bul = hap_skip_for_row_addr_list.IndexOf(main_idx + "_" + i);
                                if (hap_cell_bul == -1)
                                {
                                    // The first cell of a run gets the run length as its RowSpan;
                                    // all others keep onerow_num.
                                    int colum_idx = colum_value_dup_list.IndexOf(main_idx + "_" + i);
                                    if (colum_idx != -1)
                                    {
                                        row_span_temp = colum_dup_dirnum_list[colum_idx];
                                    }
                                    xjhangesul.Append(cellfile_list[i]);
                                    // Position 5 of auto_search picks the RowSpan mode.
                                    if (auto_search[5].ToString() == "1")
                                    {
                                        string all = find_xmlxx_stringbuilder(xjhangesul, "RowSpan=\"");
                                        if (all != "")
                                        {
                                            xjhangesul.Replace(all, "RowSpan=\"" + row_span_temp.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        xjhangesul.Replace("RowSpan=\"1\"", "RowSpan=\"" + row_span_temp.ToString() + "\"");
                                        xjhangesul.Replace(row_span_num, row_span_temp.ToString());
                                    }


                                    // Position 4 of auto_search picks the Height mode; heights
                                    // change only when adjustment is on.
                                    if (adj_height == true)
                                    {
                                        if (auto_search[4].ToString() == "1")
                                        {
                                            string all2 = find_xmlxx_stringbuilder(xjhangesul, "Height=\"");
                                            if (all2 != "")
                                            {
                                                xjhangesul.Replace(all2, "Height=\"" + line_height2.ToString() + "\"");
                                            }
                                        }
                                        else
                                        {
                                            xjhangesul.Replace("Height=\"1366\"", "Height=\"" + line_height2.ToString() + "\"");
                                            xjhangesul.Replace("ム높이", line_height2.ToString());
                                        }
                                    }


                                    // A non-empty id replaces the border fill (position 0 of
                                    // auto_search picks the mode). An empty id turns the marker
                                    // back into "2", the value the literal mode looks for.
                                    if (cellborderfillids != null && cellborderfillids.Length > i)/// 214
                                    {
                                        string celparaid = cellborderfillids[i];
                                        if (celparaid != "")
                                        {
                                            if (auto_search[0].ToString() == "1")
                                            {
                                                string all3 = find_xmlxx_stringbuilder(xjhangesul, "<CELL BorderFill=\"");
                                                if (all3 != "")
                                                {
                                                    xjhangesul.Replace(all3, "<CELL BorderFill=\"" + celparaid + "\"");
                                                }
                                            }
                                            else
                                            {
                                                xjhangesul.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + celparaid + "\"");
                                                xjhangesul.Replace("コ" + celllistidx, celparaid);
                                            }
                                        }
                                        else
                                        {
                                            xjhangesul.Replace("コ" + celllistidx, "2");
                                        }
                                    }
                                    // Same scheme for character shape, with position 1 of
                                    // auto_search and default "3".
                                    if (charshapeids != null && charshapeids.Length > i)
                                    {
                                        string celparaid = charshapeids[i];
                                        if (celparaid != "")
                                        {
                                            if (auto_search[1].ToString() == "1")
                                            {
                                                string all3 = find_xmlxx_stringbuilder(xjhangesul, "<TEXT CharShape=\"");
                                                if (all3 != "")
                                                {
                                                    xjhangesul.Replace(all3, "<TEXT CharShape=\"" + celparaid + "\"");
                                                }
                                            }
                                            else
                                            {
                                                xjhangesul.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + celparaid + "\"");
                                                xjhangesul.Replace("よ" + celllistidx, celparaid);
                                            }
                                        }
                                        else
                                        {
                                            xjhangesul.Replace("よ" + celllistidx, "3");
                                        }
                                    }
                                    // A row whose whole text is "ロ" gets no content, so its cells
                                    // keep their remaining markers until the leftover pass clears
                                    // them.
                                    if (items.Length > i && nameitemlist[main_idx] != "ロ")
                                    {
                                        if (nonumber[1].ToString() == "1")
                                        {
                                            xjhangesul.Replace("レ", get_text(items[i]).Replace("\r\n", add_linefeed_in_table2));
                                        }
                                        else
                                        {
                                            xjhangesul.Replace("レ" + celllistidx, get_text(items[i]).Replace("\r\n", add_linefeed_in_table2));
                                        }
                                    }
                                }

                                tstrb.Append(xjhangesul);
                                xjhangesul.Clear();
                            }
                            tstrb.Append("</ROW>");
                        }
                        else
                        {
                            // Whole-row mode copies the row fragment and fills markers whose
                            // two-digit suffix is the column index.
                            int row_span_temp = onerow_num;
                            tstrb.Append(target_table);
                            tstrb.Replace("ム로스", row_span_temp.ToString());
                            if (adj_height == true)
                            {
                                if (auto_search[4].ToString() == "1")
                                {
                                    string all2 = find_xmlxx_stringbuilder(tstrb, "Height=\"");
                                    if (all2 != "")
                                    {
                                        tstrb.Replace(all2, "Height=\"" + line_height2.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    tstrb.Replace("Height=\"1366\"", "Height=\"" + line_height2.ToString() + "\"");
                                    tstrb.Replace("ム높이", line_height2.ToString());
                                }
                            }
                            string[] items = nameitemlist[main_idx].Split('も');
                            for (int i = 0; i < items.Length; i++)
                            {
                                string sayi1_2 = conv_2num(i);
                                /// 214) 참조
                                if (cellborderfill_list != null && cellborderfill_list[tableidx].Count >= items.Length)
                                {
                                    string celparaid = cellborderfill_list[tableidx][i];
                                    if (celparaid != "")
                                    {
                                        tstrb.Replace("コ" + sayi1_2, celparaid);
                                    }
                                    else
                                    {
                                        tstrb.Replace("コ" + sayi1_2, "2");
                                    }
                                }
                                if (charshape_list != null && charshape_list[tableidx].Count >= items.Length)
                                {
                                    string celparaid = charshape_list[tableidx][i];
                                    if (celparaid != "")
                                    {
                                        tstrb.Replace("よ" + sayi1_2, celparaid);
                                    }
                                    else
                                    {
                                        tstrb.Replace("よ" + sayi1_2, "3");
                                    }
                                }
                                if (nonumber[1].ToString() != "1")
                                {
                                    tstrb.Replace("レ" + sayi1_2, get_text(items[i]).Replace("\r\n", add_linefeed_in_table2));
                                }
                            }
                            // Sequential mode fills bare "レ" markers with the row's fields in
                            // order; k must stay below items.Length.
                            if (nonumber[1].ToString() == "1")
                            {
                                int k = 0;
                                for (int i = 0; i < tstrb.Length; i++)
                                {
                                    var kase_value = tstrb[i];
                                    if (kase_value.ToString() == "レ")
                                    {
                                        tstrb.Replace("レ", get_text(items[k]).Replace("\r\n", add_linefeed_in_table2), i, 1);
                                        k++;
                                    }
                                }
                            }
                        }



                        // Position 6 of auto_search takes the first RowAddr found and reads the
                        // number between the quotes. It then renumbers onerow_num consecutive
                        // addresses. For example, RowAddr="2" with row_addr_num 7 and two rows per
                        // item maps 2→7 and 3→8.
                        if (auto_search[6].ToString() == "1")
                        {
                            string all = find_xmlxx_stringbuilder(tstrb, "RowAddr=\"");
                            if (all != "")
                            {
                                try
                                {
                                    int current_df_addr = int.Parse(all.Replace('"', 'レ').Split('レ')[1]);
                                    for (int ii = 0; ii < onerow_num; ii++)
                                    {
                                        tstrb.Replace("RowAddr=\"" + current_df_addr.ToString() + "\"", "RowAddr=\"" + row_addr_num.ToString() + "\"");
                                        current_df_addr = current_df_addr + 1;
                                        row_addr_num = row_addr_num + 1;
                                    }
                                }
                                catch
                                {
                                    // If the number cannot be parsed, only the found text is
                                    // replaced and the counter advances by one.
                                    tstrb.Replace(all, "RowAddr=\"" + row_addr_num.ToString() + "\"");
                                    row_addr_num = row_addr_num + 1;
                                }
                            }
                        }
                        else
                        {
                            // Literal mode rewrites the fragment's known template addresses and
                            // the "ム로에"+n tokens with the running counter.
                            for (int ii = 0; ii < onerow_num; ii++)
                            {
                                tstrb.Replace("RowAddr=\"" + logical_row_addr_idx[ii].ToString() + "\"", "RowAddr=\"" + row_addr_num.ToString() + "\"");
                                tstrb.Replace("ム로에" + ii.ToString(), row_addr_num.ToString());/// 현재 속도 향상을 위해 특수기호를 넣어서 put을 최대한 배제하였음.
                                row_addr_num = row_addr_num + 1;
                            }
                        }


                        // Extra per-row pairs are 'も'-separated "oldヲnew" entries. Only the new
                        // side goes through get_text and line-break conversion.
                        if (rownae_replace != null && rownae_replace[tableidx].Count > main_idx)
                        {
                            string[] news = rownae_replace[tableidx][main_idx].Split('も');
                            foreach (string key in news)
                            {
                                string[] imsi = key.Split('ヲ');
                                tstrb.Replace(imsi[0], get_text(imsi[1]).Replace("\r\n", add_linefeed_in_table2));
                            }
                        }


                        secondline.Append(tstrb);
                        tstrb.Clear();
                    }


                    // Removes "は"+n markers from n down to 0, so "は1" cannot eat the start of
                    // "は10", and then removes any stray "は".
                    if (dellhap_num > 0)
                    {
                        for (int i = dellhap_num; i >= 0; i--)
                        {
                            secondline.Replace("は" + i.ToString(), "");
                        }
                        secondline.Replace("は", "");
                    }


                    // Table-level pairs are applied once to the finished rows rather than to each
                    // row.
                    if (nae_replace != null && nae_replace.Count > tableidx)
                    {
                        foreach (string key in nae_replace[tableidx])
                        {
                            string[] imsi = key.Split('ヲ');
                            secondline.Replace(get_text(imsi[0]).Replace("\r\n", add_linefeed_in_table2), get_text(imsi[1]).Replace("\r\n", add_linefeed_in_table2));
                        }
                    }


                    // Erases any "レ"+conv_2num(i) marker left unfilled for i from 0 to 51, so
                    // template markers never show in the output.
                    for (int i = 0; i < 52; i++)
                    {
                        secondline.Replace("レ" + conv_2num(i), "");
                    }
                    dd.Append(secondline);
                    secondline.Clear();


                    /// 하단에 표가 만들어진 경우 바로 여기서 넣어 주어야 함.
                    if (table_tail_linenum[tableidx] > 0)
                    {
                        // Tail fragments depend on the tail row count: 2 uses t32 and t33, 3 uses
                        // t31 to t33, and any other positive count only closes the table.
                        if (table_tail_linenum[tableidx] == 2)
                        {/*한 파일에 표 두 개가 있는 경우임.:추가 표는 그 표 바로 다음에 와야 자동으로 연계된다.*/
                            tstrb.Append(get_fromfile(dbpath + "t32"));
                            tstrb.Append(get_fromfile(dbpath + "t33"));
                            tstrb.Append("</TABLE>");
                        }
                        else if (table_tail_linenum[tableidx] == 3)
                        {/*한 파일에 표 두 개가 있는 경우임.:추가 표는 그 표 바로 다음에 와야 자동으로 연계된다.*/
                            tstrb.Append(get_fromfile(dbpath + "t31"));
                            tstrb.Append(get_fromfile(dbpath + "t32"));
                            tstrb.Append(get_fromfile(dbpath + "t33"));
                            tstrb.Append("</TABLE>");
                        }
                        else
                        {
                            tstrb.Append("</TABLE>");
                        }


                        // Tail pairs, such as those from h_year_table_jdnew, take effect only when
                        // this table has tail rows.
                        if (replace_tabletail != null && replace_tabletail.Count > tableidx)
                        {
                            foreach (string key in replace_tabletail[tableidx])
                            {
                                string[] imsi = key.Split('ヲ');
                                tstrb.Replace(get_text(imsi[0]).Replace("\r\n", add_linefeed_in_table2), get_text(imsi[1]).Replace("\r\n", add_linefeed_in_table2));
                            }
                        }


                        // Renumbering goes through temporary "へ"+index tokens. For example, old
                        // 5,6,7 becoming 6,7,8 directly would turn 5→6 and then rewrite that same
                        // 6→7.
                        if (auto_search[7].ToString() == "1")
                        {
                            string all = find_xmlxx_stringbuilder(tstrb, "RowAddr=\"");
                            if (all != "")
                            {
                                try
                                {
                                    List<string> str_value2 = new List<string>();
                                    int current_df_addr = int.Parse(all.Replace('"', 'レ').Split('レ')[1]);
                                    for (int i = 0; i < table_tail_linenum[tableidx]; i++)
                                    {
                                        string data = "へ" + conv_2num(i);
                                        tstrb.Replace("RowAddr=\"" + current_df_addr.ToString() + "\"", data);
                                        str_value2.Add(data);
                                        current_df_addr = current_df_addr + 1;
                                    }
                                    for (int i = 0; i < table_tail_linenum[tableidx]; i++)
                                    {
                                        tstrb.Replace(str_value2[i], "RowAddr=\"" + row_addr_num.ToString() + "\"");
                                        row_addr_num = row_addr_num + 1;
                                    }
                                }
                                catch
                                {
                                    tstrb.Replace(all, "RowAddr=\"" + row_addr_num.ToString() + "\"");
                                    row_addr_num = row_addr_num + 1;
                                }
                            }
                        }
                        else
                        {
                            // StringBuilder.Replace changes every occurrence, so all literal
                            // RowAddr="5" get the first number; later tail rows are told apart
                            // only by their "ム로에"+i tokens.
                            for (int i = 0; i < table_tail_linenum[tableidx]; i++)
                            {
                                tstrb.Replace("RowAddr=\"5\"", "RowAddr=\"" + row_addr_num.ToString() + "\"");
                                tstrb.Replace("ム로에" + i.ToString(), row_addr_num.ToString());/// 현재 속도 향상을 위해 특수기호를 넣어서 put을 최대한 배제하였음.
                                row_addr_num = row_addr_num + 1;
                            }
                        }


                        // Position 2 of nonumber selects sequential filling of bare markers from
                        // nae_tabletail; otherwise numbered markers are filled from the highest
                        // index down.
                        if (nonumber[2].ToString() == "1")
                        {
                            int k = 0;
                            for (int i = 0; i < tstrb.Length; i++)
                            {
                                var kase_value = tstrb[i];
                                if (kase_value.ToString() == "レ")
                                {
                                    tstrb.Replace("レ", get_text(nae_tabletail[tableidx][k]).Replace("\r\n", add_linefeed_in_table2), i, 1);
                                    k++;
                                }
                            }
                        }
                        else if (nae_tabletail != null && nae_tabletail.Count > tableidx)
                        {
                            for (int doubleloop = nae_tabletail[tableidx].Count - 1; doubleloop >= 0; doubleloop--)
                            {
                                tstrb.Replace("レ" + doubleloop.ToString(), get_text(nae_tabletail[tableidx][doubleloop]).Replace("\r\n", add_linefeed_in_table2));
                            }
                        }
                        if (hakgi != "") tstrb.Replace("○학기", hakgi + "학기");
                        // The hours placeholder takes the item count. For example, 34 items give
                        // "34시간".
                        tstrb.Replace("○시간", nameitemlist.Count.ToString() + "시간");

                    }
                    else
                    {
                        // Without tail rows the table is closed right after the body.
                        tstrb.Append("</TABLE>");
                    }
                    /// 하단 부분 만들기 끝
                    dd.Append(tstrb);
                    tstrb.Clear();
                }
            }//for 반복문 끝



            // Footer fragment closes the document after all tables.
            dd.Append(get_fromfile(dbpath + "b"));
            // An empty name becomes the default name. A name longer than 5 characters gets ".hwp"
            // only if it lacks that suffix; a shorter name always gets it, so "abc" becomes
            // "abc.hwp".
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else
            {
                if (savefilename.Length > 5)
                {
                    if (savefilename.Substring(savefilename.Length - 4) != ".hwp")
                    {
                        savefilename = savefilename + ".hwp";
                    }
                }
                else
                {
                    savefilename = savefilename + ".hwp";
                }
            }
            // The path is relative to the working folder, and the StreamWriter replaces any
            // existing file of that name.
            string filename = "hwp\\" + savefilename;
            StreamWriter sw = new StreamWriter(filename);
            sw.Write(dd);
            sw.Close();
            Cursor.Current = Cursors.Default;
            // Opens the written file with the program associated with its extension.
            Process.Start(filename);
        }


        /// <summary>
        /// 전담 연간 시간표를 위해 새롭게 만들어진 필요 없는 코딩임. 2019-11-07~8
        /// </summary>
        private List<string> get_jundamsubjlist()
        {
            List<string> list = new List<string>();
            // Reads jundam.mdb from the working folder through the Jet OLE DB provider.
            OleDbConnection Conn2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=jundam.mdb");
            Conn2.Open();
            // Ordering by subject, then year, then class fixes the order in which distinct entries
            // first appear in the list.
            OleDbCommand olecmd1 = new OleDbCommand("Select jyear, jban, jsubj, hakgi1, hakgi2 From jundam order by jsubj, jyear, jban", Conn2);
            OleDbDataReader rdr1 = olecmd1.ExecuteReader();
            while (rdr1.Read())
            {
                // Builds "subject(year-class)". For example, subject "A", year 3 and class 2 give
                // "A(3-2)"; rows for that one special subject collapse to the bare subject name.
                string values = rdr1[2].ToString() + "(" + rdr1[0].ToString() + "-" + rdr1[1].ToString() + ")";
                if (rdr1[2].ToString() == "창체")
                {
                    values = "창체";
                }
                // Keeps only the first occurrence, so duplicates from several classes of the same
                // entry are dropped.
                if (list.Contains(values) == false)
                {
                    list.Add(values);
                }
            }
            rdr1.Close();
            Conn2.Close();
            return list;
        }


        /// <summary>
        /// Maps each 'も' field code of every input row to a border-fill id and a char-shape id, and
        /// returns the two parallel lists as [cellf, charf], each with one string per row and the
        /// same field count. For example, "もも9" gives "もも21" and "もも". Empty ids later fall back to
        /// the defaults "2" and "3" in cell mode.
        /// </summary>
        private List<string>[] get_cellborderfill_jd_yearttable(List<string> ilsuu)
        {
            List<string> cellf = new List<string>();
            List<string> charf = new List<string>();
            foreach (string id in ilsuu) //상반기///각 교과의 id 하나 + (행 수 그리고 일수)
            {
                string id2 = "";
                string id3 = "";
                // An empty row still splits into one empty field, so id2 always ends up with at
                // least one 'も' and the trim below never fails.
                string[] items_ar = id.Split('も');
                foreach (string items3 in items_ar)
                {
                    // Codes not listed in any branch get empty ids, the same as codes 4, 5 and 6.
                    if (items3 == "9" || items3 == "19" || items3 == "8" || items3 == "99")
                    {
                        id2 = id2 + "21も";
                        id3 = id3 + "も";
                    }
                    else if (items3 == "7" || items3 == "3")
                    {
                        id2 = id2 + "22も";
                        id3 = id3 + "10も";
                    }
                    else if (items3 == "4")
                    {//grouptable의 집단틀 편집을 해제하였을 경우를 가정하여 만들었음.
                        id2 = id2 + "も";
                        id3 = id3 + "も";
                    }
                    else if (items3 == "6")
                    {
                        id2 = id2 + "も";
                        id3 = id3 + "も";
                    }
                    else if (items3 == "0" || items3 == "50" || items3 == "31")
                    {
                        id2 = id2 + "22も";
                        id3 = id3 + "11も";
                    }
                    else if (items3 == "5")
                    {
                        id2 = id2 + "も";
                        id3 = id3 + "も";
                    }
                    else
                    {
                        id2 = id2 + "も";
                        id3 = id3 + "も";
                    }
                }
                // Drops the trailing separator each branch appends, so the field count equals the
                // input field count.
                cellf.Add(id2.Substring(0, id2.Length - 1));
                charf.Add(id3.Substring(0, id3.Length - 1));
            }
            return new List<string>[] { cellf, charf };
        }


        /// <summary>
        /// 기존에 만들어진 연간시간표를 전담 연간시간표로 교체하기 위해 만들어진 것임
        /// </summary>
        public void h_year_table_t_jd(string hakgi)
        {
            /***************************************자동화 코딩하기 시작******************************/
            string pjj = "yeartime_dtj";
            // Fragment files for this document come from the yeartime_dtj folder.
            string dbpath = dbpath_hml + pjj + "\\";

            //하나의 파일에서 2개의 블럭을 표시하면 연간시간표를 2장 제작할 수 있으므로 데이터 조작도 2번 해주고 맨 아래에 붙여주어야 함.

            StringBuilder st = new StringBuilder(1000000);
            // The header fragment opens the document once; each semester block is appended after
            // it.
            st.Append(get_fromfile(dbpath + "a"));
            //래이아웃이 고정되어 있으므로 이하의 처리는 문제없이 진행 가능함.
            string smok = get_fromfile(dbpath + "6");
            // The two fragments are read once and passed to every semester block.
            string smok_last = get_fromfile(dbpath + "ttt");

            // "0" builds both semesters, "1" or "2" only that one; any other value builds no
            // block, leaving just header and footer.
            List<string> hakgi_list = new List<string>();
            if (hakgi == "0" || hakgi == "1")
            {
                hakgi_list.Add("1");
            }
            if (hakgi == "0" || hakgi == "2")
            {
                hakgi_list.Add("2");
            }

            // Both databases are opened once and shared by every semester block, then closed after
            // the loop.
            OleDbConnection Conn_y = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conn_y.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();


            foreach (string hakgi2 in hakgi_list)
            {
                // Each semester's markup is appended in list order, so semester 1 comes before
                // semester 2.
                st.Append(h_jundam_yeartime_table(smok_last, smok, hakgi2, Conn_smmd, Conn_y));
            }


            Conn_y.Close();
            Conn_smmd.Close();
            // The fixed name means each run overwrites the previous output file.
            string savefilename = "연간시간표.hwp";
            st.Append(get_fromfile(dbpath + "b"));
            string filename = "hwp\\" + savefilename;
            StreamWriter sw = new StreamWriter(filename);
            sw.Write(st);
            sw.Close();
            Cursor.Current = Cursors.Default;
            Process.Start(filename);
            /***************************************자동화 코딩하기 끝******************************/
        }


    }
}
