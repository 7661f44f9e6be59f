/*
 * Builds one .hwp markup document from template fragment files and row data, writes it under the
 * hwp folder and can open it afterwards. hml_maker_hangsa2 appends a page head, then one table per
 * entry of nae, then a closing fragment. Each table is assembled from a table-start template, one
 * row per data entry and either a tail template or a closing TABLE tag. Rows come from a whole-row
 * template, or from per-cell templates when cells are merged down a column or cellmust is set.
 * Placeholders are filled either by fixed literal attributes and marker tokens or, switched per
 * character of auto_search, by replacing attribute text located by find_xmlxx_stringbuilder.
 * fix_0_mu maps "0" to an empty string.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.IO;

using dravalio.schoolmaster.print_goyukgajung;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.sj_jaegusung;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Each entry of nae produces one table, and its strings are rows whose cell values are
        /// separated by 'も'. table_tail_linenum, endCol_Addr and the per-table replacement and
        /// style lists are indexed by the same table number k, and table_tail_linenum needs an
        /// entry for every table. auto_search is read at positions up to 7 and nonumber at 0 to 2;
        /// a '1' at a position switches that step to its alternative behaviour. Replacement entries
        /// put 'ヲ' between the text to find and its substitute.
        /// </summary>
        private void hml_maker_hangsa2( string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail,
			string savefilename,  List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> replace_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is,  int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, List<List<string>> parashape_list, string t3s, string bigoo) {

            // The wait cursor stays until the file has been written; it is set back to the default
            // just before the optional open at the end.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;   //커서를 대기상태로..

			// The value "a" for hakyun, hakyundo or aban means the real value is read from an ini
			// file: usd.ini or inis.ini in the working folder, or in the dataload_path subfolder
			// when dataload_path is non-empty.
			if(hakyun == "a") {
				if(dataload_path == ""){
					hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
				  } else {
					hakyun = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
				}
			}

			if (hakyundo == "a") {
				if (dataload_path == "") {
					hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");   //학년도 불러옴..
				}
				else {
					hakyundo = inicls.IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");   //학년도 불러옴..
				}
			}

			if (aban == "a") {
				if(dataload_path == ""){
					aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
				  } else {
					aban = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
				}
			}

            // Template fragments are read from one folder per pjj. garo switches to its g
            // subfolder, and every fragment loaded below (a, t0, t1, t2, t3, tail2, t3s and b)
            // then comes from there.
            String dbfn = dbpath_hml + pjj + "\\";
            if (garo) {                                     // 가로본
                dbfn = dbpath_hml + pjj + "\\g\\";
            }
            // page_line goes between consecutive tables. It closes the current paragraph and opens
            // one with PageBreak="true"; when breakpage is false, it instead closes the paragraph,
            // inserts one empty paragraph and opens a new one without a page break.
            String page_line = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if ( !breakpage)                                    // 페이지브레이크 하지 않으면
                page_line = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P>"
                    + "<P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            // line_code is the newline sequence searched for in inserted text. line_add is the
            // markup that replaces it: it ends the current paragraph and starts a new one, so a
            // multi-line value keeps its breaks.
            String line_code = "\r\n";
            String line_add = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"4\"><CHAR>";

            // linechangeb is split on '_'. One part replaces only the newline sequence; two parts
            // set the ParaShape and CharShape of the new paragraph; a third part also sets the
            // newline sequence. For example, "7_9_|" makes every '|' in inserted text start a
            // paragraph with ParaShape="7" and CharShape="9".
            if (linechangeb != "") {
                string[] x = linechangeb.Split('_');
                if (x.Length == 1)
                    line_code = linechangeb;
                if (x.Length >= 2) {
                    line_add = "</CHAR></TEXT></P><P ParaShape=\"" + x[0] + "\" Style=\"0\"><TEXT CharShape=\"" + x[1] + "\"><CHAR>";
                }
                if (x.Length >= 3)
                    line_code = x[2];
            }

            // result1 holds the whole document. result0 holds the piece being built (page head,
            // table start, one row or the tail), result0c one cell, and result2 the rows of the
            // current table. Each builder is cleared after it has been appended onward, so it can
            // be reused for the next piece.
            StringBuilder result1 = new StringBuilder(1000000);
            StringBuilder result0 = new StringBuilder(100000);
            StringBuilder result0c = new StringBuilder(10000);
            StringBuilder result2 = new StringBuilder(50000);

            // t0 is the table start, whose RowCount, EndRowAddr and header placeholders are filled
            // per table. t1 is the row template for the first data row, and for every row when
            // t2is is false.
            String t0 = get_fromfile(dbfn + "t0");
            String t1 = get_fromfile(dbfn + "t1");
            String t2 = "";
            // t2, when enabled, is the template for every data row after the first. Its fixed row
            // addresses are expected one row group later than t1's (see row_addr_b).
            if (t2is == true)
                t2 = get_fromfile(dbfn + "t2");


            List<string> cell_list_file = new List<string>();
            // Per-cell templates are needed whenever rows are merged down a column or cellmust is
            // set, because each cell then gets its own RowSpan and may be left out. When
            // cellfile_list is given, it names files whose contents become the cell templates;
            // otherwise get_celllist derives them from t2 or t1.
            if (cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)) {    // 합치는머리 행을 알려줘야하는 경우 || 치환이 필요한 경우
                if (cellfile_list != null && cellfile_list.Count > 0) {
                    // 파일리스트 있으면 파람값에서
                    for (int i = 0; i < cellfile_list.Count; i++)
                        cell_list_file.Add(get_fromfile(cellfile_list[i]));
                    // From here on, cellfile_list holds template text rather than file names, and
                    // its count is the number of cells per row.
                    cellfile_list = cell_list_file;
                }
                else {
                    // 없으면 파일에서 분석
                    if (t2is == true) {
                        cellfile_list = get_celllist(t2);
                    } else {
                        cellfile_list = get_celllist(t1);
                    }
                }
            }

            // 페이지 머리 수정. 치환리스트로 받음
            if (replace_pagehead != null && replace_pagehead.Count > 0) {
                // Each entry is "from ヲ to", applied to the head template loaded into result0.
                result0.Append(get_fromfile(dbfn + "a"));
                // Entries without 'ヲ' are skipped. The find text is used as given, while the
                // substitute passes through get_text and the newline conversion.
                foreach (string xx in replace_pagehead) {
                    string[] x = xx.Split('ヲ');
                    if (x.Length >= 2) {
                        result0.Replace(x[0], get_text(x[1]).Replace(line_code, line_add));
                    }
                }
                result1.Append(result0);
                // result0 is emptied so the same builder can hold the first table start.
                result0.Clear();
            } else
                result1.Append(get_fromfile(dbfn + "a"));

            for (int k = 0; k < nae.Count; k++) {                   // 넘겨받은 리스트 갯수중에..

                // Tables after the first are preceded by page_line; nothing comes before the first
                // table beyond the page head.
                if (k > 0)
                    result1.Append(page_line);

                List<string> naelist = nae[k];

                // The table's row count is the fixed rows before the data (rowaddr_st_idx), plus
                // the tail rows, plus onerow_num rows per data entry. For example, 2 leading rows,
                // 1 tail row and 10 entries of 1 row give 13, and EndRowAddr then becomes 12.
                int rowaddr_length = rowaddr_st_idx+table_tail_linenum[k]        // 표꼬리 
                                  + naelist.Count * onerow_num;        // 입력리스트 갯수만큼 표내용 줄수..

                // Starting row height. When adj_height is set and the table has data rows, it is
                // recomputed below so the content rows fill table_max_height.
                int line_height_adj = 1112;
                if (adj_height == true && naelist.Count > 0) {          // 높이 맞추기
                    // The defaults are written into the line_height and table_max_height
                    // parameters themselves, so they carry over to later tables in the same call.
                    if (line_height == 0) line_height = 1112;       // 값이 없을 때 기본값은 1112
                    int line_num_nae = naelist.Count;               // 내용행 갯수
                    // extra_lines[k] adds rows that share the available height, which lowers the
                    // height each row gets. Tables past the end of the array get none.
                    if ( (extra_lines != null ) && extra_lines.Length > k)
                        line_num_nae += extra_lines[k];        // 줄수 추가..

                    // garo and non-garo layouts get different default maxima when none is given.
                    if (table_max_height == 0) {                    // 만약 최대높이가 명기 안되어 있을 때는 기본값
                        if (garo == true) {
                            table_max_height = 30059;
                        } else {
                            table_max_height = 54059;
                        }
                    }

                    // Content height is the row count times the line height, plus the height of
                    // the bigoo note. get_boxlines gives the note's line count at width 648 in the
                    // named 7-point font, and get_line_anurri_height turns that count into a
                    // height.
                    int cah = line_num_nae * line_height;           // 내용표 높이
                    Font d_f = new Font("돋음", 7f);                // 글꼴과 폰트크기를 지정하기 위해..
                    int bigoo_boxlines = get_boxlines( bigoo , 648f, d_f);   // 지정 폭으로 보여지는 비고줄수 파악.. 
                    int anurri = get_line_anurri_height( bigoo_boxlines, 263, 772);  // 비고의 줄수에 따른 높이
                    d_f.Dispose();                                  // 폰트 사용해제
                    cah += anurri;                                  // 비고칸의 길이를 추가

                    // Spare height is spread evenly over the rows with integer division. Example:
                    // 20 rows at 1112 in a 54059 table with a note height of 1000 give cah 23240,
                    // nab 30819, nac 1540 and a row height of 2652, which the cap below lowers to
                    // 2600.
                    int nab = table_max_height - cah;
                    if (nab > 10) {               // 만약 표내용칸에 여유가 있으면 세로 '간격을 맞추기' 수행
                        int nac = (int)(nab / line_num_nae);       // 줄수에 나누어 추가량을 구함..

                        line_height_adj = line_height + nac;
                    }
                    else if (line_height != 0) {
                        // With 10 or less to spare, or a shortfall, the given line height is used
                        // unchanged.
                        line_height_adj = line_height;
                    }
                    else if (nab < -10) {
                        line_height_adj = line_height + 400;           // 부족하면 기본값에 더하기
                    }
                    // Rows are never made taller than 2600, however much space is left.
                    if (line_height_adj > 2600)
                        line_height_adj = 2600;
                }

                // hap_atom and hap_new_rows are parallel lists. An entry "row_column" marks the
                // first row of a run of equal values in that column, and the matching count is its
                // RowSpan.
                List<string> hap_atom = new List<string>();                // 합칠수가 있는 행 문자열 : 2_5
                List<int> hap_new_rows = new List<int>();                  // 합칠수가 있는 행 갯수

                // Cells covered by such a run, also keyed "row_column", are left out of the
                // output.
                List<string> hap_nogyey = new List<string>();              // 합치는 곳 중 출력안할 내용.. : 2_5

                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0) {     // 끝의 자료 리스트가 없으면 생략
                    for (int i = 0; i < hapcolum_idx_list.Count; i++) {
                        int atom_idx = -1;
                        int atom_num = onerow_num;
                        // Starting comparison value meaning no run is open yet; the run-closing
                        // checks below ignore it.
                        string atom_eq = "はzzz";
                        int k2 = hapcolum_idx_list[i];
                        for (int k1 = 0; k1 < naelist.Count; k1++) {
                            // Column k2 of each row is compared with the previous row's value. A
                            // row with fewer than k2+1 values throws IndexOutOfRangeException.
                            string now_eq = naelist[k1].Split('も')[k2];

                            // Worked example with onerow_num 1 and column values A, A, B, C, C, C.
                            // hap_atom gets "0_k2" with span 2 and "3_k2" with span 3, and rows 1,
                            // 4 and 5 go to hap_nogyey. B stays unmerged because a one-row run
                            // keeps atom_num equal to onerow_num.
                            if (atom_eq == now_eq) {
                                atom_num += onerow_num;
                                hap_nogyey.Add(k1.ToString() + "_" + k2.ToString()); 
                            }
                            else {
                                // A run is recorded only when it spans more than one row group.
                                if (atom_eq != "はzzz" && atom_num != onerow_num) {
                                    hap_atom.Add(atom_idx.ToString() + "_" + k2.ToString());
                                    hap_new_rows.Add(atom_num);
                                }
                                atom_idx = k1;
                                atom_num = onerow_num;
                                atom_eq = now_eq;
                            }
                        }
                        // The last run is closed here, because inside the loop a run is closed
                        // only when a different value follows it.
                        if (atom_eq != "はzzz" && atom_num != onerow_num) {
                            hap_atom.Add(atom_idx.ToString() + "_" + k2.ToString());
                            hap_new_rows.Add(atom_num);
                        }
                    }
                }

                // The table start is built in result0 so its placeholders can be filled before it
                // joins the document.
                result0.Append(t0);                                     // 페이지 시작문자열 복사 // result

                // replace_tablehead[k] applies to this table's start only. Both sides pass through
                // get_text, and only the substitute gets the newline conversion.
                if (replace_tablehead != null && replace_tablehead.Count > k) {
                    foreach (var str in replace_tablehead[k]) {
                        string[] xx = str.Split('ヲ');
                        if (xx.Length >= 2) {
                            result0.Replace(get_text(xx[0]), get_text(xx[1]).Replace(line_code, line_add));
                        }
                    }
                }

                // auto_search[2] chooses how RowCount is set. With '1', whatever RowCount text
                // find_xmlxx_stringbuilder returns is replaced when non-empty; otherwise the fixed
                // attribute RowCount="6" and the marker ム로카 are both replaced.
                if (auto_search[2] == '1') {
                    string temp = find_xmlxx_stringbuilder(result0, "RowCount=\"");
                    if (temp != "") {
                        result0.Replace(temp, "RowCount=\"" + rowaddr_length.ToString() + "\"");
                    }
                } else {
                    result0.Replace("RowCount=\"6\"", "RowCount=\"" + rowaddr_length.ToString() + "\"");
                    result0.Replace("ム로카", rowaddr_length.ToString());
                }
                // EndRowAddr gets the last row index, one less than the row count.
                int answer = rowaddr_length - 1;
                if (auto_search[3] == '1') {
                    string temp = find_xmlxx_stringbuilder(result0, "EndRowAddr=\"");
                    if (temp != "") {
                        result0.Replace(temp, "EndRowAddr=\"" + answer.ToString() + "\"");
                    }
                }
                else { 
                    result0.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + answer.ToString() + "\"");
                    result0.Replace("ム셀존로", answer.ToString());
                }
                // EndColAddr is set only for tables without tail rows, using endCol_Addr[k] as
                // text; the found-or-fixed choice follows auto_search[3].
                if (table_tail_linenum[k] == 0 && endCol_Addr!=null) {
                    if (auto_search[3] == '1') {
                        string temp = find_xmlxx_stringbuilder(result0, "EndColAddr=\"");
                        if (temp != "") {
                            result0.Replace(temp, "EndColAddr=\"" + endCol_Addr[k] + "\"");
                        }
                    } else {
                        result0.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[k] + "\"");
                        result0.Replace("ム셀존콜", endCol_Addr[k]);
                    }
                }
                // With nonumber[0] == '1', each 'レ' in the table start is filled, in order of
                // appearance, with the next entry of nae_tablehead[k]. There must be at least as
                // many entries as markers.
                if (nonumber[0] == '1') {                                // 번호넘버링을 자동으로 할때만
                    int x = 0;
                    for (int i = 0; i < result0.Length; i++) {
                        if (result0[i] == 'レ') {
                            result0.Replace("レ", get_text(nae_tablehead[k][x]).Replace(line_code, line_add), i, 1);
                            x++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > k) {           // 표머리 넣기
                    // Numbered markers are replaced from the highest index down, so "レ10" is
                    // handled before "レ1" could match its first characters.
                    for (int i = nae_tablehead[k].Count - 1; i >= 0; i--)
                        result0.Replace("レ" + i.ToString(), get_text(nae_tablehead[k][i]).Replace(line_code, line_add));
                }
                //삽입되지 않아도 치환..
                result0.Replace("20○○", hakyundo);
                // The ○ placeholders take hakyundo, hakyun and aban even when no header values
                // were given; hakgi is applied only when non-empty.
                result0.Replace("○학년", hakyun+"학년");
                result0.Replace("○반", aban+"반");
                if (hakgi != "") {
                    result0.Replace("○학기", hakgi + "학기");
                }

                result1.Append(result0);                               // 이어붙임 // <- t1
                result0.Clear();                                        // 결과문자열 초기화
                // addrNum is the next row address to assign. Data rows start right after the
                // rowaddr_st_idx leading rows, and the tail continues from where the data rows
                // stopped.
                int addrNum = rowaddr_st_idx;                                     // n번부터 채번

                // row_addr_a lists the fixed RowAddr values expected in t1 (onerow_num of them,
                // from rowaddr_st_idx on), and row_addr_b those expected in t2, one row group
                // further on. They are renumbered only when auto_search[6] is not '1'.
                List<int> row_addr_a = new List<int>();
                List<int> row_addr_b = new List<int>();
                for (int i=0; i < onerow_num; i++) {
                    row_addr_a.Add(i + rowaddr_st_idx);
                    row_addr_b.Add(i + rowaddr_st_idx + onerow_num);
                }

                for (int j = 0; j < naelist.Count; j++) {                    // 해당 책임 리스트 갯수만큼 반복

                    List<int> row_addr_x = row_addr_a;
                    string twhat = t1;
                    // The first data row always uses t1; later rows use t2 when t2is is set.
                    if ((t2is == true) && (j != 0)) {
                        twhat = t2;
                        row_addr_x = row_addr_b;
                    }

                    // Per-cell path: each row is wrapped in ROW tags and built cell by cell, so
                    // spans, skipped cells and per-cell attributes can differ.
                    if (cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0) ) {   // 행합치는머리행 알려줘야하는 경우 || 치환이 필요한 경우
                        result0.Append("<ROW>");                    // 자료입력줄 시작 // b <-s

                        string[] naelist_sub = naelist[j].Split('も');           // 리스트에 넘어온 자료 분해
                        string[] cell_list_file_borderfill = null;
                        // Per-row style values are used only when the list has one entry per table
                        // and at least one string per data row of table k. Each string holds one
                        // value per cell, separated by 'も'.
                        if ((cellborderfill_list != null) && (cellborderfill_list.Count == nae.Count)
                            && (cellborderfill_list[k].Count >= naelist.Count))  // 셀 보더필 치환값이 지정되어 있으면
                            cell_list_file_borderfill = cellborderfill_list[k][j].Split('も');

                        string[] cell_list_file_charshape = null;
                        if ((charshape_list != null) && (charshape_list.Count == nae.Count)
                            && (charshape_list[k].Count >= naelist.Count))  // 셀 글자모양 치환값이 지정되어 있으면
                            cell_list_file_charshape = charshape_list[k][j].Split('も');


                        string[] cell_list_file_parashape = null;
                        if ((parashape_list != null) && (parashape_list.Count == nae.Count)
                            && (parashape_list[k].Count >= naelist.Count))  // 셀 문단모양 치환값이 지정되어 있으면
                            cell_list_file_parashape = parashape_list[k][j].Split('も');

                        // Cells are taken in template order, and the k3-th cell receives the k3-th
                        // value of the row.
                        for (int k3 = 0; k3 < cellfile_list.Count; k3++) {                        // 파일 개별셀의 갯수만큼 반복

                            // conv_2num turns k3 into the suffix used by the per-cell markers コ,
                            // よ, ろ and レ.
                            string addt = conv_2num(k3);

                            int atom_num2 = onerow_num;
                            string shover = j.ToString() + "_" + k3.ToString();
                            // Cells covered by a merged run above are left out: result0c stays
                            // empty, so appending it adds nothing.
                            if (hap_nogyey.IndexOf(shover) == -1) {        // 출력하지 않는 칸이 아니면..

                                // A cell that starts a run gets the run's span; every other cell
                                // keeps onerow_num.
                                int xx = hap_atom.IndexOf(shover);        // 합치는곳 번호캐취
                                if (xx != -1) {                             // 찾았으면
                                    atom_num2 = hap_new_rows[xx];
                                }

                                result0c.Append(cellfile_list[k3]);              // 셀 문자열 복사

                                // auto_search[5] picks how RowSpan is set, in the same way as
                                // RowCount above. In the fixed form, the literal RowSpan="1" and
                                // the marker ム로스 are replaced.
                                if (auto_search[5] == '1') {
                                    string temp = find_xmlxx_stringbuilder(result0c, "RowSpan=\"");
                                    if (temp != "") {
                                        result0c.Replace(temp, "RowSpan=\"" + atom_num2.ToString() + "\"");
                                    }
                                }
                                else {
                                    result0c.Replace("RowSpan=\"1\"", "RowSpan=\"" + atom_num2.ToString() + "\"");
                                    result0c.Replace("ム로스", atom_num2.ToString());
                                }

                                // 세로 길이조절
                                if (adj_height == true) {
                                    // auto_search[4] chooses between replacing the found Height
                                    // attribute and replacing the fixed Height="1366" plus the ム높이
                                    // marker.
                                    if (auto_search[4] == '1') {
                                        string temp = find_xmlxx_stringbuilder(result0c, "Height=\"");
                                        if (temp != "") {
                                            result0c.Replace(temp, "Height=\"" + line_height_adj.ToString() + "\"");
                                        }
                                    } else {
                                        result0c.Replace("Height=\"1366\"", "Height=\"" + line_height_adj.ToString() + "\"");
                                        result0c.Replace("ム높이", line_height_adj.ToString());
                                    }
                                }

                                // A non-empty BorderFill value replaces the cell's BorderFill
                                // attribute (found, or the fixed "2") and its コ marker. An empty
                                // value sets only the marker, to 2, which matches the fixed
                                // default.
                                if (cell_list_file_borderfill != null && cell_list_file_borderfill.Length > k3) {         // 셀 보더필 치환값이 있으면
                                    string cell_list_file_borderfill2 = cell_list_file_borderfill[k3];
                                    if (cell_list_file_borderfill2 != "") {
                                        if (auto_search[0] == '1') {
                                            string temp = find_xmlxx_stringbuilder(result0c, "<CELL BorderFill=\"");
                                            if (temp != "") {
                                                result0c.Replace(temp, "<CELL BorderFill=\"" + cell_list_file_borderfill2 + "\"");
                                            }
                                        } else {
                                            result0c.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cell_list_file_borderfill2 + "\"");
                                            result0c.Replace("コ" + addt, cell_list_file_borderfill2);
                                        }
                                    } else {
                                        result0c.Replace("コ" + addt, "2");
                                    }
                                }

                                // Character shape follows the same rule, with よ markers and a
                                // default of 3.
                                if (cell_list_file_charshape != null && cell_list_file_charshape.Length > k3) {         // 셀 글자모양 치환값이 있으면
                                    string cell_list_file_charshape2 = cell_list_file_charshape[k3];
                                    if (cell_list_file_charshape2 != "") {
                                        if (auto_search[1] == '1') {
                                            string temp = find_xmlxx_stringbuilder(result0c, "<TEXT CharShape=\"");
                                            if (temp != "") {
                                                result0c.Replace(temp, "<TEXT CharShape=\"" + cell_list_file_charshape2 + "\"");
                                            }
                                        } else {
                                            result0c.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + cell_list_file_charshape2 + "\"");
                                            result0c.Replace("よ" + addt, cell_list_file_charshape2);
                                        }
                                    } else {
                                        result0c.Replace("よ" + addt, "3");
                                    }
                                }

                                // Paragraph shape follows the same rule, with ろ markers and a
                                // default of 7. It is switched by auto_search[1], shared with
                                // character shape.
                                if (cell_list_file_parashape != null && cell_list_file_parashape.Length > k3) {         // 셀 문단모양 치환값이 있으면
                                    string cell_list_file_parashape2 = cell_list_file_parashape[k3];
                                    if (cell_list_file_parashape2 != "") {
                                        if (auto_search[1] == '1') {
                                            string temp = find_xmlxx_stringbuilder(result0c, "<P ParaShape=\"");
                                            if (temp != "") {
                                                result0c.Replace(temp, "<P ParaShape=\"" + cell_list_file_parashape2 + "\"");
                                            }
                                        }
                                        else {
                                            result0c.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + cell_list_file_parashape2 + "\"");
                                            result0c.Replace("ろ" + addt, cell_list_file_parashape2);
                                        }
                                    }
                                    else {
                                        result0c.Replace("ろ" + addt, "7");
                                    }
                                }

                                // A cell whose index is past the row's last value keeps its text
                                // markers unfilled.
                                if (naelist_sub.Length > k3) {                // 리스트의 갯수가 많을 때만 (True이면 출력되지 않는 다고 가정..)
                                    // A row string of exactly "ロ" is written into no cell.
                                    if (naelist[j] != "ロ") {
                                        // With nonumber[1] == '1', every 'レ' in the cell becomes
                                        // the cell's value; otherwise the indexed marker, 'レ' plus
                                        // addt, is used.
                                        if (nonumber[1] == '1') {           //번호넘버링을 레 입력하는 것으로 하기!
                                            result0c.Replace("レ", get_text(naelist_sub[k3]).Replace(line_code, line_add));
                                        }
                                        else {
                                            result0c.Replace("レ" + addt, get_text(naelist_sub[k3]).Replace(line_code, line_add));
                                            // The plain decimal index is tried only with fewer
                                            // than ten cells, because with ten or more, replacing
                                            // "レ1" would also hit the start of "レ10".
                                            if (cellfile_list.Count < 10)                   // レの갯수가 10개가 넘어가면 X
                                                result0c.Replace("レ" + k3.ToString(), get_text(naelist_sub[k3]).Replace(line_code, line_add));
                                        }
                                    }
                                }
                            }

                            // result0c must be cleared here so the next cell starts from its own
                            // template.
                            result0.Append( result0c);                          // result0 << result0c
                            result0c.Clear();
                        } // 파일 개별셀의 갯수만큼 반복 끝.

                        result0.Append("</ROW>");                              // 자료입력줄 끝 // e
                    }


                    else {      // 내용줄이 합성셀 아닐 때
                        // Whole-row path: the row template is used as it is, with span onerow_num
                        // and the per-column values below.
                        int atom_num = onerow_num;

                        result0.Append(twhat);                                      // result0 << t1 파일자료
                        result0.Replace("ム로스", atom_num.ToString());
                        if (adj_height == true) {
                            if (auto_search[4] == '1') {
                                string temp = find_xmlxx_stringbuilder(result0, "Height=\"");
                                if (temp != "") {
                                    result0.Replace(temp, "Height=\"" + line_height_adj.ToString() + "\"");
                                }
                            } else {
                                result0.Replace("Height=\"1366\"", "Height=\"" + line_height_adj.ToString() + "\"");
                                result0.Replace("ム높이", line_height_adj.ToString());
                            }
                        }

                        string[] naelist_sub = naelist[j].Split('も');       // 리스트에 넘어온 자료 분해
                        // addt is built per value, so markers beyond the row's value count stay
                        // unfilled.
                        for (int m = 0; m < naelist_sub.Length; m++) {
                            string addt = conv_2num(m);

                            // Here the style lists hold one value per column for table k (indexed
                            // by m, not by row), so every row gets the same values. A list shorter
                            // than the row's value count is not used.
                            if (cellborderfill_list != null && cellborderfill_list[k].Count >= naelist_sub.Length) {
                                string cell_borderfill_s = cellborderfill_list[k][m];
                                if (cell_borderfill_s != "")
                                    result0.Replace("コ" + addt, cell_borderfill_s);
                                else {
                                    result0.Replace("コ" + addt, "2");
                                }
                            }

                            if (charshape_list != null && charshape_list[k].Count >= naelist_sub.Length) {
                                string charshape_s = charshape_list[k][m];
                                if (charshape_s != "")
                                    result0.Replace("よ" + addt, charshape_s);
                                else {
                                    result0.Replace("よ" + addt, "3");
                                }
                            }
                           
                            // Indexed markers are filled per column only when nonumber[1] is not
                            // '1'; otherwise the ordered fill after the loop is used.
                            if (nonumber[1] != '1') {
                                result0.Replace("レ" + addt, get_text(naelist_sub[m]).Replace(line_code, line_add));
                            }
                        }
                        // Each 'レ' in the row, in order, takes the row's next value. More markers
                        // than values throws IndexOutOfRangeException.
                        if (nonumber[1] == '1') {                                // 번호넘버링을 자동으로 할때만
                            int x = 0;
                            for (int i = 0; i < result0.Length; i++) {
                                if (result0[i] == 'レ') {
                                    result0.Replace("レ", get_text(naelist_sub[x]).Replace(line_code,line_add), i, 1);
                                    x++;
                                }
                            }
                        }

                    } // 진내용자료 : else 끝.

                    // With auto_search[6] == '1', the first RowAddr found gives the starting
                    // template address. It and the next onerow_num-1 consecutive values are then
                    // replaced with consecutive addresses from addrNum. Example: template
                    // addresses 2 and 3, onerow_num 2 and addrNum 7 give 7 and 8, leaving addrNum
                    // at 9.
                    if (auto_search[6] == '1') {
                        string temp = find_xmlxx_stringbuilder(result0, "RowAddr=\"");
                        if (temp != "") {
                            try {
                                // The number is taken from between the first pair of quotes in the
                                // returned text. If it does not parse, only that one attribute is
                                // replaced and addrNum moves on by one.
                                int n1 = int.Parse((temp.Replace('"', 'レ')).Split('レ')[1]);    // 흔적 앞뒤 모두 모여..
                                for (int i = 0; i < onerow_num; i++) {
                                    result0.Replace("RowAddr=\"" + n1.ToString() + "\"", "RowAddr=\"" + addrNum.ToString() + "\"");
                                    n1++;
                                    addrNum++;
                                }
                            }
                            catch {
                                result0.Replace(temp, "RowAddr=\"" + addrNum.ToString() + "\"");
                                addrNum++;
                            }

                        }
                    } else {
                        // Fixed form: each expected address from row_addr_x, and each ム로에 marker
                        // with its index, gets the next address.
                        for (int i = 0; i < onerow_num; i++) {
                            result0.Replace("RowAddr=\"" + row_addr_x[i] + "\"", "RowAddr=\"" + addrNum.ToString() + "\"");
                            result0.Replace("ム로에" + i.ToString(), addrNum.ToString());
                            addrNum++;
                        }
                    }



                    // rownae_replace[k][j] holds 'も'-separated 'ヲ' pairs applied to this row only;
                    // the find text is used as given.
                    if (rownae_replace != null && rownae_replace[k].Count > j) {
                        foreach (var str in rownae_replace[k][j].Split('も')) {
                            string[] xx = str.Split('ヲ');
                            if (xx.Length >= 2) {
                                result0.Replace(xx[0], get_text(xx[1]).Replace(line_code, line_add));
                            }
                        }                        
                    }

                    // Rows are gathered in result2 apart from the document, so the table-wide
                    // removals and replacements below touch only this table's rows.
                    result2.Append(result0);                        // 문자열에 합침 // result0
                    result0.Clear();                                // 결과문자열 초기화
                }

                // Numbered は markers are removed from dellhap_num down to 0, so longer numbers go
                // before their prefixes; then any bare は left over is removed.
                if (dellhap_num > 0) {
                    for (int i = dellhap_num; i >= 0; i--) {             // 합칠 셀이 없을 때 뒤에 붇는 문자 제거..
                        result2.Replace("は" + i.ToString(), "");
                    }
                    result2.Replace("は", "");

                }
 
                // nae_replace[k] applies to every row of table k, and both sides get the newline
                // conversion.
                if (nae_replace != null && nae_replace.Count > k) {
                    foreach (var str in nae_replace[k]) {               // 일부 내용을 치환할 때
                        string[] xx = str.Split('ヲ');
                        if (xx.Length >= 2) {
                            result2.Replace( get_text(xx[0]).Replace(line_code, line_add), get_text(xx[1]).Replace(line_code, line_add));
                        }
                    }
                }


                result1.Append(result2);                            // 이어붙임.. // < result

                result2.Clear();

                // A table with tail rows gets a tail template: the second table (k == 1) uses
                // tail2 when it is given, and every other table uses t3.
                if (table_tail_linenum[k] > 0) {

                    if (k == 1 && tail2!="") {
                        result0.Append(get_fromfile(dbfn + tail2));       // 합성셀 체계일 때..
                    } else { 
                        result0.Append(get_fromfile(dbfn + "t3"));       // 합성셀 체계일 때..
                    }

                    // Tail row addresses continue from addrNum. With auto_search[7] == '1', they
                    // are first swapped for temporary へ markers and only then for the new numbers,
                    // so no new address is renumbered a second time. Example: tail addresses 5 and
                    // 6 with addrNum 6 would, swapped directly, become 6 and then both 7; the
                    // markers give 6 and 7.
                    if (auto_search[7] == '1') {
                        string temp = find_xmlxx_stringbuilder(result0, "RowAddr=\"");
                        if (temp != "") {
                            try {
                                List<string> sysda = new List<string>();
                                // Same parsing as for data rows: the number between the first pair
                                // of quotes. If it fails, only the found attribute is replaced.
                                int n1 = int.Parse((temp.Replace('"', 'レ')).Split('レ')[1]);    // 흔적 앞뒤 모두 모여..
                                for (int i = 0; i < table_tail_linenum[k]; i++) {
                                    string sysda2 = "へ" + conv_2num(i);
                                    result0.Replace("RowAddr=\"" + n1.ToString() + "\"", sysda2);
                                    sysda.Add(sysda2);
                                    n1++;
                                }
                                for (int i = 0; i < table_tail_linenum[k]; i++) {
                                    result0.Replace(sysda[i], "RowAddr=\"" + addrNum.ToString() + "\"");
                                    addrNum++;
                                }
                            }
                            catch {
                                result0.Replace(temp, "RowAddr=\"" + addrNum.ToString() + "\"");
                                addrNum++;
                            }

                        }
                    } else {
                        // Fixed form: each ム로에 marker with index i takes the i-th tail address,
                        // and the literal RowAddr="5" is replaced by whichever pass first finds
                        // it.
                        for (int i = 0; i < table_tail_linenum[k]; i++) {
                            result0.Replace("RowAddr=\"5\"", "RowAddr=\"" + addrNum.ToString() + "\"");
                            result0.Replace("ム로에" + i.ToString(), addrNum.ToString());
                            addrNum++;
                        }
                    }

                    // The の marker is replaced with the contents of the file named by t3s in the
                    // template folder.
                    result0.Replace("の", get_fromfile(dbfn + t3s));       // 합성셀 체계일 때..

                    if (replace_tabletail!=null && replace_tabletail.Count > k) {
                        foreach (var str in replace_tabletail[k]) {
                            string[] xx = str.Split('ヲ');
                            if (xx.Length >= 2) {
                                result0.Replace(get_text(xx[0]), get_text(xx[1]).Replace(line_code, line_add));
                            }
                        }
                    }

                    // Tail text uses the same two numbering modes as the table start, driven by
                    // nonumber[2] and nae_tabletail[k].
                    if (nonumber[2] == '1') {                                // 번호넘버링을 자동으로 할때만
                        int x = 0;
                        for (int i = 0; i < result0.Length; i++) {
                            if (result0[i] == 'レ') {
                                result0.Replace("レ", get_text(nae_tabletail[k][x]).Replace(line_code, line_add), i, 1);
                                x++;
                            }
                        }
                    }
                    else if (nae_tabletail != null && nae_tabletail.Count > k) {
                        for (int i = nae_tabletail[k].Count - 1; i >= 0; i--)
                            result0.Replace("レ" + i.ToString(), get_text(nae_tabletail[k][i]).Replace(line_code, line_add));
                    }
                    if (hakgi != "") {
                        result0.Replace("○학기", hakgi + "학기");
                    }
                    // The ○시간 placeholder takes the number of data rows in this table.
                    result0.Replace("○시간", naelist.Count.ToString()+"시간");

                }
                else {
                    // Without tail rows, the table is closed directly.
                    result0.Append("</TABLE>");
                }
                result1.Append(result0);
                result0.Clear();
            }
            // The closing fragment b follows the last table.
            result1.Append(get_fromfile(dbfn + "b"));

            // An empty name gets a default. A name longer than five characters that ends in ".hwp"
            // is kept, and any other name gets ".hwp" appended.
            savefilename = fix_hwpfilename(savefilename);

            if (savefilename == "")
                savefilename = "한글변환파일.hwp";
            else if (savefilename.Length > 5 && savefilename.Substring(savefilename.Length - 4) == ".hwp") {
            } else {
                savefilename += ".hwp";
            }

            // The file goes under the hwp folder relative to the working directory, written with
            // StreamWriter's default UTF-8 encoding.
            string saveto = "hwp\\" + savefilename;
            StreamWriter sw2 = new StreamWriter(saveto);
            sw2.Write( result1);
            sw2.Close();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;   //커서를 기본상태로..

            // ee_hwpopen decides whether the saved path is handed to Process.Start after writing.
            if (ee_hwpopen == true) {
                Process.Start( saveto );                                          // 결과물을 hwp로 실행시키기
            }
        }

        /// <summary>
        /// Returns an empty string for "0" and any other value unchanged.
        /// </summary>
        private string fix_0_mu(string n) {
            if (n == "0")
                return "";
            return n;
        }

    }
}
