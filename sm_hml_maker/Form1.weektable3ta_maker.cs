/*
 * Builds one HWPML document from template fragment files and writes it under the hwp folder with a
 * .hwp name, optionally opening it afterwards. Table data comes as one list of row strings per
 * table, with the cell texts of a row joined by 'も'; find/replace pairs are joined by 'ヲ'. The
 * head template "a" is emitted once. Then for every table the header t0 is filled, body rows are
 * built from the t1/t2 row templates or from per-cell fragments with row spans, heights and row
 * addresses rewritten, and optional tail rows are added. Finally the "bm" template gets its
 * embedded images. The shared StringBuilders are reused across tables and are cleared after every
 * append.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Several string parameters act as flag strings read by character position, where '1'
        /// turns a feature on: auto_search is read at indexes 0 to 6, nonumber at 0 and 1, and hjj
        /// at 1 to 5. They must be long enough for those indexes. Lists named per table are indexed
        /// by the table index ii alongside nae.
        /// </summary>
        private void hml_maker_weektable3ta(string pjj, List<List<string>> nae,
            List<List<string>> nae_tablehead,
            List<List<string>> nae_tabletail,
            List<List<string>> nae_replace,
            List<List<string>> replace_tablehead,
            List<List<string>> replace_tabletail,
            string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber,
            int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2,
            List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust,
            List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num,
            string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb,
            List<List<string>> rownae_replace, List<string> endCol_Addr, string hjj,
            List<int> subj_numlist, bool viewmark, string sff, float naefont, string bgidx, string font_nn)
        {
            // The wait cursor is set back to the default only after the file has been written.
            Cursor.Current = Cursors.WaitCursor;
            if (hakyun == "a")
            {
                if (dataload_path == "") {
                    hakyun = IniControl.getIni(".\\usd.ini", "login", "ayear");
                }
                else {
                    hakyun = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
                }
            }
            // Same "a" rule for the year value, which comes from inis.ini instead of usd.ini.
            if (hakyundo == "a")
            {
                if (dataload_path == "") {
                    hakyundo = IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                }
                else {
                    hakyundo = IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
                }
            }
            // Same "a" rule for the class value, read from usd.ini.
            if (aban == "a")
            {
                if (dataload_path == "") {
                    aban = IniControl.getIni(".\\usd.ini", "login", "aban");
                }
                else {
                    aban = IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
                }
            }

            // Template folder for this layout. garo switches to its "g" subfolder, and garo also
            // picks the smaller default table height further down.
            string tpath = dbpath_hml + pjj + "\\";
            if (garo) {
                tpath = dbpath_hml + pjj + "\\g\\";
            }
            // Inserted only between tables (ii > 0). It closes the open paragraph, then either
            // starts a paragraph with PageBreak set or adds an empty paragraph before the next
            // one.
            string page_space = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage) {
                page_space = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // oldnl is the line break searched for in incoming text. Every match becomes newnl1, a
            // paragraph close/open pair, because a raw line break would not start a new paragraph
            // in the markup. newnl2 is used only for column 4 of rows that get the small-height
            // layout.
            string oldnl = "\r\n";
            string newnl1 = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"24\"><CHAR>";
            string newnl2 = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";
            // linechangeb has the form "ParaShape_CharShape[_linebreak]". "9_30" makes new lines
            // use ParaShape 9 and CharShape 30. A third part replaces the searched sequence. A
            // value with one part changes nothing.
            if (linechangeb != "") {
                string[] wninv = linechangeb.Split('_');
                if (wninv.Length >= 2) {
                    newnl1 = "</CHAR></TEXT></P><P ParaShape=\"" + wninv[0] + "\" Style=\"0\"><TEXT CharShape=\"" + wninv[1] + "\"><CHAR>";
                }
                if (wninv.Length >= 3) {
                    oldnl = wninv[2];
                }
            }
            // Builder roles: sbh holds the whole document, sb the current header, row or tail, sb2
            // a single cell, sb3 all body rows of the current table, and sb4 a single tail row.
            StringBuilder sbh = new StringBuilder(1000000);
            StringBuilder sb = new StringBuilder(100000);
            StringBuilder sb2 = new StringBuilder(10000);
            StringBuilder sb3 = new StringBuilder(50000);
            StringBuilder sb4 = new StringBuilder(10000);

            // t0 is the table header template and t1 the row template. t2 replaces t1 for rows
            // after the first only when t2is is set.
            string t1 = get_fromfile(tpath + "t0");
            string t2 = get_fromfile(tpath + "t1");
            string t3 = "";
            if (t2is) {
                t3 = get_fromfile(tpath + "t2");
            }
            List<string> cellfile_list_tbody = new List<string>();
            // Cell mode builds rows cell by cell. It is needed when merged columns must get row
            // spans. Paths in cellfile_list are loaded into cellfile_list_tbody. Without paths,
            // cellfile_list is replaced by get_celllist output taken from the row template in use,
            // and those entries are used as the cell text directly.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0) {
                    for (int ii = 0; ii < cellfile_list.Count; ii++) {
                        cellfile_list_tbody.Add(get_fromfile(cellfile_list[ii]));
                    }
                }
                else if (t2is) {
                    cellfile_list = get_celllist(t3);
                }
                else {
                    cellfile_list = get_celllist(t2);
                }
            }



            // The page head template gets 'ヲ'-separated find/replace pairs. Entries with no
            // separator are skipped, and new lines in the values become paragraph breaks.
            if (nae_pagehead != null && nae_pagehead.Count > 0)//2020.03.11
            {
                sb.Append(get_fromfile(tpath + "a"));
                foreach (string del in nae_pagehead)
                {
                    string[] ss = del.Split('ヲ');
                    if (ss.Length >= 2)
                    {
                        sb.Replace(ss[0], get_text(ss[1]).Replace(oldnl, newnl1));
                    }
                }
                sbh.Append(sb); sb.Clear();
            }
            else {
                sbh.Append(get_fromfile(tpath + "a")); 
            }

            // One iteration per table. nae[ii] holds the table's row strings, and the per-table
            // lists are indexed with the same ii.
            for (int ii = 0; ii < nae.Count; ii++)
            {
                if (ii > 0) {
                    sbh.Append(page_space);
                }
                bool smallheight = false;
                
                List<string> twont1 = nae[ii];
                // ff is the table's total row count: start row offset plus tail lines plus data
                // rows times rows per entry. Example: rowaddr_st_idx 2, table_tail_linenum[ii] 3,
                // 7 rows, onerow_num 1 gives 2 + 3 + 7 = 12.
                int ff = rowaddr_st_idx + table_tail_linenum[ii] + twont1.Count * onerow_num;

                int row_height = 1366; //존 만나는 가장 윗줄 높이 1.366 mm
                // Height fitting. line_height and table_max_height are parameters changed in
                // place, so a default filled in here stays in effect for the later tables too.
                if (adj_height && twont1.Count > 0)
                {
                    if (line_height == 0) {
                        line_height = row_height;
                    }

                    // The extra_lines entry for this table, when present, adds virtual lines to
                    // the divisor and to the base height.
                    int twont1count = twont1.Count;
                    if (extra_lines != null && extra_lines.Length > ii) {
                        twont1count += extra_lines[ii];
                    }

                    if (table_max_height == 0) {
                        if (garo) {
                            table_max_height = 38000;
                        }
                        else {
                            table_max_height = 62000;
                        }
                    }

                    // Base height is the line count times the per-line height. The measured extra
                    // for wrapped text is added after the loop.
                    int maxheight = twont1count * line_height;

                    //2022.02.12 부치치랑 한줄로(내용이 넘칠시)에 대하여
                    int anurri_plus = 0;

                    //폰트 n포트 줄 바뀜 시 앞뒤로 미세 간격 평가
                    
                    Font f = new Font(font_nn, naefont);

                    // For every real row, cell 1 is measured at width 215 and cell 2 at width 369
                    // in the given font. The larger line count is turned into extra height by
                    // get_line_anurri_height. Rows marked "ロ" add nothing.
                    foreach (string tntn in twont1)
                    {
                        if (tntn == "ロ") { continue; }
                        // Each data row other than the "ロ" placeholder is a 'も'-separated list of
                        // cell texts. Indexes 1 and 2 must exist, or Split leaves too few parts and
                        // the index throws.
                        string[] ntse = tntn.Split('も');
                        int k215 = get_boxlines(ntse[1], 215, f);
                        int k369 = get_boxlines(ntse[2], 369, f);
                        if (k369 > k215) { k215 = k369; }
                        int ntline = get_line_anurri_height(k215, (int)naefont, (int)naefont);
                        anurri_plus += ntline;
                    }

                    maxheight += anurri_plus;
                    f.Dispose();

                    int leftheight = table_max_height - maxheight;

                    // When the space left is 10 or less, including overflow, rows keep the plain
                    // line height and smallheight stays false.
                    if (leftheight > 10) {
                        // Integer division drops the remainder, so the rows can total slightly
                        // less than table_max_height.
                        int erh_plus = leftheight / twont1count;
                        row_height = line_height + erh_plus;
                        if (erh_plus >= 800) {
                            smallheight = true;
                        }
                    }
                    else if (line_height != 0) {
                        row_height = line_height;
                    }

                    if (row_height > 2600) {
                        row_height = 2600;
                    }
                }

                // Finds vertical merges. For each merge column, runs of consecutive rows with
                // equal text form one cell. The run's first cell goes into cellspan_replace as
                // "row_col" with span run-length × onerow_num, and later cells go into ee_replace
                // so they are left out. Example: column 0 texts A, A, B with onerow_num 1 give
                // "0_0" span 2 and skip "1_0"; the single B adds nothing.
                List<string> cellspan_replace = new List<string>();
                List<int> replace_with = new List<int>();
                List<string> ee_replace = new List<string>();//안에 고정 숫자가 있는 셀(방과후 창체 고정활동 등)
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0) {
                    for (int dd = 0; dd < hapcolum_idx_list.Count; dd++) {
                        int sss = -1;
                        int span_onerow = onerow_num;
                        // "はzzz" is the start sentinel. It makes the first row open a run without
                        // closing a previous one.
                        string hap = "はzzz";
                        int hap_y = hapcolum_idx_list[dd];
                        for (int x = 0; x < twont1.Count; x++) {
                            string de = twont1[x].Split('も')[hap_y];
                            
                            if (hap == de) {
                                span_onerow += onerow_num;
                                ee_replace.Add(x + "_" + hap_y);
                            }
                            else {
                                if (hap != "はzzz" && span_onerow != onerow_num)
                                {
                                    cellspan_replace.Add(sss + "_" + hap_y);
                                    replace_with.Add(span_onerow);
                                }
                                sss = x;
                                span_onerow = onerow_num;
                                hap = de;
                            }
                        }
                        // Closes a run that reaches the last row, which the loop's else branch
                        // never sees.
                        if (hap != "はzzz" && span_onerow != onerow_num)
                        {
                            cellspan_replace.Add(sss + "_" + hap_y);
                            replace_with.Add(span_onerow);
                        }
                    }
                }

                // The header template starts the current table in sb.
                sb.Append(t1);

                //배경그림 돗보기 여부에 따라서 돗보기 색상이 나오게 하기
                if (bgidx == "0")
                {
                    // The same bgidx also picks the background image near the end. "0" gives 2
                    // here and any other value gives 28.
                    sb.Replace("レbgレ","2");
                }
                else
                {
                    sb.Replace("レbgレ", "28");
                }

                // In these pairs, the find side has literal CRLF mapped to newl1, while the
                // replacement side uses oldnl. Both text parts go through get_text first.
                if (replace_tablehead != null && replace_tablehead.Count > ii)
                {
                    foreach (string del in replace_tablehead[ii])
                    {
                        string[] ss = del.Split('ヲ');
                        sb.Replace(get_text(ss[0]).Replace("\r\n",newnl1), get_text(ss[1]).Replace(oldnl, newnl1));
                    }
                }
                
                // With flag '1', whatever RowCount attribute the header holds is located and
                // rewritten. Otherwise the template must contain the literal RowCount="6" or the
                // count token.
                if (auto_search[2] == '1') {
                    string bf = find_xmlxx_stringbuilder(sb, "RowCount=\"");
                    if (bf != "") {
                        sb.Replace(bf, "RowCount=\"" + ff + "\"");
                    }
                }
                else {
                    sb.Replace("RowCount=\"6\"", "RowCount=\"" + ff + "\"");
                    sb.Replace("ム로카", ff.ToString());
                }

                // ee is the last zero-based row index, for example 11 for 12 rows.
                int ee = ff - 1;
                
                if (auto_search[3] == '1') {
                    string bf = find_xmlxx_stringbuilder(sb, "EndRowAddr=\"");
                    if (bf != "") {
                        sb.Replace(bf, "EndRowAddr=\"" + ee + "\"");
                    }
                }
                else {
                    sb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + ee + "\"");
                    // This token gets a row number only with at most one subject group. With more
                    // groups it is replaced by CELLZONE elements below, so this step must not run
                    // first in that case.
                    if (subj_numlist.Count <= 1) sb.Replace("ム셀존로", ee.ToString());
                }
                //2020.03.12 사진을 넣기의 첫번째는 하고
                if (table_tail_linenum[ii] == 0 && endCol_Addr != null)
                {

                    // EndColAddr is set only for tables without tail lines, and only when
                    // endCol_Addr is given.
                    if (auto_search[3] == '1') {
                        string bf = find_xmlxx_stringbuilder(sb, "EndColAddr=\"");
                        if (bf != "") {
                            sb.Replace(bf, "EndColAddr=\"" + endCol_Addr[ii] + "\"");
                        }
                    }
                    else {
                        sb.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[ii] + "\"");
                        sb.Replace("ム셀존콜", endCol_Addr[ii]);
                    }
                }
                //2019.09.11 셀존 바탕목적
                if (subj_numlist.Count > 1)
                {
                    // Builds one CELLZONE per subject group, covering consecutive row ranges. The
                    // last group uses BorderFill 27 and the others 16. Example: rowaddr_st_idx 2
                    // and groups [3, 2] give rows 2–4 and then rows 5–6. The zone count token
                    // becomes 3 + 2 = 5.
                    string tstrx = "";
                    int xc = rowaddr_st_idx - 1;
                    int yc = rowaddr_st_idx - 1;
                    for (int x = 0; x < subj_numlist.Count; x++)
                    {
                        yc += subj_numlist[x];
                        xc++;
                        if (x == subj_numlist.Count - 1)
                        {
                            tstrx += "<CELLZONE BorderFill=\"27\" EndColAddr=\"9\" EndRowAddr=\"" + yc + "\" StartColAddr=\"0\" StartRowAddr=\"" + xc + "\" />";
                        }
                        else
                        {
                            tstrx += "<CELLZONE BorderFill=\"16\" EndColAddr=\"9\" EndRowAddr=\"" + yc + "\" StartColAddr=\"0\" StartRowAddr=\"" + xc + "\" />";
                        }
                        xc = yc;
                    }
                    sb.Replace("ム셀존로", tstrx);
                    int tstry = 3 + subj_numlist.Count;
                    sb.Replace("ム셀존리카", tstry.ToString());
                }
                else
                {
                    sb.Replace("ム셀존로", "");
                    sb.Replace("ム셀존리카", "3");
                }
                
                // With flag '1', bare 'レ' marks are filled in document order from
                // nae_tablehead[ii]. Otherwise numbered tokens are replaced from the highest index
                // down, so that "レ1" does not consume the start of "レ10".
                if (nonumber[0] == '1')
                {
                    int gs = 0;
                    for (int x = 0; x < sb.Length; x++)
                    {
                        if (sb[x] == 'レ')
                        {
                            sb.Replace("レ", get_text(nae_tablehead[ii][gs]).Replace(oldnl, newnl1), x, 1);
                            gs++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > ii)
                {
                    for (int x = nae_tablehead[ii].Count - 1; x >= 0; x--)
                    {
                        sb.Replace("レ" + x, get_text(nae_tablehead[ii][x]).Replace(oldnl, newnl1));
                    }
                }
                // These fixed tokens take the year, grade and class values. The semester token is
                // replaced only when hakgi is non-empty; otherwise it remains for the tail step or
                // stays as written.
                sb.Replace("20○○", hakyundo);//앵간하면 replace_tablehead에서 처리하는데...
                sb.Replace("○학년", hakyun + "학년");//앵간하면 replace_tablehead에서 처리하는데...
                sb.Replace("○반", aban + "반");//앵간하면 replace_tablehead에서 처리하는데...
                if (hakgi != "") {
                    sb.Replace("○학기", hakgi + "학기");
                }
                // The filled header goes to the document and sb is emptied for the row loop.
                sbh.Append(sb); sb.Clear();

                // colMerge is the running row address. It starts at rowaddr_st_idx, advances by
                // onerow_num per data row, and carries on into the tail rows. toprowaddr and
                // botrowaddr list the row addresses written in t1 and t2; with start 2 and
                // onerow_num 2 they are [2, 3] and [4, 5].
                int colMerge = rowaddr_st_idx;
                List<int> toprowaddr = new List<int>();
                List<int> botrowaddr = new List<int>();
                for (int x = 0; x < onerow_num; x++)
                {
                    toprowaddr.Add(x + rowaddr_st_idx);
                    botrowaddr.Add(x + rowaddr_st_idx + onerow_num);
                }

                for (int x = 0; x < twont1.Count; x++)
                {
                    // The first row uses t1 with the top addresses. Later rows switch to t2 and
                    // the bottom addresses only when t2is is set.
                    List<int> rowaddr_list = toprowaddr;
                    string t3tt = t2;
                    if (t2is && x != 0) {
                        t3tt = t3;
                        rowaddr_list = botrowaddr;
                    }

                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        sb.Append("<ROW>");
                        string[] zss = twont1[x].Split('も');
                        string[] zss_cb = null;
                        string[] zss_cs = null;
                        // Per-row border and character shape values are used only when the outer
                        // list count equals the table count. Row x of table ii is then split by
                        // 'も' into per-column values.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count) {
                            zss_cb = cellborderfill_list[ii][x].Split('も');
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count) {
                            zss_cs = charshape_list[ii][x].Split('も');
                        }

                        // One cell per entry of cellfile_list. The conv_2num form of y is the
                        // suffix of the 'コ', 'よ' and 'レ' tokens.
                        for (int y = 0; y < cellfile_list.Count; y++)
                        {
                            string y_num = conv_2num(y);
                            int rowSpanNum = onerow_num;
                            string xy = x + "_" + y;
                            // Cells covered by a merge above are skipped. sb2 stays empty, so the
                            // append below adds nothing.
                            if (ee_replace.IndexOf(xy) == -1)
                            {
                                int rs = cellspan_replace.IndexOf(xy);
                                if (rs != -1)
                                {
                                    rowSpanNum = replace_with[rs];
                                }
                                // Loaded fragment text is used when cell files were read;
                                // otherwise the get_celllist entry itself is used.
                                sb2.Append(cellfile_list_tbody.Count > 0 ? cellfile_list_tbody[y] : cellfile_list[y]);

                                if (auto_search[5] == '1') {
                                    string bf = find_xmlxx_stringbuilder(sb2, "RowSpan=\"");
                                    if (bf != "") {
                                        sb2.Replace(bf, "RowSpan=\"" + rowSpanNum + "\"");
                                    }
                                }
                                else {
                                    // Without the auto flag, only a literal RowSpan="1" or the
                                    // span token is rewritten.
                                    sb2.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowSpanNum + "\"");//rowspan = 1 단일 값이면 손쓰기 힘듬
                                    sb2.Replace("ム로스", rowSpanNum.ToString());
                                }
                                if (adj_height) {
                                    if (auto_search[4] == '1') {
                                        string bf = find_xmlxx_stringbuilder(sb2, "Height=\"");
                                        if (bf != "") {
                                            sb2.Replace(bf, "Height=\"" + row_height + "\"");
                                        }
                                    }
                                    else {
                                        // Without the auto flag, only a literal Height="1366" or
                                        // the height token is rewritten.
                                        sb2.Replace("Height=\"1366\"", "Height=\"" + row_height + "\"");//Height = 1366 단일 값이면 손쓰기 힘듬
                                        sb2.Replace("ム높이", row_height.ToString());
                                    }
                                }
                                // A non-empty border value replaces the attribute or token. An
                                // empty value resets only the token, to 2.
                                if (zss_cb != null && zss_cb.Length > y)
                                {
                                    string cb_y = zss_cb[y];
                                    if (cb_y != "") {
                                        if (auto_search[0] == '1') {
                                            string bf = find_xmlxx_stringbuilder(sb2, "<CELL BorderFill=\"");
                                            if (bf != "") {
                                                sb2.Replace(bf, "<CELL BorderFill=\"" + cb_y + "\"");
                                            }
                                        }
                                        else {
                                            sb2.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cb_y + "\"");
                                            sb2.Replace("コ" + y_num, cb_y);
                                        }
                                    }
                                    else {
                                        sb2.Replace("コ" + y_num, "2");
                                    }
                                }
                                // Same pattern for character shape. An empty value resets only the
                                // token, to 3.
                                if (zss_cs != null && zss_cs.Length > y)
                                {
                                    string cs_y = zss_cs[y];
                                    if (cs_y != "")
                                    {
                                        if (auto_search[1] == '1') {
                                            string bf = find_xmlxx_stringbuilder(sb2, "<TEXT CharShape=\"");
                                            if (bf != "") {
                                                sb2.Replace(bf, "<TEXT CharShape=\"" + cs_y + "\"");
                                            }
                                        }
                                        else {
                                            sb2.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + cs_y + "\"");
                                            sb2.Replace("よ" + y_num, cs_y);
                                        }
                                    }
                                    else
                                    {
                                        sb2.Replace("よ" + y_num, "3");
                                    }
                                }

                                // No text goes into placeholder rows or into columns beyond the
                                // row's parts. With nonumber[1] set, every bare 'レ' in the cell
                                // gets this column's text.
                                if (zss.Length > y && twont1[x]!="ロ") {
                                    if (nonumber[1] == '1')
                                    {
                                        // With small height, column 4 is broken into paragraphs at
                                        // spaces and before "(". Example: "A B(C)" becomes
                                        // "AヲBヲ(C)" and then three paragraphs A, B and (C). Any
                                        // 'ヲ' already in the text also breaks.
                                        if (y == 4 & smallheight) {
                                            sb2.Replace("レ", get_text(zss[y]).Replace("(", "ヲ(").Replace(" ", "ヲ").Replace("ヲ", newnl2).Replace(oldnl, newnl2));
                                        }
                                        else {
                                            sb2.Replace("レ", get_text(zss[y]).Replace(oldnl, newnl1));
                                        }
                                    }
                                    else {
                                        // With fewer than 10 cells, the plain index token "レ"+y is
                                        // filled as well as the conv_2num form.
                                        sb2.Replace("レ" + y_num, get_text(zss[y]).Replace(oldnl, newnl1));
                                        if (cellfile_list.Count < 10) {
                                            sb2.Replace("レ" + y, get_text(zss[y]).Replace(oldnl, newnl1));
                                        }
                                    }
                                }
                            }

                            sb.Append(sb2);
                            sb2.Clear();
                        }
                        sb.Append("</ROW>");
                    }
                    else
                    {
                        // Template mode: the whole row template is filled in place, with the span
                        // set to onerow_num.
                        int m_onerow_num = onerow_num;
                        sb.Append(t3tt);
                        sb.Replace("ム로스", m_onerow_num.ToString());
                        if (adj_height) {
                            if (auto_search[4] == '1') {
                                string bf = find_xmlxx_stringbuilder(sb, "Height=\"");
                                if (bf != "") {
                                    sb.Replace(bf, "Height=\"" + row_height + "\"");
                                }
                            }
                            else {
                                sb.Replace("Height=\"1366\"", "Height=\"" + row_height + "\"");//Height = 1366 단일 값이면 손쓰기 힘듬
                                sb.Replace("ム높이", row_height.ToString());
                            }
                        }
                        string[] zss = twont1[x].Split('も');
                        for (int y = 0; y < zss.Length; y++)
                        {
                            string y_num = conv_2num(y);
                            // Colours here come from table ii's list by column y. They apply only
                            // when that list has at least as many entries as the row has parts.
                            if (cellborderfill_list != null && cellborderfill_list[ii].Count >= zss.Length)
                            {
                                string cb_y = cellborderfill_list[ii][y];
                                if (cb_y != "")
                                {
                                    sb.Replace("コ" + y_num, cb_y);
                                }
                                else
                                {
                                    sb.Replace("コ" + y_num, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[ii].Count >= zss.Length)
                            {
                                string cs_y = charshape_list[ii][y];
                                if (cs_y != "")
                                {
                                    sb.Replace("よ" + y_num, cs_y);
                                }
                                else
                                {
                                    sb.Replace("よ" + y_num, "3");
                                }
                            }

                            if (nonumber[1] != '1') {
                                sb.Replace("レ" + y_num, get_text(zss[y]).Replace(oldnl, newnl1));
                            }
                        }
                        // Bare 'レ' marks in the row are filled in order with successive cell
                        // texts.
                        if (nonumber[1] == '1')
                        {
                            int gs = 0;
                            for (int xs = 0; xs < sb.Length; xs++)
                            {
                                if (sb[xs] == 'レ')
                                {
                                    sb.Replace("レ", get_text(zss[gs]).Replace(oldnl, newnl1), xs, 1);
                                    gs++;
                                }
                            }
                        }
                    }
                    // With flag '1', the first RowAddr attribute found is parsed. Swapping quotes
                    // for 'レ' turns RowAddr="2" into parts where index 1 is "2". That address and
                    // the next onerow_num−1 are remapped to colMerge. If parsing fails, only the
                    // found attribute is remapped, once.
                    if (auto_search[6] == '1') {
                        string bf = find_xmlxx_stringbuilder(sb, "RowAddr=\"");
                        if (bf != "")
                        {
                            try {
                                int gs = int.Parse(bf.Replace('\"', 'レ').Split('レ')[1]);
                                for (int xx = 0; xx < onerow_num; xx++) {
                                    sb.Replace("RowAddr=\"" + gs + "\"", "RowAddr=\"" + colMerge + "\"");
                                    gs++;
                                    colMerge++;
                                }
                            }
                            catch {
                                sb.Replace(bf, "RowAddr=\"" + colMerge + "\"");
                                colMerge++;
                            }
                        }
                    }
                    else
                    {
                        // Without the flag, the template's known addresses and the "ム로에"+xx tokens
                        // are remapped to consecutive colMerge values.
                        for (int xx = 0; xx < onerow_num; xx++)
                        {
                            sb.Replace("RowAddr=\"" + rowaddr_list[xx] + "\"", "RowAddr=\"" + colMerge + "\"");
                            sb.Replace("ム로에" + xx, colMerge.ToString());
                            colMerge++;
                        }
                    }

                    // Per-row replacements: 'も'-separated pairs, each split by 'ヲ' into find and
                    // replacement text.
                    if (rownae_replace != null && rownae_replace[ii].Count > x) {
                        foreach (string del in rownae_replace[ii][x].Split('も')) {
                            string[] ss = del.Split('ヲ');
                            sb.Replace(ss[0], get_text(ss[1]).Replace(oldnl, newnl1));
                        }
                    }
                    
                    sb3.Append(sb);
                    sb.Clear();
                }
                // Removes numbered "は" marks from dellhap_num down to 0, then any bare "は".
                // Descending order keeps "は1" from stripping the prefix of "は12".
                if (dellhap_num > 0)
                {
                    for (int ddd = dellhap_num; ddd >= 0; ddd--)//2016.07.05사진 넣기 때문에 추가됨 ㅇㅅㅇ
                    {
                        sb3.Replace("は" + ddd, "");
                    }
                    sb3.Replace("は", "");
                }
                
                // Table-wide replacements run on the collected body rows, after all per-row
                // filling.
                if (nae_replace != null && nae_replace.Count > ii)
                {
                    foreach (string del in nae_replace[ii])
                    {
                        string[] ss = del.Split('ヲ');
                        sb3.Replace(get_text(ss[0]).Replace(oldnl, newnl1), get_text(ss[1]).Replace(oldnl, newnl1));
                    }
                }

                sbh.Append(sb3); sb3.Clear();

                sb4.Clear();
                // Tail rows come from up to five fragment files chosen by hjj indexes 1–5, in a
                // fixed order. Each fragment's fixed address (12 to 16) is moved to the next
                // colMerge, so the row addresses continue after the body.
                if (table_tail_linenum[ii] > 0)
                {
                    if (hjj[1] == '1')
                    {
                        sb4.Append(get_fromfile(tpath + "t3h"));
                        sb4.Replace("RowAddr=\"12\"", "RowAddr=\"" + colMerge + "\"");
                        colMerge++;
                        sb.Append(sb4); sb4.Clear();
                    }
                    if (hjj[2] == '1')
                    {
                        sb4.Append(get_fromfile(tpath + "t3b"));
                        sb4.Replace("RowAddr=\"13\"", "RowAddr=\"" + colMerge + "\"");
                        colMerge++;
                        sb.Append(sb4); sb4.Clear();
                    }
                    if (hjj[3] == '1')
                    {
                        sb4.Append(get_fromfile(tpath + "t3g"));
                        sb4.Replace("RowAddr=\"14\"", "RowAddr=\"" + colMerge + "\"");
                        colMerge++;
                        sb.Append(sb4); sb4.Clear();
                    }
                    if (hjj[4] == '1')
                    {
                        sb4.Append(get_fromfile(tpath + "t3p"));
                        sb4.Replace("RowAddr=\"15\"", "RowAddr=\"" + colMerge + "\"");
                        colMerge++;
                        sb.Append(sb4); sb4.Clear();
                    }
                    if (hjj[5] == '1')
                    {
                        sb4.Append(get_fromfile(tpath + "t3s"));
                        sb4.Replace("RowAddr=\"16\"", "RowAddr=\"" + colMerge + "\"");
                        colMerge++;

                        // "の" in the last tail fragment is replaced by the content of the file
                        // named by sff, taken from the template folder.
                        sb4.Replace("の", get_fromfile(tpath + sff));
                        sb.Append(sb4); sb4.Clear();
                    }
                
                    sb.Append("</TABLE>");
                    string newnl22 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";
                    string newnl3 = "</CHAR></TEXT></P><P ParaShape=\"9\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";
                    string newnl4 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"31\"><CHAR>";
                    string newnl5 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"30\"><CHAR>";
                    // The paragraph style for new lines depends on the key: "レg", "レp" and "レh"
                    // each get their own break, and all other keys use newnl3.
                    if (replace_tabletail != null && replace_tabletail.Count > ii)
                    {
                        foreach (string del in replace_tabletail[ii])
                        {
                            string[] ss = del.Split('ヲ');
                            string newnlzap = newnl3;
                            if (ss[0] == "レg") {
                                newnlzap = newnl4;
                            }
                            else if (ss[0] == "レp") {
                                newnlzap = newnl5;
                            }
                            else if (ss[0] == "レh") {
                                newnlzap = newnl22;
                            }
                            sb.Replace(get_text(ss[0]).Replace(oldnl, newnl1), get_text(ss[1]).Replace(oldnl, newnlzap));
                        }
                    }
                    //2016.06.23 방과후와 이후에 학기 단위를 빼기 위함
                    if (hakgi != "")
                    {
                        sb.Replace("○학기", hakgi + "학기");
                    }
                    // The hour token takes the table's row count, and that count includes "ロ"
                    // placeholder rows.
                    sb.Replace("○시간", nae[ii].Count + "시간");//잊지마삼
                }
                else
                {
                    // Without tail lines, the table is closed directly after the body rows.
                    sb.Append("</TABLE>");
                }
                sbh.Append(sb); sb.Clear();
            }
            // The closing template is added after all tables. The image tokens in it are filled
            // next.
            sb.Append(get_fromfile(tpath + "bm"));//2020.03.16 타 폰트 다른 파일에 너허주기에 앞부분에 그리기류 최소화

            try
            {
                // Images are turned into text by another form's get_base64_from_image, which also
                // returns a size string through imgoptval. Any exception in this block is
                // swallowed, leaving the remaining tokens as they are.
                var f1 = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
                string imgoptval = "";
                string url = "";
                if (viewmark)
                {
                    url = IniControl.getIni(".\\usd.ini", "login", "user");
                    url = url + "\\wbg";
                }
                else {
                    url = "imgw\\jugan1";
                }
                sb.Replace("レ그림소스로고0", f1.get_base64_from_image(url, ref imgoptval));
                sb.Replace("レ그림로고크기0", imgoptval);
                if (bgidx == "0")
                {
                    url = "imag2\\pgbg.gif";
                }
                else {
                    // A numbered background image is used only when that file exists; otherwise
                    // wbg0 is used.
                    url = "imd\\wbg" + bgidx;
                    if (!File.Exists(url)) {
                        url = "imd\\wbg0";
                    }
                }
                sb.Replace("レ그림소스로고1", f1.get_base64_from_image(url, ref imgoptval));
                sb.Replace("レ그림로고크기1", imgoptval);
            }
            catch { }

            sbh.Append(sb);

            // An empty name gets the default. Names of 5 characters or fewer, or names not ending
            // in ".hwp", get the extension appended; for example "week" becomes "week.hwp".
            if (savefilename == "") {
                savefilename = "한글변환파일.hwp";
            }
            else if (savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp") {
                savefilename = savefilename + ".hwp";
            }

            // The path is relative to the working directory, so the hwp folder must already exist.
            // StreamWriter(string) writes UTF-8 text and replaces any existing file.
            string savefilename_full = "hwp\\" + savefilename;
            StreamWriter writer = new StreamWriter(savefilename_full);
            writer.Write(sbh);
            writer.Close();
            Cursor.Current = Cursors.Default;
            // The ee_hwpopen field decides whether the saved file is opened through its shell file
            // association.
            if (ee_hwpopen) {
                System.Diagnostics.Process.Start(savefilename_full);
            }
        }
    }
}
