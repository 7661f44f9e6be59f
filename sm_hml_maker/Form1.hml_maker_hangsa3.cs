/*
 * Builds one document from template text fragments and writes it to the hwp folder as a .hwp file.
 * Each list in nae becomes one table: a header from t0, one body row per data row (from the row
 * templates t1/t2 or from per-cell templates), then tail rows from t3 or tail2. Placeholder tokens
 * and XML attributes in the templates are rewritten with StringBuilder.Replace. Four builders are
 * reused in turn: sb_tmp holds a cell, sb_tmp_pro a header, row or tail, sb_tmp2 a table's rows,
 * and sb_total_pro the whole document. Each builder is cleared after it is appended, and a
 * row-address counter runs from a table's body into its tail.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using dravalio.schoolmaster.inicls;
using dravalio.web_hamsu;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Index preconditions: auto_search must have at least 8 characters (indices 0 to 7) and
        /// nonumber at least 3. table_tail_linenum needs an entry for every table in nae, and
        /// endCol_Addr needs one for every table without tail rows. In data rows, fields are
        /// separated by 'も'; in find/replace pairs, the two sides are separated by 'ヲ'.
        /// </summary>
        private void hml_maker_hangsa3(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace,
            List<List<string>> replace_tablehead, List<List<string>> replace_tabletail,
            string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx,
            List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> replace_pagehead,
            bool cellmust, List<string> cellfile_list,
            int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num,
            string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace,
            List<string> endCol_Addr,
            List<List<string>> parashape_list) {
            // Restored only at the end of a normal run; an exception on the way leaves the wait
            // cursor showing.
            Cursor.Current = Cursors.WaitCursor;
            // The value "a" means "read it from the ini file". An empty dataload_path reads the
            // ini in the working folder; otherwise the ini is read from that subfolder.
            if (hakyun == "a") {
                if(dataload_path == "") {
                    hakyun = IniControl.getIni(@".\usd.ini", "login", "ayear");
                } else {
                    hakyun = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "ayear");
                }
            }
            // hakyundo comes from inis.ini, not from usd.ini like hakyun and aban.
            if (hakyundo == "a") {
                if (dataload_path == "") {
                    hakyundo = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
                } else {
                    hakyundo = IniControl.getIni(@".\" + dataload_path + @"\inis.ini", "ayear", "ayear");
                }
            }
            if (aban == "a") {
                if(dataload_path == "") {
                    aban = IniControl.getIni(@".\usd.ini", "login", "aban");
                } else {
                    aban = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "aban");
                }
            }
            // dbpath_hml and pjj are joined with no separator between them, so dbpath_hml must
            // already end with one. When garo is set, the templates are taken from the g subfolder
            // instead.
            string tmpltfilename = this.dbpath_hml + pjj + @"\";
            if (garo) tmpltfilename = this.dbpath_hml + pjj + @"\g\";
            // Inserted between tables. It closes the current paragraph and opens a new one with
            // PageBreak="true". When breakpage is off, an empty paragraph is inserted instead, so
            // the next table follows on the same page.
            string no_page_split = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage) {
                no_page_split = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // Line breaks inside inserted text are turned into paragraph breaks. ln4 (ParaShape 4,
            // CharShape 5) is used for the page head, the table header and the body. ln5
            // (ParaShape 5, CharShape 4) is used for the tail.
            string lnchar = "\r\n";
            string ln4 = "</CHAR></TEXT></P><P ParaShape=\"4\" Style=\"0\"><TEXT CharShape=\"5\"><CHAR>";
            string ln5 = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"4\"><CHAR>";
            StringBuilder sb_total_pro = new StringBuilder(1000000);
            StringBuilder sb_tmp_pro = new StringBuilder(100000);
            StringBuilder sb_tmp = new StringBuilder(10000);
            StringBuilder sb_tmp2 = new StringBuilder(50000);
            // t0 is the table header and t1 is the row template. t2 is read only when t2is is set,
            // and it is used for every row after the first.
            string line_total = get_fromfile(tmpltfilename + @"t0");
            string line = get_fromfile(tmpltfilename + @"t1");
            string line2 = "";
            if (t2is) {
                line2 = get_fromfile(tmpltfilename + @"t2");
            }
            List<string> cellfilecell_list = new List<string>();
            // Per-cell mode is used when cellmust is set or when merge columns are given. If
            // cellfile_list names files, each file's text is loaded into cellfilecell_list.
            // Otherwise cellfile_list is replaced by the cells that get_celllist extracts from the
            // row template, and cellfilecell_list stays empty; the later cell loop checks this to
            // pick its source.
            if (cellmust || (hapcolum_idx_list != null && 0 < hapcolum_idx_list.Count)) {
                if (cellfile_list != null && 0 < cellfile_list.Count) {
                    for (int ixj = 0; ixj < cellfile_list.Count; ixj++) {
                        cellfilecell_list.Add(get_fromfile(cellfile_list[ixj]));
                    }
                } else {
                    if (t2is) {
                        cellfile_list = get_celllist(line2);
                    } else {
                        cellfile_list = get_celllist(line);
                    }
                }
            }
            // Page-head pairs use the left side as raw search text and pass the right side through
            // get_text. Entries without a 'ヲ' are ignored.
            if (replace_pagehead != null && 0 < replace_pagehead.Count) {
                sb_tmp_pro.Append(get_fromfile(tmpltfilename + @"a"));
                foreach (string qw in replace_pagehead) {
                    string[] c = qw.Split('ヲ');
                    if (2 <= c.Length) {
                        sb_tmp_pro.Replace(c[0], get_text(c[1]).Replace(lnchar, ln4));
                    }
                }
                sb_total_pro.Append(sb_tmp_pro);
                sb_tmp_pro.Clear();
            } else {
                sb_total_pro.Append(get_fromfile(tmpltfilename + @"a"));
            }
            for (int rr = 0; rr < nae.Count; rr++) {
                if (rr > 0) {
                    sb_total_pro.Append(no_page_split);
                }
                List<string> dr = nae[rr];
                // Sets the table's total row count. For example, rowaddr_st_idx 2, one tail row,
                // 10 data rows and onerow_num 1 give 2+1+10 = 13. That value becomes RowCount, and
                // 12 becomes EndRowAddr.
                int end_row_addr = rowaddr_st_idx + table_tail_linenum[rr] + (dr.Count * onerow_num);
                // The default of 1366 matches the literal Height="1366" that the fixed-literal
                // path searches for.
                int row_height = 1366;
                if (adj_height && dr.Count > 0) {
                    // These defaults are written back into the parameters, so they also apply to
                    // every later table.
                    if (line_height == 0) line_height = row_height;
                    int dr_count_add = dr.Count;
                    if (extra_lines != null && extra_lines.Length > rr) {
                        dr_count_add += extra_lines[rr];
                    }
                    if (table_max_height == 0) {
                        if (garo) {
                            table_max_height = 38000;
                        } else {
                            table_max_height = 62000;
                        }
                    }
                    // The space already used is the row count (plus any extra_lines for this
                    // table) times line_height, plus extra height for the wrapped text of field 14
                    // of each row. That text is measured in an 8pt Gulim font over a width of 165.
                    // Every row therefore needs at least 15 'も' fields.
                    int line_height_saved = dr_count_add * line_height;
                    int rowheight_anurri = 0;
                    Font f = new Font("굴림", 8f);
                    foreach (string gr in dr) {
                        string[] grs = gr.Split('も');
                        int line_count = get_boxlines(grs[14], 165f, f);
                        int rowheight_anurri_tmp = get_line_anurri_height(line_count, 800, 800);
                        rowheight_anurri += rowheight_anurri_tmp;
                    }
                    line_height_saved += rowheight_anurri;
                    f.Dispose();
                    int maxheight_for = table_max_height - line_height_saved;
                    if (10 < maxheight_for) {
                        int table_one_row_up_height = maxheight_for / dr_count_add;
                        row_height = line_height + table_one_row_up_height;
                    } else {
                        // When nothing is left over, rows keep line_height.
                        if (line_height != 0) {
                            row_height = line_height;
                        } else if (maxheight_for < -10) {
                            row_height = line_height + 400;
                        }
                    }
                    if (2600 < row_height) row_height = 2600;
                }
                // Merge detection runs once per merge column. Consecutive rows with equal values
                // in that column form a run. The run's first row is recorded as "row_col" with a
                // span of onerow_num × run length, and the later rows go into
                // hap_cellrowadd_ok_vec so their cell is skipped. Example with onerow_num 1 and
                // values A, A, B: "0_col" gets span 2, "1_col" is skipped, and B's run of one is
                // not recorded.
                List<string> hapcolumn_row_start_tmp = new List<string>();
                List<int> hapcolumn_row_add_tmp = new List<int>();
                List<string> hap_cellrowadd_ok_vec = new List<string>();
                if (hapcolum_idx_list != null && 0 < hapcolum_idx_list.Count) {
                    for (int hapcristmp = 0; hapcristmp < hapcolum_idx_list.Count; hapcristmp++) {
                        int rowstart = -1;
                        int rowadd = onerow_num;
                        // A value used only as "no previous row yet", so the first row always
                        // starts a run.
                        string jc_pre = "はzzz";
                        int col = hapcolum_idx_list[hapcristmp];
                        for (int tt = 0; tt < dr.Count; tt++) {
                            string[] dres = dr[tt].Split('も');
                            string jc_a = dres[col];
                            if (jc_pre == jc_a) {
                                rowadd += onerow_num;
                                hap_cellrowadd_ok_vec.Add(tt.ToString() + "_" + col.ToString());
                            } else {
                                if (jc_pre != "はzzz") {
                                    if (rowadd != onerow_num) {
                                        hapcolumn_row_start_tmp.Add(rowstart.ToString() + "_" + col.ToString());
                                        hapcolumn_row_add_tmp.Add(rowadd);
                                    }
                                }
                                rowstart = tt;
                                rowadd = onerow_num;
                                jc_pre = jc_a;
                            }
                        }

                        // Closes the run that reaches the last row, which the loop itself never
                        // closes.
                        if (jc_pre != "はzzz") {
                            if (rowadd != onerow_num) {
                                hapcolumn_row_start_tmp.Add(rowstart.ToString() + "_" + col.ToString());
                                hapcolumn_row_add_tmp.Add(rowadd);
                            }
                        }
                    }
                }
                {
                    // The header is rebuilt from t0 for every table. Both sides of each pair go
                    // through get_text.
                    sb_tmp_pro.Append(line_total);
                    if (replace_tablehead != null && replace_tablehead.Count > rr) {
                        foreach (string gh in replace_tablehead[rr]) {
                            string[] gha = gh.Split('ヲ');
                            if (2 <= gha.Length) {
                                sb_tmp_pro.Replace(get_text(gha[0]), get_text(gha[1]).Replace(lnchar, ln4));
                            }
                        }
                    }
                    {
                        // auto_search[2] chooses how RowCount is found. On '1', the first RowCount
                        // attribute found is replaced whole, and an empty result skips it.
                        // Otherwise the literal RowCount="6" and a token are replaced.
                        if (auto_search[2]=='1') {
                            string table_start_str = find_xmlxx_stringbuilder(sb_tmp_pro, "RowCount=\"");
                            if (table_start_str != "") {
                                sb_tmp_pro.Replace(table_start_str, "RowCount=\"" + end_row_addr + "\"");
                            }
                        } else {
                            sb_tmp_pro.Replace("RowCount=\"6\"", "RowCount=\"" + end_row_addr + "\"");
                            sb_tmp_pro.Replace("ム로카", end_row_addr.ToString());
                        }
                        // The last row address is one less than the row count.
                        int after_adr = end_row_addr - 1;
                        if (auto_search[3]=='1') {
                            string table_end_str = find_xmlxx_stringbuilder(sb_tmp_pro, "EndRowAddr=\"");
                            if (table_end_str != "") {
                                sb_tmp_pro.Replace(table_end_str, "EndRowAddr=\"" + after_adr + "\"");
                            }
                        } else {
                            sb_tmp_pro.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + after_adr + "\"");
                            sb_tmp_pro.Replace("ム셀존로", after_adr.ToString());
                        }

                        // EndColAddr is set only for tables without tail rows. It uses the
                        // auto_search[3] flag, the same one as EndRowAddr.
                        if (table_tail_linenum[rr]==0 && endCol_Addr != null) {
                            if (auto_search[3]=='1') {
                                string tbl_col_addr = find_xmlxx_stringbuilder(sb_tmp_pro, "EndColAddr=\"");
                                if (tbl_col_addr != "") {
                                    sb_tmp_pro.Replace(tbl_col_addr,"EndColAddr=\"" + endCol_Addr[rr] + "\"");
                                }
                            } else {
                                sb_tmp_pro.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[rr] + "\"");
                                sb_tmp_pro.Replace("ム셀존콜", endCol_Addr[rr]);
                            }
                        }

                        // When nonumber[0] is '1', every 'レ' in the header is filled in order with
                        // the next nae_tablehead entry, replacing one character at that position.
                        // Otherwise the numbered markers are replaced from the highest index down,
                        // so that "レ1" cannot match the start of "レ12" before "レ12" is filled.
                        if (nonumber[0]=='1') {
                            int rereled_cnt = 0;
                            for (int cmmo = 0; cmmo < sb_tmp_pro.Length; cmmo++) {
                                if (sb_tmp_pro[cmmo]=='レ') {
                                    sb_tmp_pro.Replace("レ", get_text(nae_tablehead[rr][rereled_cnt]).Replace(lnchar, ln4), cmmo, 1);
                                    rereled_cnt++;
                                }
                            }
                        } else if (nae_tablehead != null && nae_tablehead.Count > rr) {
                            for (int mmj = nae_tablehead[rr].Count - 1; mmj >= 0; mmj--) {
                                sb_tmp_pro.Replace("レ" + mmj, get_text(nae_tablehead[rr][mmj]).Replace(lnchar, ln4));
                            }
                        }
                        // The ○ placeholders are filled with the year, hakyun, aban and (if
                        // non-empty) hakgi values, each followed by its suffix.
                        sb_tmp_pro.Replace("20○○", hakyundo);
                        sb_tmp_pro.Replace("○학년", hakyun + "학년");
                        sb_tmp_pro.Replace("○반", aban + "반");
                        if (hakgi != "") sb_tmp_pro.Replace("○학기", hakgi + "학기");
                        sb_total_pro.Append(sb_tmp_pro);
                        sb_tmp_pro.Clear();

                        // last_row_add2 is the running row address. It starts at rowaddr_st_idx
                        // and continues into the tail rows.
                        int last_row_add2 = rowaddr_st_idx;
                        List<int> automent_intvec = new List<int>();
                        List<int> automent_intvec2 = new List<int>();
                        // These hold the row addresses the templates carry. t1 rows start at
                        // rowaddr_st_idx, and t2 rows start one row block later. For example, with
                        // start 2 and onerow_num 2, they are [2,3] and [4,5].
                        for (int hmj = 0; hmj < onerow_num; hmj++) {
                            automent_intvec.Add(hmj + rowaddr_st_idx);
                            automent_intvec2.Add(hmj + rowaddr_st_idx + onerow_num);
                        }
                        for (int i = 0; i < dr.Count; i++) {
                            List<int> automent_intvec_use = automent_intvec;
                            string line_use = line;
                            if (t2is && i != 0) {
                                line_use = line2;
                                automent_intvec_use = automent_intvec2;
                            }
                            if (cellmust || (hapcolum_idx_list != null && 0 < hapcolum_idx_list.Count)) {
                                sb_tmp_pro.Append("<ROW>");
                                string[] tmp_nae = dr[i].Split('も');
                                string[] cellborderfill_array = null;
                                string[] charshape_array = null;
                                string[] parashape_array = null;
                                // A style list is used only when it has one entry per table and at
                                // least as many entries for this table as there are rows. Each
                                // entry holds 'も'-separated values per cell.
                                if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count &&
                                    cellborderfill_list[rr].Count >= dr.Count) {
                                    cellborderfill_array = cellborderfill_list[rr][i].Split('も');
                                }
                                if (charshape_list != null && charshape_list.Count == nae.Count && charshape_list[rr].Count >= dr.Count) {
                                    charshape_array = charshape_list[rr][i].Split('も');
                                }
                                if (parashape_list != null && parashape_list.Count == nae.Count && parashape_list[rr].Count >= dr.Count) {
                                    parashape_array = parashape_list[rr][i].Split('も');
                                }
                                // conv_2num gives the cell-index text used in the cell
                                // placeholders (コ, よ, ろ, レ followed by the index).
                                for (int cell_num = 0; cell_num < cellfile_list.Count; cell_num++) {
                                    string cell_num_str = conv_2num(cell_num);
                                    int row_add = onerow_num;
                                    string hapaddr_finding = i.ToString() + "_" + cell_num.ToString();
                                    // A cell covered by a merge from a row above produces no text
                                    // at all. An empty sb_tmp is still appended below.
                                    if (hap_cellrowadd_ok_vec.IndexOf(hapaddr_finding)==-1) {
                                        int hapfinding_num = hapcolumn_row_start_tmp.IndexOf(hapaddr_finding);
                                        if (hapfinding_num != -1) {
                                            row_add = hapcolumn_row_add_tmp[hapfinding_num];
                                        }
                                        sb_tmp.Append(0 < cellfilecell_list.Count ? cellfilecell_list[cell_num] : cellfile_list[cell_num]);
                                        // Each flag selects searching for the attribute or
                                        // replacing literals and tokens: auto_search[5] for
                                        // RowSpan, [4] for Height, [0] for BorderFill, and [1] for
                                        // both CharShape and ParaShape.
                                        if (auto_search[5]=='1') {
                                            string row_span_srt = find_xmlxx_stringbuilder(sb_tmp, "RowSpan=\"");
                                            if (row_span_srt != "") {
                                                sb_tmp.Replace(row_span_srt, "RowSpan=\"" + row_add + "\"");
                                            }
                                        } else {
                                            sb_tmp.Replace("RowSpan=\"1\"", "RowSpan=\"" + row_add + "\"");
                                            sb_tmp.Replace("ム로스", row_add.ToString());
                                        }
                                        if (adj_height) {
                                            if (auto_search[4]=='1') {
                                                string rel_height = find_xmlxx_stringbuilder(sb_tmp, "Height=\"");
                                                if (rel_height != "") {
                                                    sb_tmp.Replace(rel_height, "Height=\"" + row_height + "\"");
                                                }
                                            } else {
                                                sb_tmp.Replace("Height=\"1366\"", "Height=\"" + row_height + "\"");
                                                sb_tmp.Replace("ム높이", row_height.ToString());
                                            }
                                        }
                                        if (cellborderfill_array != null && cellborderfill_array.Length > cell_num) {
                                            string cborder_replacer = cellborderfill_array[cell_num];
                                            // An empty style entry resets the cell's token to the
                                            // default value that the literal search looks for: 2
                                            // for BorderFill, 3 for CharShape and 7 for ParaShape.
                                            if (cborder_replacer != "") {
                                                if (auto_search[0]=='1') {
                                                    string cell_border_fill_srt = find_xmlxx_stringbuilder(sb_tmp, "<CELL BorderFill=\"");
                                                    if (cell_border_fill_srt != "") {
                                                        sb_tmp.Replace(cell_border_fill_srt, "<CELL BorderFill=\"" + cborder_replacer + "\"");
                                                    }
                                                } else {
                                                    sb_tmp.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cborder_replacer + "\"");
                                                    sb_tmp.Replace("コ" + cell_num_str, cborder_replacer);
                                                }
                                            } else {
                                                sb_tmp.Replace("コ" + cell_num_str, "2");
                                            }
                                        }
                                        if (charshape_array != null && charshape_array.Length > cell_num) {
                                            string ccharshape_replacer = charshape_array[cell_num];
                                            if (ccharshape_replacer != "") {
                                                if (auto_search[1]=='1') {
                                                    string ccharshape_srt = find_xmlxx_stringbuilder(sb_tmp, "<TEXT CharShape=\"");
                                                    if (ccharshape_srt != "") {
                                                        sb_tmp.Replace(ccharshape_srt,"<TEXT CharShape=\"" + ccharshape_replacer + "\"");
                                                    }
                                                } else {
                                                    sb_tmp.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + ccharshape_replacer + "\"");
                                                    sb_tmp.Replace("よ" + cell_num_str, ccharshape_replacer);
                                                }
                                            } else {
                                                sb_tmp.Replace("よ" + cell_num_str, "3");
                                            }
                                        }
                                        if (parashape_array != null && parashape_array.Length > cell_num) {
                                            string cparashape_replacer = parashape_array[cell_num];
                                            if (cparashape_replacer != "") {
                                                if (auto_search[1]=='1') {
                                                    string cparashape_srt = find_xmlxx_stringbuilder(sb_tmp, "<P ParaShape=\"");
                                                    if (cparashape_srt != "") {
                                                        sb_tmp.Replace(cparashape_srt, "<P ParaShape=\"" + cparashape_replacer + "\"");
                                                    }
                                                } else {
                                                    sb_tmp.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + cparashape_replacer + "\"");
                                                    sb_tmp.Replace("ろ" + cell_num_str, cparashape_replacer);
                                                }
                                            } else {
                                                sb_tmp.Replace("ろ" + cell_num_str, "7");
                                            }
                                        }
                                        // A row that is exactly "ロ" keeps its cell structure but
                                        // gets no text.
                                        if (tmp_nae.Length > cell_num && dr[i] != "ロ") {
                                            // In unnumbered mode, every 'レ' in the cell gets this
                                            // cell's value. In numbered mode, the conv_2num form
                                            // is replaced, and when there are fewer than 10 cells
                                            // the plain number form is replaced too.
                                            if (nonumber[1]=='1') {
                                                sb_tmp.Replace("レ", get_text(tmp_nae[cell_num]).Replace(lnchar, ln4));
                                            } else {
                                                sb_tmp.Replace("レ" + cell_num_str, get_text(tmp_nae[cell_num]).Replace(lnchar, ln4));
                                                if (cellfile_list.Count < 10) {
                                                    sb_tmp.Replace("レ" + cell_num.ToString(), get_text(tmp_nae[cell_num]).Replace(lnchar, ln4));
                                                }
                                            }
                                        }
                                    }
                                    sb_tmp_pro.Append(sb_tmp);
                                    sb_tmp.Clear();
                                }
                                sb_tmp_pro.Append("</ROW>");
                            } else {
                                // sb_tmp_pro is empty here, so replacements affect only this row.
                                // Every row uses a span of onerow_num, and no merging is done.
                                int row_add = onerow_num;
                                sb_tmp_pro.Append(line_use);
                                sb_tmp_pro.Replace("ム로스", row_add.ToString());
                                if (adj_height) {
                                    if (auto_search[4]=='1') {
                                        string rel_height = find_xmlxx_stringbuilder(sb_tmp_pro, "Height=\"");
                                        if (rel_height != "") {
                                            sb_tmp_pro.Replace(rel_height, "Height=\"" + row_height + "\"");
                                        }
                                    } else {
                                        sb_tmp_pro.Replace("Height=\"1366\"", "Height=\"" + row_height + "\"");
                                        sb_tmp_pro.Replace("ム높이", row_height.ToString());
                                    }
                                }
                                string[] tmp_nae = dr[i].Split('も');
                                for (int cell_num = 0; cell_num < tmp_nae.Length; cell_num++) {
                                    string cell_num_str = conv_2num(cell_num);
                                    // In whole-row mode, the style lists are indexed by table and
                                    // cell, not by row, so every row of a table gets the same
                                    // styles. They apply only when the table's entry has at least
                                    // as many values as the row has fields.
                                    if (cellborderfill_list != null && cellborderfill_list[rr].Count >= tmp_nae.Length) {
                                        string cborder_replacer = cellborderfill_list[rr][cell_num];
                                        if (cborder_replacer != "") {
                                            sb_tmp_pro.Replace("コ" + cell_num_str, cborder_replacer);
                                        } else {
                                            sb_tmp_pro.Replace("コ" + cell_num_str, "2");
                                        }
                                    }
                                    if (charshape_list != null && charshape_list[rr].Count >= tmp_nae.Length) {
                                        string ccharshape_replacer = charshape_list[rr][cell_num];
                                        if (ccharshape_replacer != "") {
                                            sb_tmp_pro.Replace("よ" + cell_num_str, ccharshape_replacer);
                                        } else {
                                            sb_tmp_pro.Replace("よ" + cell_num_str, "3");
                                        }
                                    }
                                    if (nonumber[1] != '1') {
                                        sb_tmp_pro.Replace("レ" + cell_num_str, get_text(tmp_nae[cell_num]).Replace(lnchar, ln4));
                                    }
                                }
                                // Fills each 'レ' in the row in order with the next field. The row
                                // must have at least as many fields as it has markers.
                                if (nonumber[1]=='1') {
                                    int rereled_cnt = 0;
                                    for (int cmmo = 0; cmmo < sb_tmp_pro.Length; cmmo++) {
                                        if (sb_tmp_pro[cmmo]=='レ') {
                                            sb_tmp_pro.Replace("レ", get_text(tmp_nae[rereled_cnt]).Replace(lnchar, ln4), cmmo, 1);
                                            rereled_cnt++;
                                        }
                                    }
                                }
                            }

                            // With auto_search[6], the first RowAddr value in the row is parsed
                            // from between the quotes. That value and the next onerow_num−1
                            // addresses are renumbered from last_row_add2; for example, 2 and 3
                            // become 7 and 8. If the value cannot be parsed, only the found
                            // attribute is renumbered.
                            if (auto_search[6]=='1') {
                                string row_addr_str = find_xmlxx_stringbuilder(sb_tmp_pro, "RowAddr=\"");
                                if (row_addr_str != "") {
                                    try {
                                        int fdr = int.Parse(row_addr_str.Replace('"', 'レ').Split('レ')[1]);
                                        for (int kim = 0; kim < onerow_num; kim++) {
                                            sb_tmp_pro.Replace("RowAddr=\"" + fdr.ToString() + "\"", "RowAddr=\"" + last_row_add2.ToString() + "\"");
                                            fdr++;
                                            last_row_add2++;
                                        }
                                    } catch {
                                        sb_tmp_pro.Replace(row_addr_str, "RowAddr=\"" + last_row_add2.ToString() + "\"");
                                        last_row_add2++;
                                    }
                                }
                            } else {
                                // Otherwise the addresses listed in automent_intvec_use, plus the
                                // ム로에 tokens numbered 0 to onerow_num−1, are renumbered in order.
                                for (int kim = 0; kim < onerow_num; kim++) {
                                    sb_tmp_pro.Replace("RowAddr=\"" + automent_intvec_use[kim] + "\"", "RowAddr=\"" + last_row_add2.ToString() + "\"");
                                    sb_tmp_pro.Replace("ム로에" + kim.ToString(), last_row_add2.ToString());
                                    last_row_add2++;
                                }
                            }
                            // The row's entry holds 'も'-separated 'ヲ' pairs. The key is used raw.
                            // rownae_replace needs an entry for every table that is reached.
                            if (rownae_replace != null && rownae_replace[rr].Count > i) {
                                foreach (string gh in rownae_replace[rr][i].Split('も')) {
                                    string[] gha = gh.Split('ヲ');
                                    if (2 <= gha.Length) {
                                        sb_tmp_pro.Replace(gha[0], get_text(gha[1]).Replace(lnchar, ln4));
                                    }
                                }
                            }
                            sb_tmp2.Append(sb_tmp_pro);
                            sb_tmp_pro.Clear();
                        }
                        // Removes "は" followed by a number, counting down from dellhap_num to 0 so
                        // longer numbers are removed before their prefixes. Then any remaining "は"
                        // is removed.
                        if (dellhap_num > 0) {
                            for (int cnt_insert_c = dellhap_num; cnt_insert_c >= 0; cnt_insert_c--) {
                                sb_tmp2.Replace("は" + cnt_insert_c, "");
                            }
                            sb_tmp2.Replace("は", "");
                        }
                        // Table-wide pairs are applied to all rows of this table at once. Both
                        // sides go through get_text and the line-break conversion.
                        if (nae_replace != null && nae_replace.Count > rr) {
                            foreach (string g in nae_replace[rr]) {
                                string[] ga = g.Split('ヲ');
                                if (2 <= ga.Length) {
                                    sb_tmp2.Replace(get_text(ga[0]).Replace(lnchar, ln4), get_text(ga[1]).Replace(lnchar, ln4));
                                }
                            }
                        }
                        sb_total_pro.Append(sb_tmp2);
                        sb_tmp2.Clear();
                        // The second table (rr == 1) takes its tail from the tail2 file when tail2
                        // is given; every other table uses t3.
                        if (table_tail_linenum[rr] > 0) {
                            if (rr == 1 && tail2 != "") {
                                sb_tmp_pro.Append(get_fromfile(tmpltfilename + tail2));
                            } else {
                                sb_tmp_pro.Append(get_fromfile(tmpltfilename + @"t3"));
                            }
                            // Tail addresses are renumbered in two passes through temporary "へ"
                            // tokens, so new numbers cannot collide with old ones still waiting.
                            // For example, with old rows 5 and 6 and a counter at 6, changing 5 to
                            // 6 directly would make the next step also catch the new 6.
                            if (auto_search[7]=='1') {
                                string fdr_srt = find_xmlxx_stringbuilder(sb_tmp_pro, "RowAddr=\"");
                                if (fdr_srt != "") {
                                    try {
                                        List<string> fdr_vec = new List<string>();
                                        int fdr = int.Parse(fdr_srt.Replace('"', 'レ').Split('レ')[1]);
                                        for (int kim = 0; kim < table_tail_linenum[rr]; kim++) {
                                            string tmp = "へ" + conv_2num(kim);
                                            sb_tmp_pro.Replace("RowAddr=\"" + fdr.ToString() + "\"", tmp);
                                            fdr_vec.Add(tmp);
                                            fdr++;
                                        }
                                        for (int kim = 0; kim < table_tail_linenum[rr]; kim++) {
                                            sb_tmp_pro.Replace(fdr_vec[kim], "RowAddr=\"" + last_row_add2.ToString() + "\"");
                                            last_row_add2++;
                                        }
                                    } catch {
                                        sb_tmp_pro.Replace(fdr_srt, "RowAddr=\"" + last_row_add2.ToString() + "\"");
                                        last_row_add2++;
                                    }
                                }
                            } else {
                                // Replace changes every RowAddr="5" in the first pass, so later
                                // passes match only their ム로에 tokens.
                                for (int kim = 0; kim < table_tail_linenum[rr]; kim++) {
                                    sb_tmp_pro.Replace("RowAddr=\"5\"", "RowAddr=\"" + last_row_add2.ToString() + "\"");
                                    sb_tmp_pro.Replace("ム로에" + kim.ToString(), last_row_add2.ToString());
                                    last_row_add2++;
                                }
                            }
                            if (replace_tabletail != null && replace_tabletail.Count > rr) {
                                foreach (string g in replace_tabletail[rr]) {
                                    string[] ga = g.Split('ヲ');
                                    if (2 <= ga.Length) {
                                        sb_tmp_pro.Replace(get_text(ga[0]), get_text(ga[1]).Replace(lnchar, ln5));
                                    }
                                }
                            }
                            // The tail uses the same marker schemes as the header, with
                            // nonumber[2] as the flag and ln5 for line breaks.
                            if (nonumber[2]=='1') {
                                int rereled_cnt = 0;
                                for (int cmmo = 0; cmmo < sb_tmp_pro.Length; cmmo++) {
                                    if (sb_tmp_pro[cmmo]=='レ') {
                                        sb_tmp_pro.Replace("レ", get_text(nae_tabletail[rr][rereled_cnt]).Replace(lnchar, ln5), cmmo, 1);
                                        rereled_cnt++;
                                    }
                                }
                            } else if (nae_tabletail != null && nae_tabletail.Count > rr) {
                                for (int mmj = nae_tabletail[rr].Count - 1; mmj >= 0; mmj--) {
                                    sb_tmp_pro.Replace("レ" + mmj, get_text(nae_tabletail[rr][mmj]).Replace(lnchar, ln5));
                                }
                            }
                            if (hakgi != "") sb_tmp_pro.Replace("○학기", hakgi + "학기");
                            // ○시간 gets the table's data row count.
                            sb_tmp_pro.Replace("○시간", dr.Count + "시간");
                        } else {
                            // When there are no tail rows, the table is closed here. Otherwise
                            // nothing here closes it, and the closing comes from the tail template
                            // text.
                            sb_tmp_pro.Append("</TABLE>");
                        }
                        sb_total_pro.Append(sb_tmp_pro);
                        sb_tmp_pro.Clear();
                    }
                }
            }
            {
                // The b template closes the document after the last table.
                sb_total_pro.Append(get_fromfile(tmpltfilename + @"b"));
            }
            // After fix_hwpfilename, an empty name gets a default name. Names longer than 5
            // characters get ".hwp" unless they already end with it. Names of 5 or fewer
            // characters always get ".hwp" appended, so "a.hwp" becomes "a.hwp.hwp".
            savefilename = fix_hwpfilename(savefilename);
            if (savefilename == "") {
                savefilename = "한글변환파일.hwp";
            } else if (savefilename.Length > 5) {
                if (savefilename.Substring(savefilename.Length - 4) != @".hwp") {
                    savefilename = savefilename + ".hwp";
                }
            } else {
                savefilename = savefilename + ".hwp";
            }
            // The path is relative to the working directory, and the hwp folder must already
            // exist. StreamWriter writes UTF-8 by default.
            string save_filename = "hwp\\" + savefilename;
            StreamWriter sw_total_pro = new StreamWriter(save_filename);

            sw_total_pro.Write(sb_total_pro);
            sw_total_pro.Close();
            Cursor.Current = Cursors.Default;
            // When ee_hwpopen is set, the file is opened through the shell with its associated
            // application.
            if (ee_hwpopen) {
                System.Diagnostics.Process.Start(save_filename);
            }
        }
    }
}
