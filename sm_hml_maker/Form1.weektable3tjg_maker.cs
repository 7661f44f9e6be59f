/*
 * Builds one word-processor markup document holding a table for each group in nae, and writes it
 * under the hwp folder as a .hwp file. Markup fragments are read from files under dbpath_hml plus
 * pjj (or its g subfolder when garo), and their placeholder tokens are replaced with ini values,
 * row data, merge spans, heights and row addresses. Three StringBuilders share the work:
 * stringbuilder gathers output, trash holds one fragment at a time, and sb_nae receives each
 * finished row before stringbuilder is cleared. Because StringBuilder.Replace scans the whole
 * buffer, that clearing is what keeps later row replacements local. Two wrapper overloads choose
 * between h_weektable3dj and h_weektable3d from an ini flag, and load_guljae_info2 appends label
 * replacements.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Drawing;
using System.Text;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Each nae[i] is one table, and each string in it is one data row whose fields are split
        /// on 'も'; a row equal to "ロ" is counted but gets no text. auto_search is read as flags by
        /// index: 0 BorderFill, 1 CharShape, 2 RowCount, 3 EndRowAddr/EndColAddr, 4 Height, 5
        /// RowSpan, 6 RowAddr. A '1' means the attribute is located with find_xmlxx_stringbuilder,
        /// and anything else means a fixed literal plus a token is replaced. nonumber[0] and
        /// nonumber[1] choose positional "レ" filling for the head and the cells. table_tail_linenum
        /// needs an entry for every group.
        /// </summary>
        private void hml_maker_weektable3tjg(string pjj, List<List<string>> nae,List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead,List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> nae_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, Boolean t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, string hjj, List<int> subj_numlist, bool viewmark, string sff, float naefont, string bgidx, string font_nn, string guljaeinfo)
        {
            // The wait cursor is set back to the default only at the end of the normal path.
            Cursor.Current = Cursors.WaitCursor;
            // The value "a" for hakyun, hakyundo or aban means read it from an ini file; a
            // non-empty dataload_path moves that ini lookup into that subfolder.
            if (hakyun == "a") {if (dataload_path == "") hakyun = inicls.IniControl.getIni(@".\usd.ini", "login", "ayear"); else hakyun = inicls.IniControl.getIni(@".\" + dataload_path + "\\usd.ini", "login", "ayear"); }
            if (hakyundo == "a") {if (dataload_path == "") hakyundo = inicls.IniControl.getIni(@".\inis.ini", "ayear", "ayear"); else hakyundo = inicls.IniControl.getIni(@".\" + dataload_path + "\\inis.ini", "ayear", "ayear"); }
            if (aban == "a") { if (dataload_path == "") aban = inicls.IniControl.getIni(@".\usd.ini", "login", "aban"); else aban = inicls.IniControl.getIni(@".\" + dataload_path + "\\usd.ini", "login", "aban"); }
            // Every fragment file used below (a, t0, t1, t2, g+guljaeinfo, t3h, t3b, t3g, t3p,
            // t3s, sff, bm) is read relative to this folder, and garo switches to its g subfolder.
            string path =  dbpath_hml  +pjj+ @"\";
            if (garo) path = dbpath_hml + pjj + @"\g\";

            // Inserted between tables: it closes the open paragraph and opens one with
            // PageBreak="true"; when breakpage is false, an empty paragraph is inserted instead of
            // a page break.
            string breakpagez = "<CHAR /></TEXT>" + "</P>" + "<P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\">" + "<TEXT CharShape=\"1\">";
            // Paragraph break used only when column 4 text is split at spaces in the bypass case
            // further down.
            string lc = "</CHAR></TEXT>" + "</P>" + "<P ParaShape=\"5\" Style=\"0\">" + "<TEXT CharShape=\"8\">" + "<CHAR>";
            if (breakpage == false) breakpagez = "<CHAR /></TEXT>" + "</P>" + "<P ParaShape=\"1\" Style=\"0\">" + "<TEXT CharShape=\"1\"/></P>" + "<P ParaShape=\"1\" Style=\"0\">" + "<TEXT CharShape=\"1\">";
            // linechange is the line separator looked for in data text, and linechangeX is the
            // markup that replaces it by closing the paragraph and opening a new one with
            // ParaShape 7 and CharShape 24.
            string linechange = "\r\n";
            string linechangeX = "</CHAR></TEXT>" + "</P>" + "<P ParaShape=\"7\" Style=\"0\">" + "<TEXT CharShape=\"24\">" + "<CHAR>";
            if (linechangeb != "")
            {
                // linechangeb has the form para_char[_separator]; for example "9_30" gives
                // ParaShape="9" and CharShape="30", and a third part replaces "\r\n" as the
                // separator. A single part changes nothing.
                string[] asdf = linechangeb.Split('_');
                if(asdf.Length >= 2)
                    linechangeX = "</CHAR></TEXT>" + "</P>" + "<P ParaShape=\"" + asdf[0] + "\" Style=\"0\">" + "<TEXT CharShape=\"" + asdf[1] + "\">" + "<CHAR>";
                if (asdf.Length >= 3)
                    linechange = asdf[2];
            }
            // stringbuilder is the output buffer, trash holds one fragment while its tokens are
            // replaced, and sb_nae collects finished rows.
            StringBuilder stringbuilder = new StringBuilder(1000000);
            StringBuilder trash = new StringBuilder(100000);
            StringBuilder sb_nae = new StringBuilder(50000);
            // t0 is the table head, and t1 is the row fragment; t2, read only when t2is, is used
            // for every row after the first.
            string tablehead = get_fromfile(path + "t0");
            string tabletail = get_fromfile(path + "t1");
            string t2 = "";
            if (t2is) t2 = get_fromfile(path + "t2");
            List<string> cellfile_list_calc = new List<string>();
            // Cell-by-cell mode, used when cellmust is set or merge columns are given. Cell
            // fragments come either from the listed files, whose contents go into
            // cellfile_list_calc while cellfile_list keeps the cell count, or from get_celllist
            // over t2 or t1.
            if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                        cellfile_list_calc.Add(get_fromfile(cellfile_list[i]));
                }
                else if (t2 != "") cellfile_list = get_celllist(t2);
                else cellfile_list = get_celllist(tabletail);
            }
            // Page head: fragment a gets each "tokenヲtext" entry replaced, and entries without 'ヲ'
            // are skipped.
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                trash.Append(get_fromfile(path + "a"));
                foreach (string a in nae_pagehead)
                {
                    string[] j = a.Split('ヲ');
                    if (j.Length>=2)
                        trash.Replace(j[0], get_text(j[1]).Replace(linechange, linechangeX));
                }
                stringbuilder.Append(trash);
                trash.Clear();
            }
            else
                stringbuilder.Append(get_fromfile(path + "a"));
            // One pass per table; rows, merges and the optional tail rows all belong to group i.
            for (int i = 0; i < nae.Count; i++)   //반
            {
                // Every table except the first is preceded by the page-break or spacer markup.
                if (i > 0)
                    stringbuilder.Append(breakpagez);
                Boolean bypass = false;
                List<string> nae1 = nae[i];
                // Total rows = rows above the data + tail rows + data rows × rows per item. For
                // example, 3 + 2 + 5×1 = 10, so the last row index set below is 9.
                int table_TailRowCount = rowaddr_st_idx+table_tail_linenum[i] + nae1.Count * onerow_num ;
                // Row height used when adj_height is off or when there is no data.
                int Height = 1366;
                // Spreads the table's free height evenly over its lines, so each data row grows by
                // the same amount.
                if (adj_height && nae1.Count>0)
                {
                    // line_height and table_max_height are parameters, so a default filled in here
                    // stays for every later group.
                    if (line_height == 0) line_height = Height;
                    int sum_nae_linecount = nae1.Count;
                    if (extra_lines != null && extra_lines.Length > i)
                        sum_nae_linecount += extra_lines[i];
                    if (table_max_height == 0)
                    {
                        if (garo == false)
                            table_max_height = 62000;
                        else
                            table_max_height = 38000;
                    }
                    // Base content height is one line_height per data row and per extra line.
                    Int32 naeheight = sum_nae_linecount * line_height;
                    Int32 naeheight_anurri = 0;
                    System.Drawing.Font font_conv = new System.Drawing.Font(font_nn, naefont);
                    foreach (string a in nae1)
                    {
                        // Blank rows add no wrapped-text height, but they are still counted in
                        // sum_nae_linecount.
                        if (a == "ロ") { continue; }
                        // Fields 1 and 2 are wrapped at widths 197 and 323 in the given font, and
                        // the larger line count sets this row's extra height; every non-blank row
                        // needs at least three fields.
                        string[] naestr = a.Split('も');
                        int naestr_linecount_idx = get_boxlines(naestr[1], (float)197, font_conv);
                        int naestr_linecount_idx2 = get_boxlines(naestr[2], (float)323, font_conv);
                        if (naestr_linecount_idx2 > naestr_linecount_idx) naestr_linecount_idx = naestr_linecount_idx2;
                        int get_line_anurri_height2 = get_line_anurri_height(naestr_linecount_idx, (int)naefont, (int)naefont);
                        naeheight_anurri += get_line_anurri_height2;
                    }
                    naeheight += naeheight_anurri;
                    font_conv.Dispose(); font_conv = null;
                    // Example: max 62000 with 10 lines of 1366 and no wrapping extra gives 48340
                    // free, ee = 4834 and Height = 6200, which is then capped at 2600; bypass
                    // turns true because ee ≥ 800.
                    int table_height0 = table_max_height - naeheight;
                    // When 10 or less is left over, rows keep line_height and no extra space is
                    // shared out.
                    if (table_height0 > 10)
                    {
                        int ee = table_height0 / (sum_nae_linecount);
                        // bypass lets column 4 text be split at spaces in positional cell mode.
                        if (ee >= 800)
                            bypass = true;
                        Height = line_height + ee;
                    }
                    else if (line_height != 0)
                        Height = line_height;
                    if (Height > 2600)
                        Height = 2600;
                }
                // Merge spans: inside each merge column, consecutive rows with equal values are
                // joined. The first row of a run is stored as "row_col" in hapcolum_calc, with its
                // span in the parallel list hapcolum_rowremain. The rows it covers go into
                // hapcolum_calc_disable and are not emitted. For example, values A, A, B with
                // onerow_num 1 give "0_idx" a span of 2 and disable "1_idx".
                List<string> hapcolum_calc = new List<string>();
                List<int> hapcolum_rowremain = new List<int>();
                List<string> hapcolum_calc_disable = new List<string>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int z = 0; z < hapcolum_idx_list.Count; z++)
                    {
                        int createrowm = -1;
                        int hapvrow = onerow_num;
                        // Sentinel meaning that no previous value has been seen yet in this
                        // column.
                        string hapcheck = "はzzz";
                        int idx = hapcolum_idx_list[z];
                        for (int j = 0; j < nae1.Count; j++)
                        {
                            string[] naestr = nae1[j].Split('も');
                            string nowvalue = naestr[idx];
                            if (hapcheck == nowvalue)
                            {
                                hapvrow += onerow_num;
                                hapcolum_calc_disable.Add(j + "_" + idx);
                            }
                            else
                            {
                                // Only runs longer than one item are stored; a single row keeps
                                // the default span.
                                if (hapcheck != "はzzz" && hapvrow != onerow_num)
                                {
                                    hapcolum_calc.Add(createrowm + "_" + idx);
                                    hapcolum_rowremain.Add(hapvrow);
                                }
                                createrowm = j;
                                hapvrow = onerow_num;
                                hapcheck = nowvalue;
                            }
                        }
                        // Stores the run still open after the last row.
                        if (hapcheck != "はzzz" && hapvrow != onerow_num)
                        {
                            hapcolum_calc.Add(createrowm + "_" + idx);
                            hapcolum_rowremain.Add(hapvrow);
                        }
                    }
                }
                // The head is appended to the whole buffer, so these Replace calls also scan
                // earlier output; "の" takes the content of file g+guljaeinfo.
                stringbuilder.Append(tablehead);
                stringbuilder.Replace("の", get_fromfile(path +"g"+ guljaeinfo));
                // The token レbgレ becomes "2" for bgidx "0" and "28" otherwise.
                if (bgidx == "0")
                    stringbuilder.Replace("レbgレ", "2");
                else 
                    stringbuilder.Replace("レbgレ", "28");

                // Entries are "fromヲto" and both go through get_text; in the search text "\r\n" is
                // converted, not linechange.
                if (replace_tablehead != null && replace_tablehead.Count > i)
                {
                    foreach (string rhd in replace_tablehead[i])
                    {
                        string[] rhx = rhd.Split('ヲ');
                        stringbuilder.Replace(get_text(rhx[0]).Replace("\r\n", linechangeX), get_text(rhx[1]).Replace(linechange, linechangeX));
                    }
                }
                // Sets the table row count either on the attribute text returned by
                // find_xmlxx_stringbuilder, or on the literal RowCount="6" and the token ム로카.
                if (auto_search[2] == '1')
                {
                    string find = find_xmlxx_stringbuilder(stringbuilder, @"RowCount=""");
                    if (find != "") stringbuilder.Replace(find, @"RowCount=""" + table_TailRowCount + @"""");
                }
                else { stringbuilder.Replace(@"RowCount=""6""", @"RowCount=""" + table_TailRowCount + @""""); stringbuilder.Replace("ム로카", table_TailRowCount.ToString()); }
                int table_LastRowIdx = table_TailRowCount - 1;
                // Sets the last row index; in the fixed-literal branch the ム셀존로 token gets that
                // index only when there is at most one subject, because otherwise it is filled
                // with cell zones below.
                if (auto_search[3] == '1')
                {
                    string find = find_xmlxx_stringbuilder(stringbuilder, @"EndRowAddr=""");
                    if (find != "") stringbuilder.Replace(find, @"EndRowAddr=""" + table_LastRowIdx + @"""");
                }
                else { stringbuilder.Replace(@"EndRowAddr=""5""", @"EndRowAddr=""" + table_LastRowIdx + @""""); if (subj_numlist.Count <= 1) stringbuilder.Replace("ム셀존로", table_LastRowIdx.ToString()); }
                // The end column is set only for tables without tail rows and needs
                // endCol_Addr[i].
                if (table_tail_linenum[i] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3] == '1')
                    {
                        string find = find_xmlxx_stringbuilder(stringbuilder, @"EndColAddr=""");
                        if (find != "") stringbuilder.Replace(find, @"EndColAddr=""" + endCol_Addr[i] + @"""");
                    }
                    else { stringbuilder.Replace(@"EndColAddr=""0""", @"EndColAddr=""" + endCol_Addr[i] + @""""); stringbuilder.Replace("ム셀존콜", endCol_Addr[i]); }
                }

                // With several subjects, one CELLZONE covering columns 0–10 is emitted on the
                // first row of each subject block. For example, start 3 and counts [2,3,1] give
                // rows 3, 5 and 8. The last zone takes its BorderFill from field 8 of
                // cellborderfill_list[i][0], and the others use 16. ム셀존리카 becomes 3 plus the
                // subject count.
                if (subj_numlist.Count > 1)
                {
                    string bb = "";
                    int zonest_col = rowaddr_st_idx - 1;
                    int zoneend_col = rowaddr_st_idx - 1;
                    for (int j = 0; j < subj_numlist.Count; j++)
                    {
                        zoneend_col += subj_numlist[j];
                        zonest_col++;
                        if (j == subj_numlist.Count - 1)
                            bb +="<CELLZONE BorderFill=\"" + cellborderfill_list[i][0].Split('も')[8] + "\" EndColAddr=\"10\" EndRowAddr=\"" + zonest_col + "\" StartColAddr=\"0\" StartRowAddr=\"" + zonest_col + "\" />";

                        else
                            bb += "<CELLZONE BorderFill=\"16\" EndColAddr=\"10\" EndRowAddr=\"" + zonest_col + "\" StartColAddr=\"0\" StartRowAddr=\"" + zonest_col + "\" />";
                        zonest_col = zoneend_col;
                    }
                    stringbuilder.Replace("ム셀존로", bb);

                    int setHeaderHeightIdx = 3 + subj_numlist.Count;
                    stringbuilder.Replace("ム셀존리카", setHeaderHeightIdx.ToString());
                }
                else
                {
                    stringbuilder.Replace("ム셀존로", "");
                    stringbuilder.Replace("ム셀존리카", "3");
                }

                // Fills the year, grade and class labels; the term label is filled only when hakgi
                // is non-empty.
                stringbuilder.Replace(string.Format("20○○"), hakyundo);
                stringbuilder.Replace(string.Format("○학년"), hakyun + "학년");
                stringbuilder.Replace(string.Format("○반"), aban + "반");
                if(hakgi != "")
                    stringbuilder.Replace(string.Format("○학기"), hakgi + "학기");
                // Positional mode: each 'レ' in the buffer is replaced, in order, by the next head
                // label. The (ii, 1) range limits each Replace to that one character.
                if (nonumber[0] == '1')
                {
                    int count_sharp = 0;
                    for (int ii = 0; ii < stringbuilder.Length; ii++)
                    {
                        if (stringbuilder[ii] == 'レ')
                        {
                            stringbuilder.Replace("レ", get_text(nae_tablehead[i][count_sharp]).Replace(linechange, linechangeX), ii, 1);
                            count_sharp++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > i)
                    for (int j = nae_tablehead[i].Count-1; j >=0 ; j--)
                        stringbuilder.Replace("レ"+j, get_text(nae_tablehead[i][j]).Replace(linechange, linechangeX));

                stringbuilder.Append(trash);
                trash.Clear();
                // nowrowaddr is the running row address given to each emitted physical row.
                // tailrow and tailrow2 hold the addresses written in t1 and t2; for example, start
                // 3 and onerow_num 2 give t1 rows 3–4 and t2 rows 5–6.
                int nowrowaddr = rowaddr_st_idx;
                List<int> tailrow = new List<int>();
                List<int> tailrow2 = new List<int>();
                for (int j = 0; j < onerow_num; j++)
                {
                    tailrow.Add(j + rowaddr_st_idx);
                    tailrow2.Add(j + rowaddr_st_idx + onerow_num);
                }
                for (int j = 0; j < nae1.Count; j++)
                {
                    List<int> tailrow_cal = tailrow;
                    string path2 = tabletail;
                    // Every row after the first uses t2 and its own row addresses when t2 exists.
                    if (t2 != "" && j != 0)
                    {
                        path2 = t2;
                        tailrow_cal = tailrow2;
                    }
                    // Cell mode builds the ROW element cell by cell from the cell fragments.
                    if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                    {
                        stringbuilder.Append("<ROW>");
                        string[] nae1str = nae1[j].Split('も');
                        string[] borderfillstr = null;
                        string[] charstyleidstr = null;
                        // Border and char-shape lists are used only when they hold one entry per
                        // group; each row string lists one value per column, split on 'も'.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                            borderfillstr = cellborderfill_list[i][j].Split('も');
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                            charstyleidstr = charshape_list[i][j].Split('も');
                        // conv_2num(ij) is the suffix of the per-cell tokens コ, よ and レ.
                        for (int ij = 0; ij < cellfile_list.Count; ij++)
                        {
                            string conv_ij = conv_2num(ij);
                            int hapranu = onerow_num;
                            string xrow = j + "_" + ij;
                            // Cells covered by a merge from a row above are skipped, so their
                            // fragment is never appended.
                            if (hapcolum_calc_disable.IndexOf(xrow) == -1)
                            {
                                int check = hapcolum_calc.IndexOf(xrow);
                                // The span is the merge length for a run start and onerow_num
                                // otherwise.
                                if (check != -1) hapranu = hapcolum_rowremain[check];
                                trash.Append(cellfile_list_calc.Count > ij ? cellfile_list_calc[ij] : cellfile_list[ij]);
                                if (auto_search[5] == '1')
                                {
                                    string rowspan_value = find_xmlxx_stringbuilder(trash, "RowSpan=\"");
                                    if (rowspan_value != "")
                                        trash.Replace(rowspan_value, "RowSpan=\"" + hapranu + "\"");
                                }
                                else { trash.Replace("RowSpan=\"1\"", "RowSpan=\"" + hapranu + "\""); trash.Replace("ム로스", hapranu.ToString()); }
                                // The height is replaced only when adj_height is set.
                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string find = find_xmlxx_stringbuilder(trash, @"Height=""");
                                        if (find != "") trash.Replace(find, @"Height=""" + Height + @"""");
                                    }
                                    else { trash.Replace(@"Height=""1366""", @"Height=""" + Height + @""""); trash.Replace("ム높이", Height.ToString()); }
                                }
                                // An empty border value turns the コ token into "2"; a non-empty
                                // one replaces either the located attribute or the literal
                                // BorderFill="2" plus the token.
                                if (borderfillstr != null && borderfillstr.Length > ij)
                                {
                                    string zz = borderfillstr[ij];
                                    if (zz != "")
                                    {
                                        if (auto_search[0] == '1')
                                        {
                                            string find = find_xmlxx_stringbuilder(trash, @"<CELL BorderFill=""");
                                            if (find != "") trash.Replace(find, @"<CELL BorderFill=""" + zz + @"""");
                                        }
                                        else { trash.Replace(@"<CELL BorderFill=""2""", @"<CELL BorderFill=""" + zz + @""""); trash.Replace("コ" + conv_ij, zz); }
                                    }
                                    else
                                    { trash.Replace("コ" + conv_ij, "2"); }
                                }
                                // Char shape works the same way, with "3" as the default for an
                                // empty value.
                                if (charstyleidstr != null && charstyleidstr.Length > ij)
                                {
                                    string yyy = charstyleidstr[ij];
                                    if (yyy != "")
                                    {
                                        if (auto_search[1] == '1')
                                        {
                                            string find = find_xmlxx_stringbuilder(trash, @"<TEXT CharShape=""");
                                            if (find != "") trash.Replace(find, @"<TEXT CharShape=""" + yyy + @"""");
                                        }
                                        else { trash.Replace(@"<TEXT CharShape=""3""", @"<TEXT CharShape=""" + yyy + @""""); trash.Replace("よ" + conv_ij, yyy); }
                                    }
                                    else
                                        trash.Replace("よ" + conv_ij, "3");
                                }

                                // Text is filled only for rows that have this field and are not
                                // the blank marker.
                                if (nae1str.Length > ij && nae1[j] != "ロ")
                                {
                                    // In numbered mode the "レ"+conv_ij token is replaced; with
                                    // cellmust and fewer than 10 cells, the plain "レ{ij}" form is
                                    // filled as well.
                                    if (nonumber[1] != '1')
                                    {
                                        trash.Replace("レ" + conv_ij , get_text(nae1str[ij]).Replace(linechange, linechangeX));
                                        if (cellmust)
                                        {
                                            if (cellfile_list.Count < 10)
                                                trash.Replace(string.Format("レ{0}", ij), get_text(nae1str[ij]).Replace(linechange, linechangeX));
                                        }
                                    }
                                    else
                                    {
                                        // In positional mode every 'レ' in the cell gets the text.
                                        // For column 4 with bypass, spaces, 'ヲ' and the spot
                                        // before '(' become lc breaks, so "ab (c)" turns into
                                        // "ab", two breaks, and then "(c)".
                                        if (ij == 4 && bypass)
                                            trash.Replace("レ", get_text(nae1str[ij]).Replace("(", "ヲ(").Replace(" ", "ヲ").Replace("ヲ", lc).Replace(linechange, lc));
                                        else
                                            trash.Replace("レ", get_text(nae1str[ij]).Replace(linechange, linechangeX));
                                    }
                                }
                            }
                            stringbuilder.Append(trash);
                            trash.Clear();
                        }
                        stringbuilder.Append("</ROW>");
                    }
                    else{
                        // Whole-row mode: the t1 or t2 fragment is appended as is, and its span is
                        // always onerow_num because no merging happens here.
                        int hapranu = onerow_num;
                        {
                            stringbuilder.Append(path2);
                            stringbuilder.Replace("ム로스", hapranu.ToString());
                            if (adj_height)
                            {
                                if (auto_search[4] == '1')
                                {
                                    string find = find_xmlxx_stringbuilder(stringbuilder, @"Height=""");
                                    if (find != "") stringbuilder.Replace(find, @"Height=""" + Height + @"""");
                                }
                                else { stringbuilder.Replace(@"Height=""1366""", @"Height=""" + Height + @""""); stringbuilder.Replace("ム높이", Height.ToString()); }
                            }
                            string[] nae1str = nae1[j].Split('も');
                            for (int ij = 0; ij < nae1str.Length; ij++)
                            {
                                string conv_ij = conv_2num(ij);
                                // Here the border and char-shape values are indexed by column,
                                // cellborderfill_list[i][ij], and they need at least as many
                                // entries as the row has fields.
                                if (cellborderfill_list != null && cellborderfill_list[i].Count >= nae1str.Length)
                                {
                                    string zz = cellborderfill_list[i][ij];
                                    if (zz != "")
                                        stringbuilder.Replace("コ" + conv_ij, zz);
                                    else
                                        stringbuilder.Replace("コ" + conv_ij, "2");
                                }
                                if (charshape_list != null && charshape_list[i].Count >= nae1str.Length)
                                {
                                    string yyy = charshape_list[i][ij];
                                    if (yyy != "")
                                        stringbuilder.Replace("よ" + conv_ij, yyy);
                                    else
                                        stringbuilder.Replace("よ" + conv_ij, "3");
                                }
                                if (nonumber[1] != '1')
                                    stringbuilder.Replace("レ" + conv_ij, get_text(nae1str[ij]).Replace(linechange, linechangeX));
                            }
                            // Positional mode fills every remaining 'レ' in stringbuilder with the
                            // row's fields in order.
                            if (nonumber[1] == '1')
                            {
                                int count_sharp = 0;
                                for (int ii = 0; ii < stringbuilder.Length; ii++)
                                {
                                    if (stringbuilder[ii] == 'レ')
                                    {
                                        stringbuilder.Replace("レ", get_text(nae1str[count_sharp]).Replace(linechange, linechangeX), ii, 1);
                                        count_sharp++;
                                    }
                                }
                            }
                        }
                    }
                    // Takes the number between the quotes of the located RowAddr and renames
                    // onerow_num consecutive addresses from it. For example, "3" and "4" become 7
                    // and 8 when nowrowaddr is 7. If parsing fails, only the found text is
                    // replaced and one address is used.
                    if (auto_search[6] == '1')
                    {
                        string find = find_xmlxx_stringbuilder(stringbuilder, @"RowAddr=""");
                        if (find != "")
                        {
                            try
                            {
                                int trash0 = int.Parse(find.Replace('"', 'レ').Split('レ')[1]);
                                for (int ah = 0; ah < onerow_num; ah++)
                                {
                                    stringbuilder.Replace(@"RowAddr=""" + trash0 + @"""", @"RowAddr=""" + nowrowaddr + @"""");
                                    trash0++;nowrowaddr++;
                                }
                            }
                            catch
                            {
                                stringbuilder.Replace(find, @"RowAddr=""" + nowrowaddr + @"""");
                                nowrowaddr++;
                            }
                        }

                    }
                    else
                    {
                        // Renames the fixed template addresses of t1 or t2 and the ム로에 tokens to
                        // the next running addresses.
                        for (int ah = 0; ah < onerow_num; ah++)
                        {
                            stringbuilder.Replace(@"RowAddr=""" + tailrow_cal[ah] + @"""", @"RowAddr=""" + nowrowaddr + @"""");
                            stringbuilder.Replace("ム로에"+ah, nowrowaddr.ToString());
                            nowrowaddr++;
                        }
                    }
                    // rownae_replace[i][j] holds 'も'-separated "fromヲto" pairs; only the
                    // replacement text goes through get_text, and rownae_replace[i] must exist.
                    if(rownae_replace!=null && rownae_replace[i].Count>j)
                    {
                        foreach(string rr in rownae_replace[i][j].Split('も'))
                        {
                            string[] rrr = rr.Split('ヲ');
                            stringbuilder.Replace(rrr[0],get_text(rrr[1]).Replace(linechange, linechangeX));
                        }
                    }
                    // Moves the row out and clears stringbuilder, so the next row's global Replace
                    // calls see only that row; for the first row, everything written before it
                    // moves too.
                    sb_nae.Append(stringbuilder);
                    stringbuilder.Clear();
                } //행데이터 루프
                // Removes "は" followed by a number, from dellhap_num down to 0, and then bare "は".
                // Going in descending order means that, with dellhap_num 12, "は12" is removed
                // whole before "は1" could leave a stray "2" behind.
                if (dellhap_num > 0)
                {
                    for (int i2 = dellhap_num; i2 >= 0; i2--)
                        sb_nae.Replace("は" + i2, "");
                    sb_nae.Replace("は", "");
                }
                // Group-wide replacements run over sb_nae, with the separator converted on both
                // sides.
                if(nae_replace!=null && nae_replace.Count>i)
                {
                    foreach(string rr in nae_replace[i])
                    {
                        string[] rrr = rr.Split('ヲ');
                        sb_nae.Replace(get_text(rrr[0]).Replace(linechange, linechangeX), get_text(rrr[1]).Replace(linechange, linechangeX));
                    }
                }
                stringbuilder.Append(sb_nae);
                sb_nae.Clear();
                // Tail rows: hjj[1]–hjj[5] each add one fragment, t3h, t3b, t3g, t3p or t3s, in
                // that fixed order. Each fragment's template RowAddr (12–16) becomes the next
                // running address.
                if (table_tail_linenum[i] > 0)
                {
                    StringBuilder tabletailn = new StringBuilder(10000);
                    string usetailn = path + "t3h";
                    if (hjj[1]=='1')
                    {
                    tabletailn.Append(get_fromfile(usetailn));
                    tabletailn.Replace(@"RowAddr=""12""", @"RowAddr=""" + nowrowaddr + @"""");
                    nowrowaddr++;
                        stringbuilder.Append(tabletailn);
                        tabletailn.Clear();
                    }
                    if (hjj[2] == '1')
                    {
                    usetailn = path + "t3b";
                    tabletailn.Append(get_fromfile(usetailn));
                    tabletailn.Replace(@"RowAddr=""13""", @"RowAddr=""" + nowrowaddr + @"""");
                    nowrowaddr++;
                        stringbuilder.Append(tabletailn);
                        tabletailn.Clear();
                    }
                    if (hjj[3] == '1')
                    {
                    usetailn = path + "t3g";
                    tabletailn.Append(get_fromfile(usetailn));
                    tabletailn.Replace(@"RowAddr=""14""", @"RowAddr=""" + nowrowaddr + @"""");
                    nowrowaddr++;
                        stringbuilder.Append(tabletailn);
                        tabletailn.Clear();
                    }
                    if (hjj[4] == '1')
                    {
                    usetailn = path + "t3p";
                    tabletailn.Append(get_fromfile(usetailn));
                    tabletailn.Replace(@"RowAddr=""15""", @"RowAddr=""" + nowrowaddr + @"""");
                    nowrowaddr++;
                        stringbuilder.Append(tabletailn);
                        tabletailn.Clear();
                    }
                    if (hjj[5] == '1')
                    {
                    usetailn = path + "t3s";
                    tabletailn.Append(get_fromfile(usetailn));
                    tabletailn.Replace(@"RowAddr=""16""", @"RowAddr=""" + nowrowaddr + @"""");
                    nowrowaddr++;
                    // In the t3s fragment only, "の" takes the content of the file named by sff.
                    tabletailn.Replace("の", get_fromfile(path + sff));
                        stringbuilder.Append(tabletailn);
                        tabletailn.Clear();

                    }
                    // Closes the table after the tail rows.
                    stringbuilder.Append("</TABLE>");

                    // Paragraph markups for tail text, chosen by key: "レh" gets ParaShape 8, "レg"
                    // 11 with CharShape 31, "レp" 11 with CharShape 30, and every other key 9.
                    string getlc = "</CHAR></TEXT>" + "</P>" + "<P ParaShape=\"8\" Style=\"0\">" + "<TEXT CharShape=\"30\">" + "<CHAR>";
                    string getlc2 = "</CHAR></TEXT>" + "</P>" + "<P ParaShape=\"9\" Style=\"0\">" + "<TEXT CharShape=\"30\">" + "<CHAR>";
                    string getlc3 = "</CHAR></TEXT>" + "</P>" + "<P ParaShape=\"11\" Style=\"0\">" + "<TEXT CharShape=\"31\">" + "<CHAR>";
                    string getlc4 = "</CHAR></TEXT>" + "</P>" + "<P ParaShape=\"11\" Style=\"0\">" + "<TEXT CharShape=\"30\">" + "<CHAR>";
                    if (replace_tabletail != null && replace_tabletail.Count > i)
                    {
                        foreach (string rr in replace_tabletail[i])
                        {
                            string[] rrr = rr.Split('ヲ');
                            string replace_char = getlc2;
                            // The key is compared before get_text, while the search string uses
                            // get_text on it with linechangeX.
                            if (rrr[0] == "レg") replace_char = getlc3;
                            else if (rrr[0] == "レp") replace_char = getlc4;
                            else if (rrr[0] == "レh") replace_char = getlc;

                            stringbuilder.Replace(get_text(rrr[0]).Replace(linechange, linechangeX), get_text(rrr[1]).Replace(linechange, replace_char));
                        }
                    }
                    if (hakgi != "")
                        stringbuilder.Replace(string.Format("○학기"), hakgi + "학기");
                    // The hours label counts every data row, blank rows included.
                    stringbuilder.Replace(string.Format("○시간"), nae1.Count.ToString() + "시간");
                }
                else
                    stringbuilder.Append("</TABLE>");
            }
            // Closing fragment of the document.
            stringbuilder.Append(get_fromfile(path + "bm"));
            // Two image tokens get base64 data and a size, which get_base64_from_image writes
            // through the ref argument. Any exception here is ignored, so those tokens may remain.
            try
            {
                dravalio.schoolmaster.g_siilsu_get.Form1 g_siilsu_get_ex = new dravalio.schoolmaster.g_siilsu_get.Form1(1);
                string size = "";
                string loadimage = "";
                if (viewmark == true)
                {
                    // With viewmark the logo comes from the user folder read from usd.ini;
                    // otherwise a fixed image path is used.
                    loadimage = inicls.IniControl.getIni(@".\usd.ini", "login", "user") + @"\wbg";

                }
                else
                    loadimage = @"imgw\jugan1";
                stringbuilder.Replace("レ그림소스로고0", g_siilsu_get_ex.get_base64_from_image(loadimage, ref size));
                stringbuilder.Replace("レ그림로고크기0", size);

                // bgidx "0" uses a fixed gif; other values use imd\wbg+bgidx and fall back to
                // imd\wbg0 when that file does not exist.
                if (bgidx == "0")
                    loadimage = @"imag2\pgbg.gif";
                else
                {
                    loadimage = @"imd\wbg" + bgidx;
                    if (!File.Exists(loadimage))
                        loadimage = @"imd\wbg0";
                }
                    stringbuilder.Replace("レ그림소스로고1", g_siilsu_get_ex.get_base64_from_image(loadimage, ref size));
                stringbuilder.Replace("レ그림로고크기1", size);
            }
            catch (Exception e1) { }
            stringbuilder.Append(trash);

            // An empty name gets a default. Otherwise ".hwp" is appended when the name is 5
            // characters or shorter or does not end in ".hwp", so "week1" becomes "week1.hwp".
            if (savefilename == "") savefilename = "한글변환파일.hwp";
            else if (savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp") savefilename += ".hwp";
            string savefolder = @"hwp\" + savefilename;
            // Writes into the hwp folder relative to the current directory, replacing any existing
            // file, with StreamWriter's default UTF-8 encoding.
            StreamWriter sw = new StreamWriter(savefolder);
            sw.Write(stringbuilder);
            sw.Close();

            Cursor.Current = Cursors.Default;
            // When ee_hwpopen is set, the saved file is opened through its shell association.
            if (ee_hwpopen) System.Diagnostics.Process.Start(savefolder);            
        }
        /// <summary>
        /// Reads up to four approval labels from weektable.ini ('ロ'-separated) and the count gulm,
        /// where "4", "3" or "2" are taken as is and anything else gives 1. It then appends
        /// "ロgヲlabel" entries, the same "fromヲto" form the head replacements split, and returns the
        /// count as text.
        /// </summary>
        private string load_guljae_info2(List<string> replace_tablehead)
        {
            int gulm = 4;
            string[] gul = new string[] { "담임", "부장", "교감", "교장" };
            string gul2 = inicls.IniControl.getIni(@".\weektable.ini", "weektable", "gul");
            // The four default labels are kept when the ini read returns "error".
            if (gul2 != "error")
                gul = gul2.Split('ロ');
            else
            {
                gul = new string[] { "담임", "부장", "교감", "교장" };
            }
            gul2 = inicls.IniControl.getIni(@".\weektable.ini", "weektable", "gulm");
            if (gul2 == "4") gulm = 4;
            else if (gul2 == "3") gulm = 3;
            else if (gul2 == "2") gulm = 2;
            else gulm = 1;
            for (int g = 0; g < gulm; g++) replace_tablehead.Add("ロ" + g + "ヲ" + gul[g]);
            return gulm.ToString();
        }
        /// <summary>
        /// Chooses h_weektable3dj when smm.ini [jugan] check2 is "1", and h_weektable3d otherwise.
        /// </summary>
        public string h_weektable3d_raper(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy)
        {
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check2") == "1")
                return h_weektable3dj(syear, aban, hakgi, weekt, gigan, adjust_height,dbpath, yangsicmy);
            else
                return h_weektable3d(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy);
        }
        /// <summary>
        /// Same choice as the overload above, passing the three given connections through.
        /// </summary>
        public string h_weektable3d_raper(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy, OleDbConnection Connsj, OleDbConnection Conny, OleDbConnection Connsmmd)
        {
            if (inicls.IniControl.getIni(@".\smm.ini", "jugan", "check2") == "1")
                return h_weektable3dj(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
            else
                return h_weektable3d(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, Connsj, Conny, Connsmmd);
        }

    }
}
