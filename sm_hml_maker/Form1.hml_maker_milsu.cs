/*
 * Builds one HML document from template fragments and data rows, then writes it out as a .hwp file
 * under the "hwp" folder. hml_maker_milsu appends the page head fragment "a". For each table it
 * then appends a filled table head ("t0"), one filled body fragment per data row, and a tail
 * fragment or a bare closing tag, and it ends with fragment "b". Three StringBuilders share the
 * work: sb holds the fragment being edited, sb_hang collects one table's rows, and sb_w
 * accumulates the whole document. The two public builders gather rows whose columns are separated
 * by 'も' and pass them to hml_maker together with a template folder name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data.OleDb;
using System.IO;
using dravalio.schoolmaster.inicls;
using dravalio.web_hamsu;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each nae[i] is one table and each string in it is one row, split on 'も' into columns;
        /// replacement entries are "findヲvalue" pairs. auto_search needs at least 8 flags: a '1'
        /// makes the code find the first attribute with find_xmlxx_stringbuilder instead of
        /// replacing a fixed template literal. Index 0 is BorderFill, 1 is CharShape and ParaShape,
        /// 2 is RowCount, 3 is EndRowAddr and EndColAddr, 4 is Height, 5 is RowSpan, 6 is body
        /// RowAddr and 7 is tail RowAddr. nonumber needs three flags, one each for head, body and
        /// tail. table_tail_linenum needs one entry per table.
        /// </summary>
        void hml_maker_milsu(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> replace_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, List<List<string>> parashape_list, string syear)
        {
            // The wait cursor is put back to the default only after the file has been written.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            if (hakyun == "a")
            {
                if (dataload_path == "") hakyun = IniControl.getIni(@".\usd.ini", "login", "ayear");
                else hakyun = IniControl.getIni(@".\" + dataload_path + "\\usd.ini", "login", "ayear");
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "") hakyundo = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
                else hakyundo = IniControl.getIni(@".\" + dataload_path + "\\inis.ini", "ayear", "ayear");
            }
            if (aban == "a")
            {
                if (dataload_path == "") aban = IniControl.getIni(@".\usd.ini", "login", "aban");
                else aban = IniControl.getIni(@".\" + dataload_path + "\\usd.ini", "login", "aban");
            }
            // Every fragment file below ("a", "b", "c", "t0" to "t3", tail2) is read relative to
            // this folder, so path must keep its trailing backslash.
            string path = dbpath_hml + pjj + "\\";
            if (garo) path = dbpath_hml + pjj + "\\g\\";
            
            // Appended between consecutive tables. With breakpage the next paragraph starts with
            // PageBreak="true"; otherwise the current paragraph is closed and an empty paragraph
            // is inserted before the next table starts.
            string tablechangeend = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage) tablechangeend = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";

            // Every inserted data text goes through Replace(enterb, enterend), which turns each
            // line-break marker into a paragraph close followed by a new paragraph open, so
            // multi-line text becomes separate paragraphs inside a cell.
            string enterb = "\r\n";
            string enterend = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            // linechangeb is split on '_'. One part is a new break marker; "5_4" keeps "\r\n" but
            // opens paragraphs with ParaShape 5 and CharShape 4; "5_4_|" also uses "|" as the
            // break marker.
            if (linechangeb != "")
            {
                string[] pp = linechangeb.Split('_');
                if (pp.Length == 1) enterb = linechangeb;
                if (pp.Length >= 2) enterend = "</CHAR></TEXT></P><P ParaShape=\"" + pp[0] + "\" Style=\"0\"><TEXT CharShape=\"" + pp[1] + "\"><CHAR>";
                if (pp.Length >= 3) enterb = pp[2];
            }

            // The numbers are only initial capacities; the builders grow as needed.
            StringBuilder sb_w = new StringBuilder(1000000);
            StringBuilder sb = new StringBuilder(100000);
            StringBuilder sb_cell = new StringBuilder(10000);
            StringBuilder sb_hang = new StringBuilder(50000);
            // wfile is the table head template, hfile the row template, and hfile2 the row
            // template that is used for every row after the first when t2is is set.
            string wfile = get_fromfile(path + "t0");
            string hfile = get_fromfile(path + "t1");
            string hfile2 = "";
            if (t2is) hfile2 = get_fromfile(path + "t2");

            List<string> cell_sub_list = new List<string>();
            // Cell mode is used when cellmust is set or merge columns are given. Given
            // cellfile_list entries are read as file paths into cell_sub_list. Without them,
            // cellfile_list is rebuilt from the row template and its entries are used directly as
            // fragment text. Its count sets how many cells each row gets.
            if (cellmust || ((hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int ii = 0; ii < cellfile_list.Count; ii++)
                    {
                        cell_sub_list.Add(get_fromfile(cellfile_list[ii]));
                    }
                }
                else
                {
                    if (t2is) cellfile_list = get_celllist(hfile2);
                    else cellfile_list = get_celllist(hfile);
                }
            }

            // The find text pp[0] is used as written, while the value goes through get_text and
            // line-break conversion; entries without 'ヲ' are ignored.
            if (replace_pagehead != null && replace_pagehead.Count > 0)
            {
                sb.Append(get_fromfile(path + "a"));
                foreach (string rrr in replace_pagehead)
                {
                    string[] pp = rrr.Split('ヲ');
                    if (pp.Length >= 2)
                    {
                        // The replacements are applied to the page head loaded from the "a" file.
                        sb.Replace(pp[0], get_text(pp[1]).Replace(enterb, enterend));
                    }
                }
                sb_w.Append(sb);
                sb.Length = 0;
            }
            else
                sb_w.Append(get_fromfile(path + "a"));



            // Each iteration emits a complete table: head, rows, then tail or closing tag.
            for (int i = 0; i < nae.Count; i++)
            {
                if (i > 0) sb_w.Append(tablechangeend);

                List<string> nae_hang = nae[i];
                // The total row count is the header rows plus the tail rows plus the data rows
                // times onerow_num. For example, 4 + 1 + 10×1 gives 15, so EndRowAddr becomes 14.
                int table_line = rowaddr_st_idx + table_tail_linenum[i] + (nae_hang.Count * onerow_num);

                // 1366 is also the literal Height value that the fixed-literal path replaces, so
                // an unadjusted table keeps its template height.
                int line_height2 = 1366;
                // The assignments to line_height and table_max_height overwrite the parameters, so
                // later tables in the loop reuse the first table's values. extra_lines[i] adds
                // rows that count toward the height budget but are not emitted.
                if (adj_height && nae_hang.Count > 0)
                {
                    if (line_height == 0) line_height = line_height2;


                    int str_line_cnt = nae_hang.Count;
                    if (extra_lines != null && extra_lines.Length > i) str_line_cnt += extra_lines[i];

                    if (table_max_height == 0)
                    {
                        if (garo) table_max_height = 38000;
                        else table_max_height = 62000;
                    }

                    // The space left after the base heights is shared out across the rows. With
                    // 1366, 40 rows and 62000: 54640 used, 7360 left, so 184 more per row gives
                    // 1550. With 20 rows the result is 3100, which the cap at 2600 reduces.
                    int t_margin = str_line_cnt * line_height;
                    int t3 = table_max_height - t_margin;

                    // If no more than 10 units are left, the row height stays at the base
                    // line_height.
                    if (t3 > 10)
                    {
                        int t2 = t3 / (str_line_cnt);
                        line_height2 = line_height + t2;
                    }
                    else if (line_height != 0)
                        line_height2 = line_height;
                    else if (t3 < -10)
                        line_height2 = line_height + 400;

                    if (line_height2 > 2600)
                        line_height2 = 2600;
                }

                List<string> hapga_text = new List<string>();
                List<int> rowspan_num = new List<int>();
                List<string> retexted_list = new List<string>();

                // For each merge column, equal consecutive texts form a run. The first row of a
                // run is recorded as "row_col" in hapga_text with its span in rowspan_num, and
                // each later row of the run goes into retexted_list so its cell is skipped. For
                // example, with column texts A, A, B and onerow_num 1, "1_0" is skipped and "0_0"
                // gets span 2. Every row must have more columns than hapcolum_idx.
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    // 특정 행을 지정해 합치기
                    for (int yy = 0; yy < hapcolum_idx_list.Count; yy++)
                    {
                        int rrrrow_base = -1;
                        int rowspan = onerow_num;
                        // The sentinel keeps the first row from being treated as a repeat, and
                        // prevents a run from being recorded before any row has been seen.
                        string befhap = "はzzz";
                        int hapcolum_idx = hapcolum_idx_list[yy];
                        for (int rrow = 0; rrow < nae_hang.Count; rrow++)
                        {
                            string[] yc = nae_hang[rrow].Split('も');
                            string yy_text = yc[hapcolum_idx];

                            if (befhap == yy_text)
                            {
                                // 이전 칸과 같은 내용이면..
                                rowspan += onerow_num;
                                retexted_list.Add(rrow.ToString() + "_" + hapcolum_idx.ToString());
                            }
                            else
                            {
                                // A run is recorded only when it covers more than one row, since a
                                // single row already has span onerow_num.
                                if (befhap != "はzzz" && rowspan != onerow_num) // 셀 병합 처리가 필요하다면..
                                {
                                    hapga_text.Add(rrrrow_base.ToString() + "_" + hapcolum_idx.ToString());
                                    rowspan_num.Add(rowspan);
                                }
                                rrrrow_base = rrow;
                                rowspan = onerow_num;
                                befhap = yy_text;
                            }

                            // The run that is still open at the last row has no following row to
                            // close it, so it is recorded here.
                            if (rrow == nae_hang.Count - 1)
                            {
                                // 마지막 줄이다..
                                if (befhap != "はzzz" && rowspan != onerow_num) // 셀 병합 처리가 필요하다면..
                                {
                                    hapga_text.Add(rrrrow_base.ToString() + "_" + hapcolum_idx.ToString());
                                    rowspan_num.Add(rowspan);
                                }
                            }
                        }
                    }
                }

                // The table head is built in sb and then moved to sb_w.
                sb.Append(wfile);

                // Unlike the page-head replacements, both the find text and the value pass through
                // get_text here.
                if (replace_tablehead != null && replace_tablehead.Count > i)
                {
                    foreach (string ym in replace_tablehead[i])
                    {
                        string[] pp = ym.Split('ヲ');
                        if (pp.Length >= 2)
                        {
                            sb.Replace(get_text(pp[0]), get_text(pp[1]).Replace(enterb, enterend));
                        }
                    }
                }

                // RowCount
                if (auto_search[2] == '1')
                {
                    // StringBuilder.Replace changes every occurrence of the found text. An empty
                    // result leaves the head unchanged, and the fixed path rewrites both the
                    // literal RowCount="6" and the placeholder "ム로카".
                    string rc = find_xmlxx_stringbuilder(sb, "RowCount=\"");
                    if (rc != "")
                        sb.Replace(rc, "RowCount=\"" + table_line.ToString() + "\"");
                }
                else
                {
                    sb.Replace("RowCount=\"6\"", "RowCount=\"" + table_line.ToString() + "\"");
                    sb.Replace("ム로카", table_line.ToString());
                }
                // EndRowAddr
                int table_line2 = table_line - 1;
                // EndRowAddr is the zero-based last row, which is one less than the row count.
                if (auto_search[3] == '1')
                {
                    string rr = find_xmlxx_stringbuilder(sb, "EndRowAddr=\"");
                    if (rr != "")
                        sb.Replace(rr, "EndRowAddr=\"" + table_line2.ToString() + "\"");
                }
                else
                {
                    sb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + table_line2.ToString() + "\"");
                    sb.Replace("ム셀존로", table_line2.ToString());
                }

                // EndColAddr
                if (table_tail_linenum[i] == 0 && endCol_Addr != null)
                {
                    // EndColAddr is patched only for tables without tail rows, and then
                    // endCol_Addr needs an entry for each such table. It shares flag 3 with
                    // EndRowAddr.
                    if (auto_search[3] == '1')
                    {
                        string ec = find_xmlxx_stringbuilder(sb, "EndColAddr=\"");
                        if (ec != "")
                            sb.Replace(ec, "EndColAddr=\"" + endCol_Addr[i] + "\"");
                    }
                    else
                    {
                        sb.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[i] + "\"");
                        sb.Replace("ム셀존콜", endCol_Addr[i]);
                    }
                }

                // When syear is "0", the placeholder is filled from fragment "c" and the cell-zone
                // list count changes from 2 to 7. For any other value the placeholder is removed.
                if (syear == "0")
                {
                    string lastyear = get_fromfile(path + "c");
                    sb.Replace("ム셀존학년", lastyear);
                    sb.Replace("CELLZONELIST Count=\"2\"", "CELLZONELIST Count=\"7\"");
                }
                else
                    sb.Replace("ム셀존학년", "");

                // In sequential mode each 'レ' in the head takes the next entry of nae_tablehead[i]
                // in order of appearance, so the list needs at least as many entries as there are
                // markers.
                if (nonumber[0] == '1')
                {
                    int ccc = 0;
                    for (int j = 0; j < sb.Length; j++)
                    {
                        if (sb[j] == 'レ')
                        {
                            sb.Replace("レ", get_text(nae_tablehead[i][ccc]).Replace(enterb, enterend), j, 1);
                            ccc++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > i)
                {
                    // Numbered markers are replaced from the highest index down. With twelve
                    // entries, "レ11" and "レ10" are consumed before "レ1", which would otherwise
                    // match their first two characters.
                    for (int j = nae_tablehead[i].Count - 1; j >= 0; j--)
                    {
                        sb.Replace("レ" + j.ToString(), get_text(nae_tablehead[i][j]).Replace(enterb, enterend));
                    }
                }

                // The semester placeholder is filled only when hakgi is non-empty; otherwise "○학기"
                // stays in the output.
                sb.Replace("20○○", hakyundo);
                sb.Replace("○학년", hakyun + "학년");
                sb.Replace("○반", aban + "반");
                if (hakgi != "") sb.Replace("○학기", hakgi + "학기");


                // The finished head goes into the document and sb is cleared so it can build the
                // rows.
                sb_w.Append(sb);
                sb.Length = 0;

                // arrnum is the running RowAddr. It starts at the first data row and keeps
                // counting through the body and then the tail.
                int arrnum = rowaddr_st_idx;

                // These lists hold the template's own row addresses: addrlist for the first row
                // template and addrlist2 for the second. With start 4 and onerow_num 2 they are
                // {4,5} and {6,7}.
                List<int> addrlist = new List<int>();
                List<int> addrlist2 = new List<int>();
                for (int aer = 0; aer < onerow_num; aer++)
                {
                    addrlist.Add(aer + rowaddr_st_idx);
                    addrlist2.Add(aer + rowaddr_st_idx + onerow_num);
                }


                for (int j = 0; j < nae_hang.Count; j++)
                {
                    // With t2is, the first data row uses t1 and its addresses, and every later row
                    // uses t2 and addrlist2.
                    List<int> addrlist_base = addrlist;
                    string hfile_use = hfile;
                    if (t2is)
                    {
                        if (j != 0)
                        {
                            hfile_use = hfile2;
                            addrlist_base = addrlist2;
                        }
                    }



                    // Cell mode assembles each row from separate cell fragments so that cells can
                    // be given a span or skipped.
                    if (cellmust || ((hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)))
                    {
                        // 특정 행을 지정해 합치기 위해 셀단위로 처리

                        sb.Append("<ROW>");
                        string[] naej = nae_hang[j].Split('も');

                        string[] naejaa = null;
                        // Per-row style lists are used only when there is one list per table and
                        // the table's list covers every row; each entry is then split on 'も' into
                        // per-cell values.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count && cellborderfill_list[i].Count >= nae_hang.Count)
                            naejaa = cellborderfill_list[i][j].Split('も');

                        string[] naejbb = null;
                        if (charshape_list != null && charshape_list.Count == nae.Count && charshape_list[i].Count >= nae_hang.Count)
                            naejbb = charshape_list[i][j].Split('も');

                        string[] naejcc = null;
                        if (parashape_list != null && parashape_list.Count == nae.Count && parashape_list[i].Count >= nae_hang.Count)
                            naejcc = parashape_list[i][j].Split('も');

                        // cc2 is the suffix for the "コ", "よ", "ろ" and "レ" placeholders that belong
                        // to cell cc.
                        for (int cc = 0; cc < cellfile_list.Count; cc++)
                        {
                            string cc2 = conv_2num(cc);

                            int rowspan2 = onerow_num;
                            string rowrow = j.ToString() + "_" + cc.ToString();

                            // A cell covered by a merge above gets nothing, because sb_cell stays
                            // empty, so that row emits fewer CELL elements.
                            if (retexted_list.IndexOf(rowrow) == -1)
                            {
                                // 합쳐진 셀이 아닌 경우만 처리
                                int find_hap = hapga_text.IndexOf(rowrow);
                                // The first cell of a run spans the whole run. For example, a
                                // three-row run with onerow_num 2 gives RowSpan 6, while other
                                // cells keep onerow_num.
                                if (find_hap != -1)
                                    rowspan2 = rowspan_num[find_hap];


                                sb_cell.Append(cell_sub_list.Count > 0 ? cell_sub_list[cc] : cellfile_list[cc]);

                                if (auto_search[5] == '1')
                                {
                                    string rsw = find_xmlxx_stringbuilder(sb_cell, "RowSpan=\"");
                                    if (rsw != "") sb_cell.Replace(rsw, "RowSpan=\"" + rowspan2.ToString() + "\"");
                                }
                                else
                                {
                                    sb_cell.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowspan2.ToString() + "\"");
                                    sb_cell.Replace("ム로스", rowspan2.ToString());
                                }

                                // Height - 높이
                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string height = find_xmlxx_stringbuilder(sb_cell, "Height=\"");
                                        if (height != "")
                                            sb_cell.Replace(height, "Height=\"" + line_height2.ToString() + "\"");
                                    }
                                    else
                                    {
                                        sb_cell.Replace("Height=\"1366\"", "Height=\"" + line_height2.ToString() + "\"");
                                        sb_cell.Replace("ム높이", line_height2.ToString());
                                    }
                                }

                                // An empty per-cell value, or a value found while the flag is set,
                                // falls back to or replaces BorderFill; the placeholder default is
                                // "2", which matches the template literal. When no style array
                                // exists, the "コ" placeholders are not touched.
                                if (naejaa != null && naejaa.Length > cc)
                                {
                                    string borderfill = naejaa[cc];
                                    if (borderfill != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string rh = find_xmlxx_stringbuilder(sb_cell, "<CELL BorderFill=\"");
                                            if (rh != "")
                                                sb_cell.Replace(rh, "<CELL BorderFill=\"" + borderfill + "\"");
                                        }
                                        else
                                        {
                                            sb_cell.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + borderfill + "\"");
                                            sb_cell.Replace("コ" + cc2, borderfill);
                                        }
                                    }
                                    else
                                        sb_cell.Replace("コ" + cc2, "2");
                                }

                                // CharShape follows the same scheme with the default "3".
                                if (naejbb != null && naejbb.Length > cc)
                                {
                                    string charshape = naejbb[cc];
                                    if (charshape != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string rh = find_xmlxx_stringbuilder(sb_cell, "<TEXT CharShape=\"");
                                            if (rh != "")
                                                sb_cell.Replace(rh, "<TEXT CharShape=\"" + charshape + "\"");
                                        }
                                        else
                                        {
                                            sb_cell.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + charshape + "\"");
                                            sb_cell.Replace("よ" + cc2, charshape);
                                        }
                                    }
                                    else
                                        sb_cell.Replace("よ" + cc2, "3");
                                }

                                // ParaShape reuses auto_search[1], so it is switched together with
                                // CharShape; its default is "7".
                                if (naejcc != null && naejcc.Length > cc)
                                {
                                    string parashape = naejcc[cc];
                                    if (parashape != "")
                                    {
                                        if (auto_search[1] == '1') // 본문과 공용
                                        {
                                            string rh = find_xmlxx_stringbuilder(sb_cell, "<P ParaShape=\"");
                                            if (rh != "")
                                                sb_cell.Replace(rh, "<P ParaShape=\"" + parashape + "\"");
                                        }
                                        else
                                        {
                                            sb_cell.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + parashape + "\"");
                                            sb_cell.Replace("ろ" + cc2, parashape);
                                        }
                                    }
                                    else
                                        sb_cell.Replace("ろ" + cc2, "7");
                                }

                                // A row whose whole text is "ロ" gets no cell text, so its text
                                // placeholders stay as they are. In sequential mode, every 'レ' in
                                // one cell fragment receives that same cell's text.
                                if (naej.Length > cc && nae_hang[j] != "ロ")
                                {
                                    if (nonumber[1] == '1')
                                    {
                                        sb_cell.Replace("レ", get_text(naej[cc]).Replace(enterb, enterend));
                                    }
                                    else
                                    {
                                        sb_cell.Replace("レ" + cc2, get_text(naej[cc]).Replace(enterb, enterend));
                                        // The plain index form "レ"+cc is replaced as well only
                                        // when there are fewer than ten cells.
                                        if (cellfile_list.Count < 10)
                                            sb_cell.Replace("レ" + cc.ToString(), get_text(naej[cc]).Replace(enterb, enterend));
                                    }
                                }
                            }

                            // The cell fragment, which is empty for a skipped cell, is moved into
                            // the row and the buffer is reset for the next cell.
                            sb.Append(sb_cell);
                            sb_cell.Length = 0;
                        }
                        sb.Append("</ROW>");
                    }
                    else
                    {
                        // In whole-row mode one template covers the entire row, no merging is
                        // possible, and RowSpan is always onerow_num.
                        int rowspan2 = onerow_num;
                        sb.Append(hfile_use);
                        sb.Replace("ム로스", rowspan2.ToString());


                        // Height - 높이
                        if (adj_height)
                        {
                            if (auto_search[4] == '1')
                            {
                                string height = find_xmlxx_stringbuilder(sb, "Height=\"");
                                if (height != "")
                                    sb.Replace(height, "Height=\"" + line_height2.ToString() + "\"");
                            }
                            else
                            {
                                sb.Replace("Height=\"1366\"", "Height=\"" + line_height2.ToString() + "\"");
                                sb.Replace("ム높이", line_height2.ToString());
                            }
                        }

                        string[] naej = nae_hang[j].Split('も');
                        for (int naejj = 0; naejj < naej.Length; naejj++)
                        {
                            string njj = conv_2num(naejj);

                            // Here the style lists are indexed by column rather than by row, so
                            // every row of table i gets the same per-column values; empty values
                            // become "2" and "3".
                            if (cellborderfill_list != null && cellborderfill_list[i].Count >= naej.Length)
                            {
                                string rh = cellborderfill_list[i][naejj];
                                if (rh != "") sb.Replace("コ" + njj, rh);
                                else sb.Replace("コ" + njj, "2");
                            }

                            if (charshape_list != null && charshape_list.Count > i && charshape_list[i].Count >= naej.Length)
                            {
                                string rh = charshape_list[i][naejj];
                                if (rh != "") sb.Replace("よ" + njj, rh);
                                else sb.Replace("よ" + njj, "3");
                            }


                            if (nonumber[1] != '1')
                                sb.Replace("レ" + njj, get_text(naej[naejj]).Replace(enterb, enterend));
                        }
                        // Sequential body filling assigns column texts to the 'レ' markers in
                        // order, so the row needs at least as many columns as the template has
                        // markers.
                        if (nonumber[1] == '1')
                        {
                            int ccc = 0;
                            for (int aaa = 0; aaa < sb.Length; aaa++)
                            {
                                if (sb[aaa] == 'レ')
                                {
                                    sb.Replace("レ", get_text(naej[ccc]).Replace(enterb, enterend), aaa, 1);
                                    ccc++;
                                }
                            }
                        }
                    }
                    // 행번호 매우기 시작
                    if (auto_search[6] == '1')
                    {
                        // The address number is read by turning quotes into 'レ' and splitting, so
                        // `RowAddr="4"` gives "4". The next onerow_num addresses are then renamed
                        // to consecutive arrnum values. If the number does not parse, only the
                        // found text is set and arrnum advances by one.
                        string rar = find_xmlxx_stringbuilder(sb, "RowAddr=\"");
                        if (rar != "")
                        {
                            try
                            {
                                int rar_num = int.Parse(rar.Replace('"', 'レ').Split('レ')[1]);
                                for (int rrc = 0; rrc < onerow_num; rrc++)
                                {
                                    sb.Replace("RowAddr=\"" + rar_num.ToString() + "\"", "RowAddr=\"" + arrnum.ToString() + "\"");
                                    rar_num++;
                                    arrnum++;
                                }
                            }
                            catch
                            {
                                sb.Replace(rar, "RowAddr=\"" + arrnum.ToString() + "\"");
                                arrnum++;
                            }
                        }
                    }
                    else
                    {
                        // The fixed path renames the template addresses from addrlist_base and the
                        // "ム로에"+index placeholders, and arrnum advances once per physical row.
                        for (int rrc = 0; rrc < onerow_num; rrc++)
                        {
                            sb.Replace("RowAddr=\"" + addrlist_base[rrc] + "\"", "RowAddr=\"" + arrnum.ToString() + "\"");
                            sb.Replace("ム로에" + rrc.ToString(), arrnum.ToString());

                            arrnum++;
                        }
                    }
                    // 행번호 매우기 끝

                    // 줄치환 시작
                    if (rownae_replace != null && rownae_replace[i].Count > j)
                    {
                        // Per-row replacements are 'も'-separated "findヲvalue" pairs; the find text
                        // is used as written.
                        string[] ppp = rownae_replace[i][j].Split('も');
                        foreach (string qqq in ppp)
                        {
                            string[] yy = qqq.Split('ヲ');
                            if (yy.Length >= 2)
                                sb.Replace(yy[0], get_text(yy[1]).Replace(enterb, enterend));
                        }
                    }
                    // 줄치환 끝

                    sb_hang.Append(sb);
                    // The finished row is moved into sb_hang and sb is reused for the next row.
                    sb.Length = 0;
                }


                // "は"+number markers are deleted from dellhap_num down to 0 so that, for example,
                // "は12" goes as a whole before "は1" could match part of it; bare "は" markers are
                // removed last.
                if (dellhap_num > 0)
                {
                    for (int j = dellhap_num; j >= 0; j--)
                        sb_hang.Replace("は" + j.ToString(), "");
                    sb_hang.Replace("は", "");
                }

                // These replacements run over the whole table body at once, and both sides go
                // through get_text and line-break conversion.
                if (nae_replace != null && nae_replace.Count > i)
                {
                    foreach (string qqq in nae_replace[i])
                    {
                        string[] yy = qqq.Split('ヲ');
                        if (yy.Length >= 2)
                            sb_hang.Replace(get_text(yy[0]).Replace(enterb, enterend), get_text(yy[1]).Replace(enterb, enterend));
                    }
                }
                // The body follows the head in sb_w and the row buffer is cleared for the next
                // table.
                sb_w.Append(sb_hang);
                sb_hang.Length = 0;

                // matgi 처리 시작
                if (table_tail_linenum[i] > 0)
                {
                    // Only the second table (i == 1) can use the alternative tail file;
                    // hml_yuil_sisu_12hak passes "t31" for it. All other tables use "t3".
                    if (i == 1 && tail2 != "")
                        sb.Append(get_fromfile(path + tail2));
                    else
                        sb.Append(get_fromfile(path + "t3"));

                    // 행번호 매우기 시작
                    if (auto_search[7] == '1')
                    {
                        // Renaming goes through temporary "へ" markers so that a new address equal
                        // to a template address that is still waiting cannot be renamed twice. For
                        // example, direct renaming of 5 then 6 with arrnum 6 would turn both into
                        // 7.
                        string rar = find_xmlxx_stringbuilder(sb, "RowAddr=\"");
                        if (rar != "")
                        {
                            try
                            {
                                List<string> tttt = new List<string>();
                                int rar_num = int.Parse(rar.Replace('"', 'レ').Split('レ')[1]);
                                for (int rrc = 0; rrc < table_tail_linenum[i]; rrc++)
                                {
                                    string tttt2 = "へ" + conv_2num(rrc);
                                    sb.Replace("RowAddr=\"" + rar_num.ToString() + "\"", tttt2);
                                    tttt.Add(tttt2);
                                    rar_num++;
                                }
                                for (int juni = 0; juni < table_tail_linenum[i]; juni++)
                                {
                                    sb.Replace(tttt[juni], "RowAddr=\"" + arrnum.ToString() + "\"");
                                    arrnum++;
                                }
                            }
                            catch
                            {
                                sb.Replace(rar, "RowAddr=\"" + arrnum.ToString() + "\"");
                                arrnum++;
                            }
                        }
                    }
                    else
                    {
                        // Every RowAddr="5" is set on the first pass. Later passes number further
                        // tail rows only through the "ム로에"+index placeholders.
                        for (int rrc = 0; rrc < table_tail_linenum[i]; rrc++)
                        {
                            sb.Replace("RowAddr=\"5\"", "RowAddr=\"" + arrnum.ToString() + "\"");
                            sb.Replace("ム로에" + rrc.ToString(), arrnum.ToString());
                            
                            arrnum++;
                        }
                    }
                    // 행번호 매우기 끝

                    if (replace_tabletail != null && replace_tabletail.Count > i)
                    {
                        foreach (string q0q in replace_tabletail[i])
                        {
                            string[] yzz = q0q.Split('ヲ');
                            if (yzz.Length >= 2)
                            {
                                sb.Replace(get_text(yzz[0]), get_text(yzz[1]).Replace(enterb, enterend));
                            }
                        }
                    }

                    // The tail markers use the same sequential or descending-numbered scheme as
                    // the head, taking their values from nae_tabletail[i].
                    if (nonumber[2] == '1')
                    {
                        int ccc = 0;
                        for (int j = 0; j < sb.Length; j++)
                        {
                            if (sb[j] == 'レ')
                            {
                                sb.Replace("レ", get_text(nae_tabletail[i][ccc]).Replace(enterb, enterend), j, 1);
                                ccc++;
                            }
                        }
                    }
                    else if (nae_tabletail != null && nae_tabletail.Count > i)
                    {
                        for (int j = nae_tabletail[i].Count - 1; j >= 0; j--)
                        {
                            sb.Replace("レ" + j.ToString(), get_text(nae_tabletail[i][j]).Replace(enterb, enterend));
                        }
                    }

                    // "○시간" becomes the table's data row count; for example, 34 rows give "34시간".
                    if (hakgi != "") sb.Replace("○학기", hakgi + "학기");
                    sb.Replace("○시간", nae_hang.Count.ToString() + "시간");
                }
                else
                    sb.Append("</TABLE>"); // 수행기록부 '별지'의 경우 
                // matgi 처리 끝

                sb_w.Append(sb);
                // sb holds either the filled tail fragment or only a closing TABLE tag, and it is
                // cleared before the next table.
                sb.Length = 0;


            }
            // The closing fragment "b" finishes the document after the last table.
            sb_w.Append(get_fromfile(path + "b"));

            // An empty name becomes a default, and ".hwp" is appended when the name has five or
            // fewer characters or does not end in ".hwp"; for example, "report" becomes
            // "report.hwp".
            savefilename = fix_hwpfilename(savefilename);
            if (savefilename == "") savefilename = "한글변환파일.hwp";
            else if (savefilename.Length <= 5 || (savefilename.Substring(savefilename.Length - 4) != ".hwp"))
                savefilename = savefilename + ".hwp";
            // The relative "hwp" folder must already exist under the working directory, otherwise
            // the StreamWriter constructor throws.
            string savefile = "hwp\\" + savefilename;
            StreamWriter sw = new StreamWriter(savefile);
            sw.Write(sb_w);
            sw.Close();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            // When ee_hwpopen is set, the written file is opened with the program associated with
            // its extension.
            if (ee_hwpopen) Process.Start(savefile);
        }

        /// <summary>
        /// Opens sm_md.mdb in the working directory through the Jet provider, runs the report on it
        /// and closes the connection.
        /// </summary>
        public void hml_ygsisu()
        {
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();
            hml_ygsisu(Conn_smmd);
            Conn_smmd.Close();
        }

        /// <summary>
        /// get_yuilgsisu returns one list per weekday with values stored in pairs for each grade,
        /// plus two reference arrays in day_sisu_gijun. Each pair becomes one row of the form "N학년も
        /// a / b も … も x / y". Every weekday list must be as long as ygsisu[0], and the reference
        /// arrays need one entry per row.
        /// </summary>
        public void hml_ygsisu(OleDbConnection Conn_smmd)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            List<List<string>> nae = new List<List<string>>(); // 본문 원자료
            List<List<string>> nae_tablehead = new List<List<string>>();
            List<List<string>> nae_tabletail = new List<List<string>>(); // 각 표 꼬리 넣는 곳
            List<List<string>> nae_replace = new List<List<string>>();
            List<List<string>> replace_tablehead = new List<List<string>>();
            List<List<string>> replace_tabletail = new List<List<string>>();

            List<string> ygsisu_hang2 = new List<string>();
            List<string> ygsisu_hang3 = new List<string>();
            List<string> ygsisu_hang4 = new List<string>();
            List<string> ygsisu_hang5 = new List<string>();

            List<int> hapcolum_idx_list = new List<int>();
            List<int> table_tail_line = new List<int>();

            dravalio.schoolmaster.g_siilsu_get.Form1 siilsu_edit = new dravalio.schoolmaster.g_siilsu_get.Form1(1);

            List<string> ygsisu_hang = new List<string>();

            int[][] day_sisu_gijun;
            List<int>[] ygsisu = siilsu_edit.get_yuilgsisu(out day_sisu_gijun, Conn_smmd);

            int cnn = 0;
            // The loop steps by two because each grade uses two consecutive entries; for example,
            // 12 entries give the rows "1학년" to "6학년".
            for (int hang = 0; hang < ygsisu[0].Count; hang += 2)
            {
                cnn++;
                string hang_line = cnn.ToString() + "학년" + "も";
                for (int yoil = 0; yoil < ygsisu.Length; yoil++)
                    hang_line += ygsisu[yoil][hang].ToString() + " / " + ygsisu[yoil][hang + 1].ToString() + "も";
                hang_line += day_sisu_gijun[0][cnn - 1].ToString() + " / " + day_sisu_gijun[1][cnn - 1].ToString();
                ygsisu_hang.Add(hang_line);
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
            string savename = "요일별 기준 수업시수";
            string pjj = "ygsisu";
            // The head, tail and replacement lists stay empty, so only the body rows carry data
            // into the single table.
            nae.Add(ygsisu_hang); // 본문
            nae_tablehead.Add(ygsisu_hang2);
            nae_tabletail.Add(ygsisu_hang3);
            replace_tablehead.Add(ygsisu_hang4);
            replace_tabletail.Add(ygsisu_hang5);

            // The single table has no tail rows. Column 0 is given as the merge column, but its
            // labels all differ because each includes the grade counter.
            table_tail_line.Add(0);
            hapcolum_idx_list.Add(0);

            int table_max_height = 0;
            hml_maker(pjj, nae, null, null, nae_replace, nae_tablehead, nae_tabletail, savename, hapcolum_idx_list, false, false, true, "010",
                 0, "11111111", 3, table_tail_line, "", replace_tablehead, replace_tabletail, null, true, null, 0, table_max_height, null, false, 1, "", "", "", "", "", "", null, null, null);
        }

        /// <summary>
        /// Builds two tables, for the values 1 and 2 passed to hml_yuil_sisu, and passes them to
        /// hml_maker with template folder "ssiy". Both database connections stay open until both
        /// tables are read.
        /// </summary>
        public void hml_yuil_sisu_12hak(string syear)
        {
            List<List<string>> nae = new List<List<string>>(); // 본문 원자료
            List<List<string>> nae_tablehead = new List<List<string>>();
            List<List<string>> nae_tabletail = new List<List<string>>(); // 각 표 꼬리 넣는 곳
            List<List<string>> nae_replace = new List<List<string>>();
            List<List<string>> cellborderfill_list = new List<List<string>>();
            List<List<string>> charshape_list = new List<List<string>>();

            List<int> hapcolum_idx_list = new List<int>();

            bool garo = false;

            // The first data row address is 4, after the template's header rows.
            int rowaddr_st_idx = 4;

            List<int> table_tail_line = new List<int>();

            // extra_lines is left null, so no extra rows count toward the height budget.
            int[] extra_lines = null; // 위,아래 여백
            bool t2is = false;
            int onerow_num = 1;

            string hakgi = "";
            string hakyun = "";
            string hakyundo = "";
            string aban = "";
            string dataload_path = "";
            string linechangeb = "";

            OleDbConnection Conn_yeartb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            Conn_yeartb.Open();
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            Conn_smmd.Open();

            for (int lgnk = 1; lgnk < 3; lgnk++)
            {
                List<string> nae1, nae_tablehead1, nae_tabletail1;
                hml_yuil_sisu(syear, lgnk.ToString(), "", Conn_smmd, Conn_yeartb, out nae1, out nae_tablehead1, out nae_tabletail1);
                nae.Add(nae1);
                nae_tablehead.Add(nae_tablehead1);
                nae_tabletail.Add(nae_tabletail1);
            }
            Conn_yeartb.Close();
            Conn_smmd.Close();


            // The file name combines fixed text with the grade and class read from the login
            // section of usd.ini.
            string savename = "요일별 시수 책정표_" + IniControl.getIni(@".\usd.ini", "login", "ayear") + "학년_" + IniControl.getIni(@".\usd.ini", "login", "aban") + "반";
            string pjj = "ssiy";
            // One tail line count per table: 1 for the first table and 2 for the second.
            table_tail_line.Add(1);
            table_tail_line.Add(2);

            hapcolum_idx_list.Add(0);
            int table_max_height = get_table_max_height(0x1E20, 0xAAC, false); // 7744 2732


            hml_maker(pjj, nae, null, null, nae_replace, nae_tablehead, nae_tabletail, savename, hapcolum_idx_list, true, garo, true, "010",
                0, "11111111", rowaddr_st_idx, table_tail_line, "t31", cellborderfill_list, charshape_list, null, true, null, 0, table_max_height, extra_lines, t2is, onerow_num, hakgi, hakyun, hakyundo, aban, dataload_path, linechangeb, null, null, null);

        }
    }
}
