/*
 * Builds a markup document from template fragments and writes it to a ".hwp" file under the hwp
 * folder. hml_maker_sja appends a document head, then builds one table per entry of nae: a table
 * head, one row block per data line, and a table tail. Along the way it fills placeholder markers
 * and rewrites row counts, row addresses, spans and heights, then closes with a document end. The
 * public h_sjjindo_allone opens the sm_md, year_table and per-term sj databases and calls its
 * private overload for term 1, term 2 or both. That overload returns one list of 'も'-joined row
 * strings per term, plus "marker ヲ value" pairs for the table head and tail, which are then passed
 * to hml_maker_sjjindo_allone. The sj_dbpath field decides, for both methods, which folder the
 * databases and usd.ini are read from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;

namespace dravalio.schoolmaster.sm_hml_maker {

    public partial class Form1 : Form {

        /// <summary>
        /// Empty means sm_md.mdb, year_table.mdb, sj1/sj2.mdb and usd.ini are opened relative to
        /// the working directory; otherwise it is the folder prefixed to each of them.
        /// </summary>
        string sj_dbpath = "";


        #region c_hml_maker

        /// <summary>
        /// Returns the path of the written file. Each nae[i] is one table whose rows are strings
        /// with columns separated by 'も'. subjcountt, table_tail_linenum and nae_replace need an
        /// entry for every table, and nae_replace[i] needs one for every row. auto_search is read
        /// at indexes 0 to 7 and nonumber at 0 to 2, so they must be at least 8 and 3 characters
        /// long.
        /// </summary>
        string hml_maker_sja(string pjj, List<List<string>> nae
            , List<List<string>> nae_tablehead, List<List<string>> nae_tabletail
            , List<List<string>> nae_replace
            , List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename
            , List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num
            , string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2
            , List<List<string>> cellborderfill_list
            , List<List<string>> charshape_list
            , List<string> nae_pagehead, bool cellmust, List<string> cellfile_list, int line_height
            , int table_max_height, int[] extra_lines, bool t2is, int onerow_num
            , string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb
            , List<int> subjcountt
            ) {

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // The value "a" means "look it up": grade and class come from usd.ini [login] and the
            // school year from inis.ini [ayear], under the dataload_path subfolder when one is
            // given.
            if (hakyun == "a") {
                if (dataload_path == "") {
                    hakyun = inicls.IniControl.getIni(@".\usd.ini", "login", "ayear");
                }
                else {
                    hakyun = inicls.IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "ayear");
                }
            }
            if (hakyundo == "a") {
                if (dataload_path == "") {
                    hakyundo = inicls.IniControl.getIni(@".\inis.ini", "ayear", "ayear");
                }
                else {
                    hakyundo = inicls.IniControl.getIni(@".\" + dataload_path + @"\inis.ini", "ayear", "ayear");
                }
            }
            if (aban == "a") {
                if (dataload_path == "") {
                    aban = inicls.IniControl.getIni(@".\usd.ini", "login", "aban");
                }
                else {
                    aban = inicls.IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "aban");
                }
            }

            // Template folder for this layout; garo switches to its "g" subfolder, which holds the
            // landscape variants of the same fragment names.
            string dbpath = this.dbpath_hml + pjj + "\\";
            if (garo) { dbpath = this.dbpath_hml + pjj + "\\g\\"; }
            // Separator placed between consecutive tables. With breakpage it closes the paragraph
            // and opens one with PageBreak set; without it, an empty paragraph is inserted between
            // the tables instead.
            string tn2 = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (breakpage == false) { tn2 = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">"; }
            // Every "\r\n" in inserted text is replaced by tn, which closes the current paragraph
            // and opens a new one. linechangeb in the form "P_C" overrides the shapes: "5_7" gives
            // ParaShape="5" and CharShape="7". A value with no '_' keeps the defaults.
            string tn = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            if (linechangeb != "") {
                string[] ls = linechangeb.Split('_');
                if (ls.Length >= 2) {
                    tn = "</CHAR></TEXT></P><P ParaShape=\"" + ls[0] + "\" Style=\"0\"><TEXT CharShape=\"" + ls[1] + "\"><CHAR>";
                }
            }

            // newtext collects the whole document. frametext holds one head, row or tail fragment
            // while it is patched. celltext holds one cell, and tailtext holds all row blocks of
            // the current table until they are appended.
            StringBuilder newtext = new StringBuilder(1000000);
            StringBuilder frametext = new StringBuilder(100000);
            StringBuilder celltext = new StringBuilder(10000);
            StringBuilder tailtext = new StringBuilder(50000);
            string fbtn = "";
            string fbtna = "";
            string fbtnb = "";
            string fbt1 = "";
            string fbt1a = "";
            string fbt1b = "";

            // The plain, "a" and "b" variants of the head (t0) and row (t1) templates are loaded
            // once. Each table later chooses among them by subjcountt[i] being 3, 4 or 5.
            fbtn = get_fromfile(dbpath + "t0");
            fbtna = get_fromfile(dbpath + "t0a");
            fbtnb = get_fromfile(dbpath + "t0b");
            fbt1 = get_fromfile(dbpath + "t1");
            fbt1a = get_fromfile(dbpath + "t1a");
            fbt1b = get_fromfile(dbpath + "t1b");

            List<string> cellfile_lista = new List<string>(), cellfile_listb = new List<string>();
            // Cell-by-cell building is needed when cells must be patched one at a time or columns
            // are merged. A caller-supplied cellfile_list is read as a list of paths, each
            // replaced by what get_fromfile returns; in that branch cellfile_lista and
            // cellfile_listb stay empty. Otherwise, unless t2is is set, the three cell lists come
            // from get_celllist on the row templates.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)) {
                if (cellfile_list != null && cellfile_list.Count > 0) {
                    cellfile_list = cellfile_list.ConvertAll(get_fromfile);
                } else if (t2is == false) {
                    cellfile_list = get_celllist(fbt1);
                    cellfile_lista = get_celllist(fbt1a);
                    cellfile_listb = get_celllist(fbt1b);
                }
            }

            // Page-head markers are replaced from the highest index down. With 12 entries, "ヲ11"
            // is filled before "ヲ1", so the shorter marker cannot eat the prefix of the longer
            // one.
            if (nae_pagehead != null && nae_pagehead.Count > 0) {
                frametext.Append(get_fromfile(dbpath + "a"));
                for (int i = nae_pagehead.Count - 1; i >= 0; i--) {
                    frametext.Replace("ヲ" + i.ToString(), nae_pagehead[i]);
                }
                newtext.Append(frametext);
                frametext.Clear();
            } else {
                newtext.Append(get_fromfile(dbpath + "a"));
            }

            // One pass per table. The tn2 separator goes only between tables, never before the
            // first.
            for (int i = 0; i < nae.Count; i++) {
                if (i > 0) {
                    newtext.Append(tn2);
                }

                List<string> n = nae[i];
                // Total rows in the table: header rows, plus tail rows, plus onerow_num template
                // rows per data line. With rowaddr_st_idx 3, a 1-line tail, 20 lines and
                // onerow_num 1, this is 24.
                int endRowAddr = rowaddr_st_idx + table_tail_linenum[i] + (n.Count * onerow_num);

                // Default cell height. It also stays at 1684 when fitting is on but the leftover
                // space is within ±10.
                int line_height2 = 1684;
                // Fits the rows to table_max_height. line_height and table_max_height are
                // parameters filled in place, so defaults set here carry over to later tables.
                // Example with 20 lines, no extra lines, no tall cells and the 62000 default:
                // 62000 − 33680 = 28320 spare, 28320 / 20 = 1416, so 1684 + 1416 = 3100, capped at
                // 2600. When the content overshoots by more than 10, the height becomes
                // line_height + 400 instead.
                if (adj_height && n.Count > 0) {
                    if (line_height == 0) { line_height = 1684; }
                    int nlinenum = n.Count;
                    if (extra_lines != null && extra_lines.Length > i) {
                        nlinenum += extra_lines[i];
                    }
                    if (table_max_height == 0) {
                        if (garo) {
                            table_max_height = 38000;
                        } else {
                            table_max_height = 62000;
                        }
                    }
                    int line_height3 = nlinenum * line_height;
                    // Adds extra space for data lines whose cells span more than three text lines.
                    int anurri_height = get_line_anurri_height(n);
                    line_height3 += anurri_height;
                    int last_height = table_max_height - line_height3;
                    if (last_height > 10) {
                        int every_line_add = last_height / nlinenum;
                        line_height2 = line_height + every_line_add;
                    } else if (last_height < -10) {
                        line_height2 = line_height + 400;
                    }
                    if (line_height2 > 2600) { line_height2 = 2600; }
                }

                // Merge detection for each column in hapcolum_idx_list. hapt holds "row_col" for
                // the first cell of each run of equal values, hapc holds that run's RowSpan, and
                // hapn holds the cells covered by a run. "はzzz" marks that no run has started.
                // Example with onerow_num 1 and values A, A, A, B: rows 1 and 2 go into hapn, and
                // the A run is stored as "0_col" with span 3. The single B run keeps span 1, so it
                // is not stored.
                List<string> hapt = new List<string>();
                List<int> hapc = new List<int>();
                List<string> hapn = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0) {
                    for (int j = 0; j < hapcolum_idx_list.Count; j++) {
                        int startrow = -1;
                        int hapcount = onerow_num;
                        string hapsomething = "はzzz";
                        int hapcolum = hapcolum_idx_list[j];
                        for (int k = 0; k < n.Count; k++) {
                            string[] nn = n[k].Split('も');
                            // Every row must have at least hapcolum + 1 'も'-separated columns, or
                            // this index throws.
                            string hap_gbsahn_slove = nn[hapcolum];
                            if (hapsomething == hap_gbsahn_slove) {
                                hapcount += onerow_num;
                                hapn.Add(k.ToString() + "_" + hapcolum.ToString());
                                continue;
                            }
                            if (hapsomething != "はzzz") {
                                if (hapcount != onerow_num) {
                                    hapt.Add(startrow.ToString() + "_" + hapcolum.ToString());
                                    hapc.Add(hapcount);
                                }
                            }
                            startrow = k;
                            hapcount = onerow_num;
                            hapsomething = hap_gbsahn_slove;
                        }
                        // Closes the run still open when the last row has been read.
                        if (hapsomething != "はzzz") {
                            if (hapcount != onerow_num) {
                                hapt.Add(startrow.ToString() + "_" + hapcolum.ToString());
                                hapc.Add(hapcount);
                            }
                        }
                    }
                }

                //tablehead
                if (subjcountt[i] == 3) { frametext.Append(fbtn); }
                else if (subjcountt[i] == 4) { frametext.Append(fbtna); }
                else if (subjcountt[i] == 5) { frametext.Append(fbtnb); }
                else { frametext.Append(fbtn); }
                // Each entry is "find ヲ replacement". Both sides pass through get_text and the
                // "\r\n"→tn conversion, so the search text is matched in its converted form.
                if (replace_tablehead != null && replace_tablehead.Count > i) {
                    foreach (string cha in replace_tablehead[i]) {
                        string[] cha1 = cha.Split('ヲ');
                        frametext.Replace(get_text(cha1[0]).Replace("\r\n", tn), get_text(cha1[1]).Replace("\r\n", tn));
                    }
                }
                //tablehead 치환문자 조작.

                if (auto_search[2] == '1') {
                    // auto_search positions: 0 BorderFill, 1 CharShape, 2 RowCount, 3 EndRowAddr,
                    // 4 Height, 5 RowSpan, 6 row RowAddr, 7 tail RowAddr. With '1', the attribute
                    // text that find_xmlxx_stringbuilder returns is swapped, in every place it
                    // occurs, for the new value. With any other character, a fixed literal default
                    // and a ム marker are replaced.
                    string rc = find_xmlxx_stringbuilder(frametext, "RowCount=\"");
                    if (rc != "") { frametext.Replace(rc, "RowCount=\"" + endRowAddr.ToString() + "\""); }
                } else {
                    frametext.Replace("RowCount=\"6\"", "RowCount=\"" + endRowAddr.ToString() + "\"");
                    frametext.Replace("ム로카", endRowAddr.ToString());
                }

                // EndRowAddr is the zero-based index of the last row, one below RowCount: 23 for
                // the 24-row example.
                int endrowaddr = endRowAddr - 1;
                if (auto_search[3] == '1') {
                    string er = find_xmlxx_stringbuilder(frametext, "EndRowAddr=\"");
                    if (er != "") { frametext.Replace(er, "EndRowAddr=\"" + endrowaddr.ToString() + "\""); }
                } else {
                    frametext.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + endrowaddr.ToString() + "\"");
                    frametext.Replace("ム셀존로", endrowaddr.ToString());
                }

                // nonumber positions: 0 head, 1 rows, 2 tail. With '1', bare "レ" markers are
                // filled in order of appearance from nae_tablehead[i][0], [1] and so on. Otherwise
                // numbered "レ0" to "レn" are replaced from the highest number down.
                if (nonumber[0] == '1') {
                    int nn = 0;
                    for (int j = 0; j < frametext.Length; j++) {
                        if (frametext[j] == 'レ') {
                            frametext.Replace("レ", get_text(nae_tablehead[i][nn]).Replace("\r\n", tn), j, 1);
                            nn++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > i) {
                    for (int j = nae_tablehead[i].Count - 1; j >= 0; j--) {
                        frametext.Replace("レ" + j.ToString(), get_text(nae_tablehead[i][j]).Replace("\r\n", tn));
                    }
                }
                // Year, grade and class markers are filled after all other head replacements,
                // using the values resolved at the start. The term marker is filled only when
                // hakgi is given.
                frametext.Replace("20○○", hakyundo);
                frametext.Replace("○학년", hakyun + "학년");
                frametext.Replace("○반", aban + "반");
                if (hakgi != "") {
                    frametext.Replace("○학기", hakgi + "학기");
                }
                newtext.Append(frametext);
                frametext.Clear();

                // nrowaddr counts row addresses across this table's data rows and then its tail.
                // chre lists the addresses a row template is expected to carry literally, from
                // rowaddr_st_idx up to rowaddr_st_idx + onerow_num − 1.
                int nrowaddr = rowaddr_st_idx;
                List<int> chre = new List<int>();
                List<int> chre2 = new List<int>();
                for (int j = 0; j < onerow_num; j++) {
                    chre.Add(j + rowaddr_st_idx);
                    chre2.Add(j + rowaddr_st_idx + onerow_num);
                }

                // Each data line becomes one row block. The template and cell list follow the same
                // 3/4/5 choice as the head.
                for (int j = 0; j < n.Count; j++) {
                    List<string> cellfile_list1 = cellfile_list;
                    List<int> chre3 = chre;
                    string fbt = fbt1;
                    if (subjcountt[i] == 4) {
                        fbt = fbt1a; cellfile_list1 = cellfile_lista;
                    } else if (subjcountt[i] == 5) {
                        fbt = fbt1b; cellfile_list1 = cellfile_listb;
                    }
                    //table 시작
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)) {
                        // Cell mode: the row is built from one template per cell, in the order of
                        // the cell list.
                        frametext.Append("<ROW>");
                        string[] nj = n[j].Split('も');
                        string[] nj1 = null, nj2 = null;
                        // In this mode, border-fill and char-shape names apply per row. They are
                        // used only when their lists have one entry per table, and each [i][j] is
                        // a 'も'-separated list with one name per cell.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count) {
                            nj1 = cellborderfill_list[i][j].Split('も');
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count) {
                            nj2 = charshape_list[i][j].Split('も');
                        }

                        // k walks the cell templates, not the data columns. conv_2num(k) supplies
                        // the suffix of this cell's "コ" and "よ" markers.
                        for (int k = 0; k < cellfile_list1.Count; k++) {
                            //CELL 시작
                            string cj = conv_2num(k);
                            int merge_vert_addr = onerow_num;
                            string search_content = j.ToString() + "_" + k.ToString();

                            // A cell in hapn is covered by the merged cell above it, so nothing is
                            // written for it. The first cell of a run gets its span from hapc;
                            // every other cell gets onerow_num.
                            if (hapn.IndexOf(search_content) == -1) {
                                int last_idx = hapt.IndexOf(search_content);
                                if (last_idx != -1) {
                                    merge_vert_addr = hapc[last_idx];
                                }

                                celltext.Append(cellfile_list1[k]);
                                if (auto_search[5] == '1') {
                                    string vmc = find_xmlxx_stringbuilder(celltext, "RowSpan=\"");
                                    if (vmc != "") { celltext.Replace(vmc, "RowSpan=\"" + merge_vert_addr.ToString() + "\""); }
                                } else {
                                    celltext.Replace("RowSpan=\"1\"", "RowSpan=\"" + merge_vert_addr.ToString() + "\"");
                                    celltext.Replace("ム로스", merge_vert_addr.ToString());
                                }
                                // Height is patched only when fitting is on, using the value
                                // computed for this table.
                                if (adj_height) {
                                    if (auto_search[4] == '1') {
                                        string hi = find_xmlxx_stringbuilder(celltext, "Height=\"");
                                        if (hi != "") { celltext.Replace(hi, "Height=\"" + line_height2.ToString() + "\""); }
                                    } else {
                                        celltext.Replace("Height=\"1366\"", "Height=\"" + line_height2.ToString() + "\"");
                                        celltext.Replace("ム높이", line_height2.ToString());
                                    }
                                }
                                //bordername
                                if (nj1 != null && nj1.Length > k) {
                                    string bname1 = nj1[k];
                                    if (bname1 != "") {
                                        if (auto_search[0] == '1') {
                                            string bname1z = find_xmlxx_stringbuilder(celltext, "<CELL BorderFill=\"");
                                            if (bname1z != "") { celltext.Replace(bname1z, "<CELL BorderFill=\"" + bname1 + "\""); }
                                        } else {
                                            celltext.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + bname1 + "\"");
                                            celltext.Replace("コ" + cj, bname1);
                                        }
                                    } else {
                                        celltext.Replace("コ" + cj, "2");
                                    }
                                }
                                //bordername
                                //charshape
                                if (nj2 != null && nj2.Length > k) {
                                    // Same scheme for the character shape, with "3" as the
                                    // fallback for an empty name.
                                    string cname1 = nj2[k];
                                    if (cname1 != "") {
                                        if (auto_search[1] == '1') {
                                            string cname1z = find_xmlxx_stringbuilder(celltext, "<TEXT CharShape=\"");
                                            if (cname1z != "") { celltext.Replace(cname1z, "<TEXT CharShape=\"" + cname1 + "\""); }
                                        } else {
                                            celltext.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + cname1 + "\"");
                                            celltext.Replace("よ" + cj, cname1);
                                        }
                                    } else {
                                        celltext.Replace("よ" + cj, "3");
                                    }
                                }
                                //charshape
                            }
                            // For a covered cell, celltext is empty here, so this appends nothing.
                            frametext.Append(celltext);
                            celltext.Clear();
                        }
                        frametext.Append("</ROW>");
                    } else {
                        //셀단위로 검색해 끼워넣기 시작
                        int frametext_a = onerow_num;
                        // Row mode: the whole row template is used as one piece, so no merging is
                        // possible and its span marker always gets onerow_num.
                        frametext.Append(fbt);
                        frametext.Replace("ム로스", frametext_a.ToString());
                        if (adj_height) {
                            if (auto_search[4] == '1') {
                                string hi = find_xmlxx_stringbuilder(frametext, "Height=\"");
                                if (hi != "") { frametext.Replace(hi, "Height=\"" + line_height2.ToString() + "\""); }
                            } else {
                                frametext.Replace("Height=\"1366\"", "Height=\"" + line_height2.ToString() + "\"");
                                frametext.Replace("ム높이", line_height2.ToString());
                            }
                        }

                        // In this mode, border and shape names are read per column from
                        // cellborderfill_list[i] and charshape_list[i], the same for every row.
                        // They are used only when those lists have at least as many entries as the
                        // row has columns.
                        string[] nj1 = n[j].Split('も');
                        for (int k = 0; k < nj1.Length; k++) {
                            string cj = conv_2num(k);
                            //frameborder 개편
                            if (cellborderfill_list != null && cellborderfill_list[i].Count >= nj1.Length) {
                                string bname1 = cellborderfill_list[i][k];
                                if (bname1 != "") {
                                    frametext.Replace("コ" + cj, bname1);
                                } else {
                                    frametext.Replace("コ" + cj, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[i].Count >= nj1.Length) {
                                string cname1 = charshape_list[i][k];
                                if (cname1 != "") {
                                    frametext.Replace("よ" + cj, cname1);
                                } else {
                                    frametext.Replace("よ" + cj, "3");
                                }
                            }
                            //frameborder 개편
                            if (nonumber[1] != '1') {
                                // Numbered content markers use the same conv_2num suffix as the
                                // border and shape markers of that column.
                                frametext.Replace("レ" + cj, get_text(nj1[k]).Replace("\r\n", tn));
                            }
                        }
                        //레 자동 넘버링 기능해제부분
                        if (nonumber[1] == '1') {
                            // Sequential mode: bare "レ" markers take the row's columns in order of
                            // appearance.
                            int lenum = 0;
                            for (int l = 0; l < frametext.Length; l++) {
                                if (frametext[l] == 'レ') {
                                    frametext.Replace("レ", get_text(nj1[lenum]).Replace("\r\n", tn), l, 1);
                                    lenum++;
                                }
                            }
                        }
                    }
                    // Auto mode takes the number inside the first RowAddr attribute and renumbers
                    // onerow_num consecutive addresses from it. Example: template RowAddr="3",
                    // onerow_num 2 and nrowaddr 5 turn 3 into 5 and 4 into 6, leaving nrowaddr at
                    // 7. If the number cannot be parsed, only the found attribute gets one
                    // address.
                    if (auto_search[6] == '1') {
                        string ra = find_xmlxx_stringbuilder(frametext, "RowAddr=\"");
                        if (ra != "") {
                            try {
                                int ra_num = int.Parse(ra.Replace('"', 'レ').Split('レ')[1]);
                                for (int l = 0; l < onerow_num; l++) {
                                    frametext.Replace("RowAddr=\"" + ra_num.ToString() + "\"", "RowAddr=\"" + nrowaddr.ToString() + "\"");
                                    ra_num++;
                                    nrowaddr++;
                                }
                            } catch {
                                frametext.Replace(ra, "RowAddr=\"" + nrowaddr.ToString() + "\"");
                                nrowaddr++;
                            }
                        }
                    } else {
                        // Without auto mode, the literal template addresses in chre and the "ム로에"
                        // markers are renumbered, one per sub-row.
                        for (int l = 0; l < onerow_num; l++) {
                            frametext.Replace("RowAddr=\"" + chre3[l].ToString() + "\"", "RowAddr=\"" + nrowaddr.ToString() + "\"");
                            frametext.Replace("ム로에" + l.ToString(), nrowaddr.ToString());
                            nrowaddr++;
                        }
                    }
                    // Free replacements for this row: 'も'-separated "find ヲ value" pairs. The find
                    // side is used as given; only the value passes through get_text and tn.
                    foreach (string c in nae_replace[i][j].Split('も')) {
                        string[] tt = c.Split('ヲ');
                        frametext.Replace(tt[0], get_text(tt[1]).Replace("\r\n", tn));
                    }
                    // The finished row goes into tailtext so the "は" cleanup below can run over
                    // all rows of the table at once.
                    tailtext.Append(frametext);
                    frametext.Clear();
                }
                // Removes "は" markers from the highest number down. "は12" goes before "は1", so
                // removing "は1" cannot leave a stray "2". Any bare "は" left over is removed
                // afterwards.
                if (dellhap_num > 0) {
                    for (int j = dellhap_num; j >= 0; j--) {
                        tailtext.Replace("は" + j.ToString(), "");
                    }
                    tailtext.Replace("は", "");
                }
                newtext.Append(tailtext);
                tailtext.Clear();

                //tabletail
                if (subjcountt[i] == 3) { frametext.Append(get_fromfile(dbpath + "t3")); }
                else if (subjcountt[i] == 4) { frametext.Append(get_fromfile(dbpath + "t3a")); }
                else if (subjcountt[i] == 5) { frametext.Append(get_fromfile(dbpath + "t3b")); }
                else { frametext.Append(get_fromfile(dbpath + "t3")); }
                // Tail replacements use the same "find ヲ replacement" form as the head.
                if (replace_tabletail != null && replace_tabletail.Count > i) {
                    foreach (string chb in replace_tabletail[i]) {
                        string[] chb1 = chb.Split('ヲ');
                        frametext.Replace(get_text(chb1[0]).Replace("\r\n", tn), get_text(chb1[1]).Replace("\r\n", tn));
                    }
                }
                //tabletail 치환문자 조작.

                if (auto_search[7] == '1') {
                    // Tail rows are renamed in two passes through "へ" tokens. Renaming in place
                    // could rename an address twice when old and new numbers overlap: with
                    // template rows 3 and 4 and new numbers 4 and 5, a single pass would turn both
                    // into 5.
                    string ra = find_xmlxx_stringbuilder(frametext, "RowAddr=\"");
                    if (ra != "") {
                        try {
                            List<string> ca = new List<string>();
                            int ra_num = int.Parse(ra.Replace('"', 'レ').Split('レ')[1]);
                            for (int l = 0; l < table_tail_linenum[i]; l++) {
                                string cj = "へ" + conv_2num(l);
                                frametext.Replace("RowAddr=\"" + ra_num.ToString() + "\"", cj);
                                ca.Add(cj);
                                ra_num++;
                            }
                            for (int l = 0; l < table_tail_linenum[i]; l++) {
                                frametext.Replace(ca[l], "RowAddr=\"" + nrowaddr.ToString() + "\"");
                                nrowaddr++;
                            }
                        } catch {
                            frametext.Replace(ra, "RowAddr=\"" + nrowaddr.ToString() + "\"");
                            nrowaddr++;
                        }
                    }
                } else {
                    // Without auto-search, each tail row must carry the literal RowAddr 5 or a
                    // "ム로에<l>" placeholder. Each pass changes the "RowAddr=\"5\"" of row l only.
                    for (int l = 0; l < table_tail_linenum[i]; l++) {
                        replace_row_sb(frametext, l, "RowAddr=\"5\"", "RowAddr=\"" + nrowaddr.ToString() + "\"");
                        frametext.Replace("ム로에" + l.ToString(), nrowaddr.ToString());
                        nrowaddr++;
                    }
                }

                // Tail content markers come from nae_tabletail[i] and follow the same
                // sequential-or-numbered rule as the head.
                if (nonumber[2] == '1') {
                    int nc = 0;
                    for (int j = 0; j < frametext.Length; j++) {
                        if (frametext[j] == 'レ') {
                            frametext.Replace("レ", get_text(nae_tabletail[i][nc]).Replace("\r\n", tn), j, 1);
                            nc++;
                        }
                    }
                }
                else if (nae_tabletail != null && nae_tabletail.Count > i) {
                    for (int j = nae_tabletail[i].Count - 1; j >= 0; j--) {
                        frametext.Replace("レ" + j.ToString(), get_text(nae_tabletail[i][j]).Replace("\r\n", tn));
                    }
                }
                if (hakgi != "") {
                    frametext.Replace("○학기", hakgi + "학기");
                }
                // The hours marker becomes the number of data lines of this table: 17 lines give
                // "17시간".
                frametext.Replace("○시간", n.Count.ToString() + "시간");
                newtext.Append(frametext);
                frametext.Clear();
            }

            // Closes the document with the "b" fragment from the same template folder.
            newtext.Append(get_fromfile(dbpath + "b"));
            // A name is kept only if it is longer than five characters and ends in ".hwp".
            // "report" becomes "report.hwp", and "a.hwp" (five characters) becomes "a.hwp.hwp". An
            // empty name gets the fixed default.
            if (savefilename == "") { savefilename = "한글변환파일.hwp"; }
            else if (savefilename.Length > 5 && savefilename.Substring(savefilename.Length - 4) == ".hwp") { }
            else {
                savefilename = savefilename + ".hwp";
            }
            // The path is relative to the working directory. StreamWriter(string) writes UTF-8 and
            // replaces any existing file.
            string hwppath = @"hwp\" + savefilename;
            System.IO.StreamWriter sw = new System.IO.StreamWriter(hwppath);
            sw.Write(newtext);
            sw.Close();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // When ee_hwpopen is set, the finished file is opened through the shell with whatever
            // program is associated with it.
            if (ee_hwpopen) {
                System.Diagnostics.Process.Start(hwppath);
            }
            return hwppath;
        }

        /// <summary>
        /// Returns the extra height needed for tall rows. For each data line it takes the largest
        /// count of '\r'-separated pieces among its cells. A line with more than three pieces adds
        /// (pieces − 2) × 700: five lines add 2100, and three or fewer add nothing.
        /// </summary>
        private int get_line_anurri_height(List<string> nn) {
            int anurri_height = 0;
            foreach (string n in nn) {
                int linemax = 0;
                foreach (string nc in n.Split('も')) {
                    string[] nc1 = nc.Split('\r');
                    if (nc1.Length > linemax) {
                        linemax = nc1.Length;
                    }
                }
                if (linemax > 3) {
                    int linemax2 = linemax - 2;
                    anurri_height += (linemax2 * 700);
                }
            }
            return anurri_height;
        }

        /// <summary>
        /// 모든 과목이표시된 반진도표(전과목진도표).
        /// </summary>
        /// <param name="syear">학년</param>
        /// <param name="hakgi">0:전체 1:1학기 2:2학기</param>
        /// <param name="nusisu">누가시수</param>
        /// <param name="sero">세로형 여부</param>
        /// <param name="onepage">한페이지에 한학기씩</param>
        public string h_sjjindo_allone(string syear, string hakgi, bool nusisu, bool sero, bool onepage) {
            // One list entry is collected per requested term, so with hakgi "0", index 0 is term 1
            // and index 1 is term 2.
            List<List<string>> nae = new List<List<string>>();
            List<List<string>> replace_tablehead = new List<List<string>>();
            List<List<string>> replace_tabletail = new List<List<string>>();
            List<List<string>> cell_bf = new List<List<string>>();
            List<int> cs = new List<int>();
            List<int> subjcountt = new List<int>();
            string m_sjh = "";
            string m_sjh2 = "";

            // sm_md.mdb and year_table.mdb stay open for both terms and are closed only after all
            // terms are read.
            OleDbConnection Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb");
            if (sj_dbpath != "") {
                Conn_smmd = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\sm_md.mdb");
            }
            Conn_smmd.Open();

            OleDbConnection Conn_year = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            if (sj_dbpath != "") {
                Conn_year = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\year_table.mdb");
            }
            Conn_year.Open();

            // "1" or "0" reads term 1 from sj1.mdb. The term's head and tail pairs and rows are
            // added at the same index in every list.
            if (hakgi == "1" || hakgi == "0") {
                OleDbConnection Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb");
                if (sj_dbpath != "") {
                    Conn_sj1 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\sj1.mdb");
                }
                Conn_sj1.Open();
                // The overload returns "_h1", "_h2" or an empty string. These results drive the
                // template folder suffix below.
                m_sjh = h_sjjindo_allone(
                    syear, "1", nusisu, sero, onepage, Conn_smmd, Conn_sj1, Conn_year, out List<string> dbnae, out List<string> replace_tablehead1, out List<string> replace_tabletail1);
                nae.Add(dbnae);
                replace_tablehead.Add(replace_tablehead1);
                replace_tabletail.Add(replace_tabletail1);
                cs.Add(0);
                subjcountt.Add(1);
                Conn_sj1.Close();
            }
            if (hakgi == "2" || hakgi == "0") {
                OleDbConnection Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb");
                if (sj_dbpath != "") {
                    Conn_sj2 = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sj_dbpath + @"\sj2.mdb");
                }
                Conn_sj2.Open();
                m_sjh2 = h_sjjindo_allone(
                    syear, "2", nusisu, sero, onepage, Conn_smmd, Conn_sj2, Conn_year, out List<string> dbnae, out List<string> replace_tablehead1, out List<string> replace_tabletail1);
                nae.Add(dbnae);
                replace_tablehead.Add(replace_tablehead1);
                replace_tabletail.Add(replace_tabletail1);
                cs.Add(0);
                subjcountt.Add(1);
                Conn_sj2.Close();
            }
            Conn_smmd.Close();
            Conn_year.Close();

            // The class number for the file name is read from the sj_dbpath folder's usd.ini when
            // that is set.
            string aban1 = "";
            if (sj_dbpath == "") {
                aban1 = inicls.IniControl.getIni(@".\usd.ini", "login", "aban");
            }
            else {
                aban1 = inicls.IniControl.getIni(sj_dbpath + @"\usd.ini", "login", "aban");
            }

            // Example: grade "3", class "2" and sero true give "3학년_2반_전과목진도표_세로형".
            string savefilename = syear + "학년_" + aban1 + "반_전과목진도표";
            if (sero) { savefilename += "_세로형"; } else { savefilename += "_가로형"; }

            // Template folder name: grades 1–2, 3–4 and 5–6 add 1, 2 and 3, so grade 4 gives
            // "sjao2"; any other grade adds no digit. "_h2" wins over "_h1" when either term
            // reported it.
            string fsh = "sjao";
            if (syear == "1" || syear == "2")
                fsh += "1";
            else if (syear == "3" || syear == "4")
                fsh += "2";
            else if (syear == "5" || syear == "6")
                fsh += "3";

            if (m_sjh == "_h2" || m_sjh2 == "_h2")
                fsh += "_h2";
            else if (m_sjh == "_h1" || m_sjh2 == "_h1")
                fsh += "_h1";
            // Hands the per-term lists, the template folder name and the file name to
            // hml_maker_sjjindo_allone, returning its result; !sero is passed in that call, so
            // portrait is off when sero is false.
            return hml_maker_sjjindo_allone(fsh, nae, null, null, cell_bf, replace_tablehead, replace_tabletail, savefilename, cs, false, !sero, true, "000", 0, "11111111", 3, subjcountt, "", null, null, null, true, null, 0, 0, null, false, 1, "", "", "", "", "", "", null);
        }

        /// <summary>
        /// Fills one term's data. dbnae gets one 'も'-joined string per period; replace_tablehead
        /// and replace_tabletail get "marker ヲ value" pairs. Returns "_h2" when both the A and B
        /// groups have counts, "_h1" when only one does, and empty otherwise.
        /// </summary>
        private string h_sjjindo_allone(string syear, string hakgi, bool nusisu, bool sero, bool onepage
            , OleDbConnection Conn_smmd, OleDbConnection Conn_sj, OleDbConnection Conny, out List<string> dbnae, out List<string> replace_tablehead, out List<string> replace_tabletail) {

            dbnae = new List<string>();
            replace_tablehead = new List<string>();
            replace_tabletail = new List<string>();
            string m_sjh = "";
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            dravalio.schoolmaster.g_siilsu_get.Form1 fsjh = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
            // The subject list comes from orid.ini [subjlong] under the grade key, split on
            // commas. "A" and "B" are appended when the counts from hakgi_hakja_sisu2 are
            // non-zero. An empty ini value still yields one empty entry in g.
            string klop2 = inicls.IniControl.getIni(@".\orid.ini", "subjlong", syear);
            int[] r11 = fsjh.hakgi_hakja_sisu2(syear, Conny);
            if (r11[0] > 0 || r11[2] > 0) { klop2 += ",A"; }
            if (r11[1] > 0 || r11[3] > 0) { klop2 += ",B"; }
            List<string> g = new List<string>(klop2.Split(','));
            int gbna = r11[0] + r11[2];
            int gbnb = r11[1] + r11[3];
            if (gbna > 0 && gbnb > 0) { m_sjh = "_h2"; } else if (gbna > 0 || gbnb > 0) { m_sjh = "_h1"; }

            // all_subj_dat[i][i2] holds subject i for period i2 as a 'レ'-separated string. nx2[i]
            // is that subject's total, used for the tail markers.
            List<string>[] all_subj_dat = fsjh.dan_cha_per_week_autoAdj(g, hakgi, out List<int> nx2, true, Conn_smmd, Conn_sj); //주간시수계산
            //진도데이터 각각 작성.
            List<string>[] month_list, week_list, retassigndate_list, retassignweek_list;
            fsjh.month_week_gigan_per_hakgi(out month_list, out week_list, out retassigndate_list, out retassignweek_list, Conn_smmd);
            // Term "1" reads index 0 and term "2" index 1. A non-numeric term makes int.Parse
            // throw.
            int hgn = int.Parse(hakgi) - 1;

            // Each period becomes one row: month, week with its date range, then per subject a
            // content cell and a count cell. With nusisu, the count cell shows a2[1] above a dash
            // line and a2[2] below it. The trailing 'も' is cut off, and the row is kept only if at
            // least one subject has content.
            for (int i2 = 0; i2 < month_list[hgn].Count; i2++) {
                string data_is = "";
                string n = month_list[hgn][i2] + "も" + week_list[hgn][i2] + "주\r\n(" + fsjh.conv_gigan_nomonth(retassigndate_list[hgn][i2]) + ")も";
                for (int i = 0; i < g.Count; i++) {
                    string[] a2 = all_subj_dat[i][i2].Split('レ');
                    data_is += a2[0];
                    if (nusisu) {
                        n += fix_danj(a2[0], sero, onepage) + "も" + a2[1] + "\r\n—\r\n" + a2[2] + "も";
                    } else {
                        n += fix_danj(a2[0], sero, onepage) + "も" + a2[1] + "も";
                    }
                }
                n = n.Substring(0, n.Length - 1);
                if (data_is != "") { dbnae.Add(n); }

            }
            // Head markers in nae_table_d1a pair by index with values in nae_table_d3; tail
            // markers in d5 pair with values in d6. The year value always comes from the working
            // directory's inis.ini, even when sj_dbpath is set.
            List<string> nae_table_d1a = new List<string>();
            List<string> nae_table_d3 = new List<string>();
            List<string> nae_table_d5 = new List<string>();
            List<string> nae_table_d6 = new List<string>();
            nae_table_d1a.Add("20○○학년도");
            nae_table_d3.Add(inicls.IniControl.getIni(@".\inis.ini", "ayear", "ayear") + "학년도");
            nae_table_d1a.Add("○학기");
            nae_table_d3.Add(hakgi + "학기");
            nae_table_d1a.Add("○학년");
            nae_table_d3.Add(syear + "학년");
            nae_table_d1a.Add("○반");
            if (sj_dbpath == "") {
                nae_table_d3.Add(inicls.IniControl.getIni(@".\usd.ini", "login", "aban") + "반");
            }
            else {
                nae_table_d3.Add(inicls.IniControl.getIni(sj_dbpath + @"\usd.ini", "login", "aban") + "반");
            }

            // Length passed to conv_hakja_subjname, chosen by subject count and orientation. Eight
            // subjects give 7 in portrait and 10 in landscape; counts not listed keep 5.
            int cont_len = 5;
            if (sero == true) {
                if (g.Count == 7) { cont_len = 8; }
                else if (g.Count == 8) { cont_len = 7; }
                else if (g.Count == 11) { cont_len = 5; }
                else if (g.Count == 12) { cont_len = 5; }
                else if (g.Count == 13) { cont_len = 5; }
            } else {
                if (g.Count == 7) { cont_len = 12; }
                else if (g.Count == 8) { cont_len = 10; }
                else if (g.Count == 11) { cont_len = 7; }
                else if (g.Count == 12) { cont_len = 7; }
                else if (g.Count == 13) { cont_len = 6; }
            }

            // Each subject gets a head marker "○○" plus its conv_2num suffix, mapped to its name,
            // and a tail marker "계" plus suffix plus "○", mapped to its total. nx2 must have at
            // least g.Count entries.
            for (int i = 0; i < g.Count; i++) {
                nae_table_d1a.Add("○○" + conv_2num(i.ToString()));
                nae_table_d3.Add(conv_hakja_subjname(g[i], syear, cont_len, false));
                nae_table_d5.Add("계" + conv_2num(i.ToString()) + "○");
                nae_table_d6.Add(nx2[i].ToString());
            }
            // Pairs are joined with 'ヲ', the separator hml_maker_sja splits replace_tablehead and
            // replace_tabletail entries on.
            for (int i4 = 0; i4 < nae_table_d1a.Count; i4++) {
                replace_tablehead.Add(nae_table_d1a[i4] + "ヲ" + nae_table_d3[i4]);
            }
            for (int i4 = 0; i4 < nae_table_d5.Count; i4++) {
                replace_tabletail.Add(nae_table_d5[i4] + "ヲ" + nae_table_d6[i4]);
            }
            // Restores the cursor set at the start of this overload before returning the group
            // suffix.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return m_sjh;
        }
        #endregion
    }
}
