/*
 * Builds a document of weekly schedule tables by filling marker text in template files with table
 * data, then writes the joined XML markup to a .hwp file under the hwp folder.
 * hml_maker_weektable3a reads the head (t0), row (t1, optionally t2) and cell templates. For each
 * entry of nae it appends a table head, one or more template rows per data row, optional tail rows
 * and a closing tag, and at the end an ending template with embedded images. Five StringBuilders
 * serve as scratch buffers: each is cleared right after its piece is appended to returndata, so
 * the order of Append and Clear matters. load_guljae_info adds approval-title replacement pairs to
 * a list, and h_weektable3j opens three .mdb databases through the Jet OLE DB provider and passes
 * the connections to another overload.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// nae holds one list per table, and each string in it is one data row whose columns are
        /// separated by 'も'. The per-table lists (nae_tablehead, replace_tablehead,
        /// table_tail_linenum, extra_lines, endCol_Addr, rownae_replace and the like) are indexed
        /// by the same table number i. auto_search and nonumber are flag strings read by character
        /// position: auto_search is read up to index 6 and nonumber at 0 and 1. hjj is read at
        /// positions 1 to 5 when a table has tail rows.
        /// </summary>
        private void hml_maker_weektable3a(string pjj, System.Collections.Generic.List<System.Collections.Generic.List<string>> nae, System.Collections.Generic.List<System.Collections.Generic.List<string>> nae_tablehead, System.Collections.Generic.List<System.Collections.Generic.List<string>> nae_tabletail, System.Collections.Generic.List<System.Collections.Generic.List<string>> nae_replace, System.Collections.Generic.List<System.Collections.Generic.List<string>> replace_tablehead, System.Collections.Generic.List<System.Collections.Generic.List<string>> replace_tabletail, string savefilename, System.Collections.Generic.List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, System.Collections.Generic.List<int> table_tail_linenum, string tail2, System.Collections.Generic.List<System.Collections.Generic.List<string>> cellborderfill_list, System.Collections.Generic.List<System.Collections.Generic.List<string>> charshape_list, System.Collections.Generic.List<string> nae_pagehead, bool cellmust,  System.Collections.Generic.List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, System.Collections.Generic.List<System.Collections.Generic.List<string>> rownae_replace, System.Collections.Generic.List<string> endCol_Addr, string hjj, System.Collections.Generic.List<int> subj_numlist, bool viewmark, string sff, string guljaeinfo, float naefont, string bgidx, string font_nn)
        {
            // The cursor is set back to the default only after the file has been written, just
            // before the optional open step.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // The value "a" means the setting is read from an ini file. When dataload_path is not
            // empty, it names a subfolder of the working directory that holds that ini file.
            if (hakyun == "a")
            {
                if (dataload_path == "") hakyun = inicls.IniControl.getIni(".\\usd.ini", "login", "ayear");
                else hakyun = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "ayear");
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "") hakyundo = inicls.IniControl.getIni(".\\inis.ini", "ayear", "ayear");
                else hakyundo = inicls.IniControl.getIni(".\\" + dataload_path + "\\inis.ini", "ayear", "ayear");
            }
            if (aban == "a")
            {
                if (dataload_path == "") aban = inicls.IniControl.getIni(".\\usd.ini", "login", "aban");
                else aban = inicls.IniControl.getIni(".\\" + dataload_path + "\\usd.ini", "login", "aban");
            }
            // Folder of all template files for this layout. garo selects its g subfolder, and garo
            // also lowers the default table height below from 62000 to 38000.
            string s = dbpath_hml + pjj + "\\";
            if (garo) s = dbpath_hml + pjj + "\\g\\";
            // Inserted before every table except the first. It closes the open paragraph and opens
            // one with PageBreak set, so each later table starts on a new page.
            string nextpagedata = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            // Without breakpage, tables are separated by an empty paragraph instead of a page
            // break.
            if (!breakpage) nextpagedata = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            // Line-break text inside data values. Each occurrence is replaced with picdata, so
            // every line of a value becomes its own paragraph.
            string br = "\r\n";
            // Closes the open CHAR, TEXT and P elements and opens a new paragraph with ParaShape 7
            // and CharShape 21. A value split at br therefore continues on the next line in that
            // style.
            string picdata = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"21\"><CHAR>";
            // Used only for column 4 of rows when the height pass sets adj_again, to break long
            // text at spaces.
            string importantdata = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"8\"><CHAR>";            
            // linechangeb is read as underscore-separated parts. The first two set the ParaShape
            // and CharShape of picdata, and a third replaces the line-break text. Example:
            // "9_30_|" gives ParaShape 9 and CharShape 30, and values split at "|". A single part
            // changes nothing.
            if(linechangeb!="")
            {
                string[] data1 = linechangeb.Split('_');
                if (data1.Length >= 2)
                {
                    picdata = "</CHAR></TEXT></P><P ParaShape=\"" + data1[0] + "\" Style=\"0\"><TEXT CharShape=\"" + data1[1] + "\"><CHAR>";
                }                
                if (data1.Length >= 3) br = data1[2];
            }
            // returndata collects the whole document. returnTBdata holds the page head, table head
            // and ending in turn. charstrbd3 holds one cell, table3a2 one row and later the tail,
            // and returndata2 all rows of the current table.
            System.Text.StringBuilder returndata = new System.Text.StringBuilder(1000000);
            System.Text.StringBuilder returnTBdata = new System.Text.StringBuilder(100000);
            System.Text.StringBuilder charstrbd3 = new System.Text.StringBuilder(10000);
            System.Text.StringBuilder returndata2 = new System.Text.StringBuilder(50000);
            System.Text.StringBuilder table3a2 = new System.Text.StringBuilder(2000000);
            // t0 is the table head template and t1 the row template. t2 is a second row template,
            // used for every data row after the first when t2is is set.
            string text3a_1 = get_fromfile(s + "t0");
            string text3a_2 = get_fromfile(s + "t1");
            string text3a_3 = "";
            if (t2is)
            {
                text3a_3 = get_fromfile(s + "t2");
            }
            // Cell markup loaded from files, indexed like cellfile_list. It is filled only when
            // the cell-by-cell mode below is used.
            System.Collections.Generic.List<string> vertical_hap_set = new System.Collections.Generic.List<string>();            
            // Cell-by-cell mode is needed for vertical merging (hapcolum_idx_list) or when
            // cellmust forces it. Otherwise each data row is built from the whole row template.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                // With files given, cellfile_list holds paths and vertical_hap_set their contents.
                // In the else branch, cellfile_list is filled by get_celllist from the row
                // template and vertical_hap_set stays empty, so the cell loop uses the
                // cellfile_list entries themselves as markup.
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        vertical_hap_set.Add(get_fromfile(cellfile_list[i]));
                    }
                }                
                else
                {
                    if (t2is) cellfile_list = get_celllist(text3a_3);
                    else cellfile_list = get_celllist(text3a_2);
                }                
            }
            // Entries of nae_pagehead have the form markerヲtext, and every occurrence of the
            // marker in the page head template "a" is replaced. Entries without 'ヲ' are ignored.
            if (nae_pagehead != null && nae_pagehead.Count > 0)
            {
                returnTBdata.Append(get_fromfile(s + "a"));
                foreach (string s1 in nae_pagehead)
                {
                    string[] data1 = s1.Split('ヲ');
                    if (data1.Length >= 2)
                    {
                        returnTBdata.Replace(data1[0], get_text(data1[1]).Replace(br, picdata));
                    }
                }
                returndata.Append(returnTBdata);
                returnTBdata.Clear();                
            }
            else
            {
                returndata.Append(get_fromfile(s + "a"));
            }            
            // One pass per table. Per-table lists are reset at the top of the pass, and the pass
            // ends by appending a closing table tag.
            for (int i = 0; i < nae.Count; i++)
            {
                if (i > 0) returndata.Append(nextpagedata);
                bool adj_again = false;
                System.Collections.Generic.List<string> nae_bycol1 = nae[i];
                // Total row count of the table. Example: rowaddr_st_idx 2, 3 tail lines, 10 data
                // rows and onerow_num 1 give 2 + 3 + 10 = 15. This becomes RowCount, and 14
                // becomes EndRowAddr.
                int rowaddr_ed_idx = rowaddr_st_idx + table_tail_linenum[i] + nae_bycol1.Count * onerow_num;
                // 1366 matches the Height="1366" literal that the fixed-text replacement looks for
                // in cell and row templates.
                int linespacing = 1366;
                // Spreads the unused table height over the rows. line_height and table_max_height
                // are parameters overwritten here, so a default set for the first table also holds
                // for the later ones.
                if (adj_height && nae_bycol1.Count > 0)
                {
                    if (line_height == 0) line_height = linespacing;                    
                    int last_line_num = nae_bycol1.Count;
                    // extra_lines adds rows that are counted for height but are not data rows,
                    // such as tail lines.
                    if (extra_lines != null && extra_lines.Length>i)
                    {
                        last_line_num += extra_lines[i];
                    }
                    if ((table_max_height == 0))
                    {
                        if (garo) table_max_height = 38000;
                        else table_max_height = 62000;
                    }                    
                    // Estimated height: one line_height per counted row, plus the extra height of
                    // wrapped text in each data row.
                    int base_heightnul = last_line_num * line_height;                                       
                    int anurri_total = 0;
                    System.Drawing.Font naefontobj = new System.Drawing.Font(font_nn, naefont);
                    foreach (string s1 in nae_bycol1)
                    {
                        // Columns 1 and 2 of every data row are measured, so each row must have at
                        // least three 'も'-separated columns in this mode.
                        string[] data2 = s1.Split('も');
                        int anurri_b = 0;                        
                        // get_boxlines is called with width 215 for column 1 and 369 for column 2.
                        // The larger result decides the extra height of the row.
                        anurri_b = get_boxlines(data2[1], 215f, naefontobj);
                        int anurri_t = get_boxlines(data2[2], 369f, naefontobj);
                        if (anurri_t > anurri_b)
                        {
                            anurri_b = anurri_t;
                        }
                        int anurri_base = get_line_anurri_height(anurri_b, (int)naefont, (int)naefont);
                        anurri_total += anurri_base;
                    }
                    base_heightnul += anurri_total;
                    naefontobj.Dispose();
                    // Example: 12 counted rows at 1366 with no wrapping leave 62000 - 16392 =
                    // 45608. That gives 3800 per row, so linespacing 5166, then capped to 2600,
                    // and adj_again is set because 3800 >= 800.
                    int plza_space = table_max_height - base_heightnul;
                    if (plza_space > 10)
                    {
                        int ea = plza_space / last_line_num;
                        linespacing = line_height + ea;
                        // A large surplus per row marks the table as sparse, and column 4 text is
                        // then spread over extra paragraphs.
                        if (ea >= 800)
                        {
                            adj_again = true;
                        }
                    }
                    else if (line_height != 0)
                    {
                        linespacing = line_height;
                    }
                    // Upper bound on row height, whatever the surplus.
                    if (linespacing > 2600) linespacing = 2600;
                }
                System.Collections.Generic.List<string> hapnum_rowcomb = new System.Collections.Generic.List<string>(); // 합 행 셀 열
                System.Collections.Generic.List<int> hapnum_rowcnt = new System.Collections.Generic.List<int>(); // 합 행 셀 합
                System.Collections.Generic.List<string> hapnum_rowcomb_set = new System.Collections.Generic.List<string>(); // 합 행 자신 제외
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    // For each merge column, runs of consecutive rows with equal text in that
                    // column are found. The first row of each run gets a RowSpan, and the rows
                    // after it are listed so their cell is left out.
                    for (int h = 0; h < hapcolum_idx_list.Count; h++)
                    {
                        int first_rw = -1;
                        int sum_of_hap = onerow_num;
                        // Sentinel that no real value is expected to equal, marking "no run
                        // started yet".
                        string before_hapstr = "はzzz";
                        int before_hapidx = hapcolum_idx_list[h];
                        // Example with onerow_num 1 and column 0 values A, A, A, B: "0_0" is
                        // recorded with span 3, and "1_0" and "2_0" are marked for skipping. The
                        // single B row is not recorded, because its span equals onerow_num.
                        for (int r = 0; r < nae_bycol1.Count; r++)
                        {
                            string seltjdiv = nae_bycol1[r].Split('も')[before_hapidx];
                            if (before_hapstr == seltjdiv)
                            {
                                sum_of_hap += onerow_num;
                                hapnum_rowcomb_set.Add(r.ToString() + "_" + before_hapidx.ToString());
                            }
                            else
                            {
                                if (before_hapstr != "はzzz" && sum_of_hap != onerow_num)
                                {
                                    hapnum_rowcomb.Add(first_rw.ToString() + "_" + before_hapidx.ToString());
                                    hapnum_rowcnt.Add(sum_of_hap);
                                }
                                first_rw = r;
                                sum_of_hap = onerow_num;
                                before_hapstr = seltjdiv;
                            }
                        }
                        // Flushes the run that is still open after the last row.
                        if (before_hapstr != "はzzz" && sum_of_hap != onerow_num)
                        {
                            hapnum_rowcomb.Add(first_rw.ToString() + "_" + before_hapidx.ToString());
                            hapnum_rowcnt.Add(sum_of_hap);
                        }
                        
                    }
                }                                
                // returnTBdata is empty here, because it is cleared after the page head and after
                // each earlier table head.
                returnTBdata.Append(text3a_1);
                if (!viewmark)
                {
                    // Without viewmark, cells styled with BorderFill 22 fall back to BorderFill 2.
                    returnTBdata.Replace("<CELL BorderFill=\"22\"", "<CELL BorderFill=\"2\"");
                }
                // The レbgレ marker becomes BorderFill 2 when bgidx is "0", and 24 for any other
                // background index.
                if (bgidx == "0")
                {
                    returnTBdata.Replace("レbgレ", "2");
                }
                else
                {
                    returnTBdata.Replace("レbgレ", "24");
                }
                // Every の in the head is replaced with the contents of the template file "g" +
                // guljaeinfo.
                returnTBdata.Replace("の", get_fromfile(s + "g" + guljaeinfo));
                // Each entry is fromヲto. The from side splits lines at "\r\n", while the to side
                // splits them at br.
                if (replace_tablehead != null && replace_tablehead.Count > i)
                {
                    foreach (string s1 in replace_tablehead[i])
                    {
                        string[] data3 = s1.Split('ヲ');
                        returnTBdata.Replace(get_text(data3[0]).Replace("\r\n", picdata), get_text(data3[1]).Replace(br, picdata));
                    }
                }
                // auto_search[2] set: the RowCount attribute text returned by
                // find_xmlxx_stringbuilder is replaced, whatever its number. Otherwise only the
                // literal RowCount="6" and the ム로카 marker are replaced.
                if (auto_search[2] == '1')
                {
                    string ttrow_num2 = find_xmlxx_stringbuilder(returnTBdata, "RowCount=\"");
                    if (ttrow_num2 != "")
                        returnTBdata.Replace(ttrow_num2, "RowCount=\"" + rowaddr_ed_idx.ToString() + "\"");
                }
                else
                {
                    returnTBdata.Replace("RowCount=\"6\"", "RowCount=\"" + rowaddr_ed_idx.ToString() + "\"");
                    returnTBdata.Replace("ム로카", rowaddr_ed_idx.ToString());
                }
                // Row addresses are zero-based, so the last row is one less than the row count.
                int end_rowaddr = rowaddr_ed_idx - 1;
                if (auto_search[3] == '1')
                {
                    string rowaddr0 = find_xmlxx_stringbuilder(returnTBdata, "EndRowAddr=\"");
                    if (rowaddr0 != "")
                        returnTBdata.Replace(rowaddr0, "EndRowAddr=\"" + end_rowaddr.ToString() + "\"");
                }
                else
                {
                    returnTBdata.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + end_rowaddr.ToString() + "\"");
                    // With a single subject group, the ム셀존로 marker becomes the end row address.
                    // With more groups it is filled with CELLZONE elements below.
                    if (subj_numlist.Count <= 1) returnTBdata.Replace("ム셀존로", end_rowaddr.ToString());
                }
                // EndColAddr is only set for tables without tail rows, using that table's entry of
                // endCol_Addr.
                if (table_tail_linenum[i] == 0)
                {
                    if (endCol_Addr!=null)
                    {
                        if (auto_search[3] == '1')
                        {
                            string rowaddr0 = find_xmlxx_stringbuilder(returnTBdata, "EndColAddr=\"");
                            if (rowaddr0 != "")
                                returnTBdata.Replace(rowaddr0, "EndColAddr=\"" + endCol_Addr[i] + "\"");
                        }
                        else
                        {
                            returnTBdata.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[i] + "\"");
                            returnTBdata.Replace("ム셀존콜", endCol_Addr[i]);
                        }
                    }
                    
                }
                // One CELLZONE per subject group over columns 0 to 5. Example: rowaddr_st_idx 2
                // and subj_numlist [3, 2] give rows 2-4 with BorderFill 16 and rows 5-6 with
                // BorderFill 23, the last group's fill, and ム셀존리카 becomes 4.
                if (subj_numlist.Count > 1)
                {
                    string addcellzone = "";
                    int rawcnt2 = rowaddr_st_idx - 1;
                    int rawcnt3 = rowaddr_st_idx - 1;
                    for (int i2 = 0; i2 < subj_numlist.Count; i2++)
                    {
                        rawcnt3 += subj_numlist[i2];
                        rawcnt2 += 1;
                        if (i2 == (subj_numlist.Count - 1))
                        {
                            addcellzone += "<CELLZONE BorderFill=\"23\" EndColAddr=\"5\" EndRowAddr=\"" + rawcnt3.ToString() + "\" StartColAddr=\"0\" StartRowAddr=\"" + rawcnt2.ToString() + "\" />";
                        }
                        else
                        {
                            addcellzone += "<CELLZONE BorderFill=\"16\" EndColAddr=\"5\" EndRowAddr=\"" + rawcnt3.ToString() + "\" StartColAddr=\"0\" StartRowAddr=\"" + rawcnt2.ToString() + "\" />";
                        }
                        rawcnt2 = rawcnt3;
                    }
                    returnTBdata.Replace("ム셀존로", addcellzone);
                    int rowzonecnt = 2 + subj_numlist.Count;
                    returnTBdata.Replace("ム셀존리카", rowzonecnt.ToString());
                }
                else
                {
                    // With one group this only has an effect when auto_search[3] is set, because
                    // otherwise the marker was already replaced above.
                    returnTBdata.Replace("ム셀존로", "");
                    returnTBdata.Replace("ム셀존리카", "2");
                }
                // nonumber[0] set: every bare レ in the head is filled in order of position with
                // successive nae_tablehead[i] entries. There must be at least as many entries as
                // markers.
                if (nonumber[0] == '1')
                {
                    // 번호없이 할경우 위에서부터 순서대로 데이터 입력 ㅇㅇㅇ(1번)ㅇㅇ(2번)
                    int vv = 0;
                    for (int v = 0; v < returnTBdata.Length; v++)
                    {
                        if (returnTBdata[v] == 'レ')
                        {
                            returnTBdata.Replace("レ", get_text(nae_tablehead[i][vv]).Replace(br, picdata), v, 1);
                            vv++;
                        }
                    }
                }
                else
                {                    
                    if (nae_tablehead != null && nae_tablehead.Count > i)
                    {
                        // Markers are replaced from the highest number down, so that "レ1" cannot
                        // consume the start of "レ10" before "レ10" is handled.
                        for (int v = nae_tablehead[i].Count - 1; v >= 0; v--)
                        {
                            returnTBdata.Replace("レ" + v.ToString(), get_text(nae_tablehead[i][v]).Replace(br, picdata));
                        }
                    }
                }
                // The year, grade, class and semester placeholders come from the values resolved
                // at the top. The semester is only replaced when hakgi is given.
                returnTBdata.Replace("20○○", hakyundo);
                returnTBdata.Replace("○학년", hakyun + "학년");
                returnTBdata.Replace("○반", aban + "반");
                if (hakgi != "") returnTBdata.Replace("○학기", hakgi + "학기");
                returndata.Append(returnTBdata);
                returnTBdata.Clear();

                // rowstart_idx is the next free row address. It grows by onerow_num per data row
                // and by one per tail row.
                int rowstart_idx = rowaddr_st_idx;
                System.Collections.Generic.List<int> rowstart_tt = new System.Collections.Generic.List<int>();
                System.Collections.Generic.List<int> rowstart_bt = new System.Collections.Generic.List<int>();
                // Row addresses written in the templates: t1 uses the onerow_num addresses
                // starting at rowaddr_st_idx, and t2 the next onerow_num. Example: start 2 and
                // onerow_num 2 give [2, 3] and [4, 5].
                for (int kk = 0; kk < onerow_num; kk++)
                {
                    rowstart_tt.Add(kk + rowaddr_st_idx);
                    rowstart_bt.Add(kk + rowaddr_st_idx + onerow_num);
                }
                for (int j = 0; j < nae_bycol1.Count; j++)
                {
                    // The first data row always uses t1. Later rows use t2 when t2is is set.
                    System.Collections.Generic.List<int> rowstart_t = rowstart_tt;
                    string text1a_2 = text3a_2;
                    if (t2is && j > 0)
                    {
                        text1a_2 = text3a_3;
                        rowstart_t = rowstart_bt;
                    }

                    // Cell-by-cell path: a ROW element is assembled from one template per column
                    // in cellfile_list, not from the row template.
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        table3a2.Append("<ROW>");
                        string[] nae_bycol2 = nae_bycol1[j].Split('も');
                        string[] nae_cborder = null;
                        string[] nae_charshape = null;
                        // Per-cell border fills and char shapes are used only when the list has
                        // exactly one entry per table. Entry [i][j] is a 'も'-separated string, one
                        // value per column of row j.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count)
                        {
                            nae_cborder = cellborderfill_list[i][j].Split('も');
                        }
                        if (charshape_list != null && charshape_list.Count == nae.Count)
                        {
                            nae_charshape = charshape_list[i][j].Split('も');
                        }
                        for (int k = 0; k < cellfile_list.Count; k++)
                        {
                            // The result of conv_2num(k) is the marker suffix for column k in the
                            // cell templates.
                            string rowstartnum = conv_2num(k);
                            int hap_colum1 = onerow_num;                            
                            string ttgrtnm = j.ToString() + "_" + k.ToString();
                            // Cells covered by a vertical merge from an earlier row are left out
                            // entirely, so the merged cell above spans their place.
                            if (hapnum_rowcomb_set.IndexOf(ttgrtnm) == -1)
                            {
                                int tt1 = hapnum_rowcomb.IndexOf(ttgrtnm);
                                if (tt1 != -1)
                                {
                                    hap_colum1 = hapnum_rowcnt[tt1];
                                }
                                // The cell markup comes from the file contents when loaded, and
                                // from cellfile_list itself otherwise.
                                charstrbd3.Append(vertical_hap_set.Count > k ? vertical_hap_set[k] : cellfile_list[k]);
                                // RowSpan is onerow_num, or the run span when this cell starts a
                                // merged run.
                                if (auto_search[5] == '1')
                                {
                                    string wwstr1 = find_xmlxx_stringbuilder(charstrbd3, "RowSpan=\"");
                                    if (wwstr1 != "")
                                        charstrbd3.Replace(wwstr1, "RowSpan=\"" + hap_colum1.ToString() + "\"");
                                }
                                else
                                {
                                    charstrbd3.Replace("RowSpan=\"1\"", "RowSpan=\"" + hap_colum1.ToString() + "\"");
                                    charstrbd3.Replace("ム로스", hap_colum1.ToString());
                                }
                                // Row height is the linespacing computed for this table.
                                if (adj_height)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        string res4 = find_xmlxx_stringbuilder(charstrbd3, "Height=\"");
                                        if (res4 != "")
                                            charstrbd3.Replace(res4, "Height=\"" + linespacing.ToString() + "\"");
                                    }
                                    else
                                    {
                                        charstrbd3.Replace("Height=\"1366\"", "Height=\"" + linespacing.ToString() + "\"");
                                        charstrbd3.Replace("ム높이", linespacing.ToString());
                                    }
                                }
                                // A non-empty value sets the border fill. An empty one resets the
                                // コ marker to the default fill 2.
                                if (nae_cborder != null)
                                {
                                    if (nae_cborder.Length > k)
                                    {
                                        string cbstr = nae_cborder[k];
                                        if (cbstr != "")
                                        {
                                            if (auto_search[0] == '1')
                                            {
                                                string res5 = find_xmlxx_stringbuilder(charstrbd3, "<CELL BorderFill=\"");
                                                if (res5 != "")
                                                    charstrbd3.Replace(res5, "<CELL BorderFill=\"" + cbstr + "\"");
                                            }
                                            else
                                            {
                                                charstrbd3.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cbstr + "\"");
                                                charstrbd3.Replace("コ" + rowstartnum, cbstr);
                                            }
                                        }
                                        else
                                        {

                                            charstrbd3.Replace("コ" + rowstartnum, "2");
                                        }
                                    }
                                }
                                // Same scheme for the char shape, with 3 as the default behind the
                                // よ marker.
                                if (nae_charshape != null)
                                {
                                    if (nae_charshape.Length > k)
                                    {
                                        string chstr = nae_charshape[k];
                                        if (chstr != "")
                                        {
                                            if (auto_search[1] == '1')
                                            {
                                                string res6 = find_xmlxx_stringbuilder(charstrbd3, "<TEXT CharShape=\"");
                                                if (res6 != "")
                                                    charstrbd3.Replace(res6, "<TEXT CharShape=\"" + chstr + "\"");
                                            }
                                            else
                                            {
                                                charstrbd3.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + chstr + "\"");
                                                charstrbd3.Replace("よ" + rowstartnum, chstr);
                                            }
                                        }
                                        else
                                        {
                                            charstrbd3.Replace("よ" + rowstartnum, "3");
                                        }
                                    }
                                }
                                // A row whose whole text is "ロ" keeps its cells without data text.
                                if (nae_bycol2.Length > k && nae_bycol1[j] != "ロ")
                                {
                                    // nonumber[1] set: the bare レ of each cell is filled with that
                                    // column's value.
                                    if (nonumber[1] == '1')
                                    {
                                        // Sparse tables: in column 4 each space and each "("
                                        // starts a new paragraph in the importantdata style.
                                        // Example: "A B" becomes "A", a paragraph break, then "B".
                                        if ((k == 4) & adj_again)
                                        {
                                            charstrbd3.Replace("レ", get_text(nae_bycol2[k]).Replace("(", "ヲ(").Replace(" ", "ヲ").Replace("ヲ", importantdata).Replace(br, importantdata));
                                        }
                                        else
                                        {
                                            charstrbd3.Replace("レ", get_text(nae_bycol2[k]).Replace(br, picdata));
                                        }
                                    }
                                    else
                                    {
                                        // Numbered markers are used. The plain column number is
                                        // also tried when there are fewer than 10 cells, because
                                        // only then is a single-digit marker unambiguous.
                                        charstrbd3.Replace("レ" + rowstartnum, get_text(nae_bycol2[k]).Replace(br, picdata));
                                        if (cellfile_list.Count < 10)
                                            charstrbd3.Replace("レ" + k.ToString(), get_text(nae_bycol2[k]).Replace(br, picdata));
                                    }
                                }
                            }
                            // Skipped cells still append charstrbd3, but it is empty for them.
                            table3a2.Append(charstrbd3);
                            charstrbd3.Clear();                            
                        }
                        table3a2.Append("</ROW>");
                    }
                    else
                    {
                        // Whole-row path: the row template is used as is, with every column's
                        // markers replaced in one buffer.
                        int onerow_numx = onerow_num;
                        table3a2.Append(text1a_2);
                        table3a2.Replace("ム로스", onerow_numx.ToString());
                        if (adj_height)
                        {
                            if (auto_search[4] == '1')
                            {
                                string res4 = find_xmlxx_stringbuilder(table3a2, "Height=\"");
                                if (res4 != "")
                                    table3a2.Replace(res4, "Height=\"" + linespacing.ToString() + "\"");
                            }
                            else
                            {
                                table3a2.Replace("Height=\"1366\"", "Height=\"" + linespacing.ToString() + "\"");
                                table3a2.Replace("ム높이", linespacing.ToString());
                            }
                        }
                        string[] nae_bycol2 = nae_bycol1[j].Split('も');
                        for (int k = 0; k < nae_bycol2.Length; k++)
                        {
                            string rowstartnum = conv_2num(k);
                            // Here fills and shapes are taken per column as [i][k]. They are used
                            // only when the table's list has at least as many entries as the row
                            // has columns.
                            if (cellborderfill_list != null && cellborderfill_list[i].Count >= nae_bycol2.Length)
                            {
                                string cbstr = cellborderfill_list[i][k];
                                if (cbstr != "")
                                {
                                    table3a2.Replace("コ" + rowstartnum, cbstr);
                                }
                                else table3a2.Replace("コ" + rowstartnum, "2");
                            }
                            if (charshape_list != null && charshape_list[i].Count >= nae_bycol2.Length)
                            {
                                string chstr = charshape_list[i][k];
                                if (chstr != "")
                                {
                                    table3a2.Replace("よ" + rowstartnum, chstr);
                                }
                                else table3a2.Replace("よ" + rowstartnum, "3");
                            }
                            if (nonumber[1] != '1')
                            {
                                table3a2.Replace("レ" + rowstartnum, get_text(nae_bycol2[k]).Replace(br, picdata));
                            }
                        }
                        // Sequential fill over the row buffer: every bare レ, in order of position,
                        // takes the next column value. table3a2 holds only this row, since it is
                        // cleared after each row.
                        if (nonumber[1] == '1')
                        {
                            int vv = 0;
                            for (int v = 0; v < table3a2.Length; v++)
                            {
                                if (table3a2[v] == 'レ')
                                {
                                    table3a2.Replace("レ", get_text(nae_bycol2[vv]).Replace(br, picdata), v, 1);
                                    vv++;
                                }
                            }
                        }

                    }

                    // auto_search[6] set: the number is taken from the first RowAddr found and
                    // renumbered for onerow_num consecutive addresses. Example: RowAddr="3" splits
                    // at the quotes into "3".
                    if (auto_search[6] == '1')
                    {
                        string resaa3 = find_xmlxx_stringbuilder(table3a2, "RowAddr=\"");
                        if (resaa3 != "")
                        {
                            try
                            {
                                int rowaddrnum = int.Parse(resaa3.Replace('"', 'レ').Split('レ')[1]);
                                for (int hh = 0; hh < onerow_num; hh++)
                                {
                                    table3a2.Replace("RowAddr=\"" + rowaddrnum.ToString() + "\"", "RowAddr=\"" + rowstart_idx.ToString() + "\"");
                                    rowaddrnum += 1;
                                    rowstart_idx += 1;
                                }
                            }
                            catch
                            {
                                // If that number does not parse, only the found text is replaced,
                                // and the address advances by one.
                                table3a2.Replace(resaa3, "RowAddr=\"" + rowstart_idx.ToString() + "\"");
                                rowstart_idx += 1;
                            }
                        }
                    }
                    else
                    {
                        // Template addresses from rowstart_t are mapped onto the next free
                        // addresses. Example: with t1 at [2, 3], the second data row becomes rows
                        // 4 and 5.
                        for (int hh = 0; hh < onerow_num; hh++)
                        {
                            table3a2.Replace("RowAddr=\"" + rowstart_t[hh].ToString() + "\"", "RowAddr=\"" + rowstart_idx.ToString() + "\"");
                            table3a2.Replace("ム로에" + hh.ToString(), rowstart_idx.ToString());
                            rowstart_idx += 1;
                        }
                    }                    
                    // Row-level replacements: rownae_replace[i][j] holds 'も'-separated fromヲto
                    // pairs, applied only to this row.
                    if (rownae_replace != null && rownae_replace[i].Count > j)
                    {
                        foreach (string s1 in rownae_replace[i][j].Split('も'))
                        {
                            string[] data3 = s1.Split('ヲ');
                            table3a2.Replace(data3[0], get_text(data3[1]).Replace(br, picdata));
                        }
                    }
                    returndata2.Append(table3a2);
                    table3a2.Clear();
                }
                // Deletes merge markers は0 to は<dellhap_num> from the highest number down, so that
                // は1 cannot remove the start of は12, and then removes any bare は.
                if (dellhap_num > 0)
                {
                    for (int hh = dellhap_num; hh >= 0; hh--)
                    {
                        returndata2.Replace("は" + hh.ToString(), "");
                    }
                    returndata2.Replace("は", "");
                }
                // Table-level fromヲto replacements over all data rows of table i.
                if (nae_replace != null && nae_replace.Count > i)
                {
                    foreach (string s1 in nae_replace[i])
                    {
                        string[] data3 = s1.Split('ヲ');
                        returndata2.Replace(get_text(data3[0]).Replace(br, picdata), get_text(data3[1]).Replace(br, picdata));
                    }
                }
                returndata.Append(returndata2);
                returndata2.Clear();

                // 꼬리표 추가
                if (table_tail_linenum[i] > 0)
                {
                    // Each set hjj flag (positions 1 to 5) appends one tail template, with its
                    // fixed RowAddr moved to the next free row. RowCount above counts
                    // table_tail_linenum[i] tail rows, while the number appended here is the count
                    // of set flags.
                    System.Text.StringBuilder tailsharp = new System.Text.StringBuilder(10000);
                    if (hjj[1] == '1')
                    {
                        tailsharp.Append(get_fromfile(s + "t3h"));
                        tailsharp.Replace("RowAddr=\"6\"", "RowAddr=\"" + rowstart_idx.ToString() + "\"");
                        rowstart_idx += 1;
                        table3a2.Append(tailsharp);
                        tailsharp.Clear();
                    }
                    if (hjj[2] == '1')
                    {
                        tailsharp.Append(get_fromfile(s + "t3b"));
                        tailsharp.Replace("RowAddr=\"7\"", "RowAddr=\"" + rowstart_idx.ToString() + "\"");
                        rowstart_idx += 1; table3a2.Append(tailsharp);
                        tailsharp.Clear();
                    }
                    if (hjj[3] == '1')
                    {
                        tailsharp.Append(get_fromfile(s + "t3g"));
                        tailsharp.Replace("RowAddr=\"8\"", "RowAddr=\"" + rowstart_idx.ToString() + "\"");
                        rowstart_idx += 1;
                        table3a2.Append(tailsharp);
                        tailsharp.Clear();
                    }
                    if (hjj[4] == '1')
                    {
                        tailsharp.Append(get_fromfile(s + "t3p"));
                        tailsharp.Replace("RowAddr=\"9\"", "RowAddr=\"" + rowstart_idx.ToString() + "\"");
                        rowstart_idx += 1;
                        table3a2.Append(tailsharp);
                        tailsharp.Clear();
                    }
                    if (hjj[5] == '1')
                    {
                        tailsharp.Append(get_fromfile(s + "t3s"));
                        tailsharp.Replace("RowAddr=\"10\"", "RowAddr=\"" + rowstart_idx.ToString() + "\"");
                        rowstart_idx += 1;
                        // In the t3s tail, every の is replaced with the contents of the template
                        // file named by sff.
                        tailsharp.Replace("の", get_fromfile(s + sff));
                        table3a2.Append(tailsharp);
                        tailsharp.Clear();
                    }                    
                    // The tail rows and the closing tag are collected in table3a2, which no longer
                    // holds row data at this point.
                    table3a2.Append("</TABLE>");
                    string importantstr6 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"27\"><CHAR>";
                    string importantstr7 = "</CHAR></TEXT></P><P ParaShape=\"12\" Style=\"0\"><TEXT CharShape=\"27\"><CHAR>";
                    string importantstr8 = "</CHAR></TEXT></P><P ParaShape=\"11\" Style=\"0\"><TEXT CharShape=\"28\"><CHAR>";
                    string importantstr9 = "</CHAR></TEXT></P><P ParaShape=\"8\" Style=\"0\"><TEXT CharShape=\"27\"><CHAR>";
                    // The tail marker decides the paragraph style used for line breaks in the
                    // value. レg, レp and レh get their own styles, and every other marker uses
                    // ParaShape 12.
                    if(replace_tabletail!=null && replace_tabletail.Count > i)
                    {
                        foreach (string s1 in replace_tabletail[i])
                        {
                            string[] data3 = s1.Split('ヲ');
                            string importantstr5 = importantstr7;
                            if(data3[0] == "レg")
                            {
                                importantstr5 = importantstr8;
                            }
                            else if (data3[0] == "レp")
                            {
                                importantstr5 = importantstr9;
                            }
                            else if (data3[0] == "レh")
                            {
                                importantstr5 = importantstr6;
                            }
                            table3a2.Replace(get_text(data3[0]).Replace(br, picdata), get_text(data3[1]).Replace(br, importantstr5));
                        }
                    }
                    if (hakgi != "") table3a2.Replace("○학기", hakgi + "학기");
                    // ○시간 becomes the number of data rows in this table.
                    table3a2.Replace("○시간", nae_bycol1.Count.ToString() + "시간");
                }
                else
                {
                    table3a2.Append("</TABLE>");
                }
                returndata.Append(table3a2);
                table3a2.Clear();
                
            }            
            // Ending template "bm". Its image markers are filled below.
            returnTBdata.Append(get_fromfile(s + "bm"));
            // If loading an image throws, the exception is swallowed and the remaining markers
            // stay in the output as they are.
            try
            {
                g_siilsu_get.Form1 classcheck = new g_siilsu_get.Form1(1);
                string wsize2 = "";
                string pl2 = "";
                // With viewmark, the first image is taken from the user folder named in usd.ini.
                // Without it, pgbg.gif is used.
                if (viewmark)
                {
                    pl2 = inicls.IniControl.getIni(".\\usd.ini", "login", "user") + "\\wbg";                    
                }
                else
                {
                    pl2 = "imag2\\pgbg.gif";
                    
                }                
                returnTBdata.Replace("レ그림소스로고0", classcheck.get_base64_from_image(pl2, ref wsize2));
                returnTBdata.Replace("レ그림로고크기0", wsize2);
                if (bgidx == "0")
                {
                    pl2 = "imag2\\pgbg.gif";                    
                }
                else
                {
                    // A background file named after bgidx is used when it exists, and wbg0
                    // otherwise.
                    pl2 = "imd\\wbg" + bgidx;
                    if(!System.IO.File.Exists(pl2))
                    {
                        pl2 = "imd\\wbg0";
                    }
                }
                returnTBdata.Replace("レ그림소스로고1", classcheck.get_base64_from_image(pl2, ref wsize2));
                returnTBdata.Replace("レ그림로고크기1", wsize2);                
            }
            catch
            {

            }
            returndata.Append(returnTBdata);

            // A .hwp extension is added when it is missing. Example: "week" becomes "week.hwp",
            // and "plan.hwp" is kept. An empty name gets a default file name.
            if (savefilename == "") savefilename = "한글변환파일.hwp";
            else if (savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp")
            {
                savefilename += ".hwp";
            }
            string fileg = "hwp\\" + savefilename;
            // StreamWriter(path) creates or overwrites the file and writes the markup as UTF-8.
            StreamWriter file1 = new StreamWriter(fileg);
            file1.Write(returndata);
            file1.Close();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            // With ee_hwpopen set, the saved file path is passed to Process.Start.
            if (ee_hwpopen)
            {
                System.Diagnostics.Process.Start(fileg);
            }            
        }

        /// <summary>
        /// Reads the approval titles and their count from weektable.ini. It adds one "レnヲtitle"
        /// pair per title to replace_tablehead, for n from 0, and returns the count as a string.
        /// </summary>
        private string load_guljae_info(System.Collections.Generic.List<string> replace_tablehead)
        {
            int suljangs = 4;
            string[] gujjsa4 = new string[] { "담임", "부장", "교감", "교장" };
            // The titles are 'ロ'-separated in the "gul" key. The four built-in titles are used
            // when getIni returns "error".
            string iniv4 = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "gul");
            if (iniv4 != "error")
            {
                gujjsa4 = iniv4.Split('ロ');
            }
            else
            {
                gujjsa4 = new string[] { "담임", "부장", "교감", "교장" };
            }
            iniv4 = inicls.IniControl.getIni(".\\weektable.ini", "weektable", "gulm");
            // The "gulm" key may give "2", "3" or "4". Any other value, a missing key included,
            // means one title.
            if (iniv4 == "4")
            {
                suljangs = 4;
            }
            else if (iniv4 == "3")
            {
                suljangs = 3;
            }
            else if (iniv4 == "2")
            {
                suljangs = 2;
            }
            else
            {
                suljangs = 1;
            }
            for (int sncnt = 0; sncnt < suljangs; sncnt++)
            {
                replace_tablehead.Add("レ" + sncnt.ToString() + "ヲ" + gujjsa4[sncnt]);
            }
            return suljangs.ToString();
        }

        /// <summary>
        /// Returns an empty string when sm_md.mdb is missing. Otherwise it opens the year, sm_md
        /// and semester databases and returns the result of the overload that takes the open
        /// connections.
        /// </summary>
        public string h_weektable3j(string syear, string aban, string hakgi, string weekt, string gigan, bool adjust_height, string dbpath, bool yangsicmy)
        {
            if (!System.IO.File.Exists(dbpath + "sm_md.mdb"))
            {
                return "";
            }
            // The semester database is sj<hakgi>.mdb in dbpath. For example, hakgi "1" gives
            // sj1.mdb.
            string sjdbpath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sj" + hakgi + ".mdb";
            string sy = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "year_table.mdb";
            string md_str = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbpath + "sm_md.mdb";
            System.Data.OleDb.OleDbConnection s_con = new System.Data.OleDb.OleDbConnection(sy);
            s_con.Open();
            System.Data.OleDb.OleDbConnection md_con = new System.Data.OleDb.OleDbConnection(md_str);
            md_con.Open();
            System.Data.OleDb.OleDbConnection sj_con = new System.Data.OleDb.OleDbConnection(sjdbpath);
            sj_con.Open();
            // The connections are closed right after this call returns.
            string xlsfilename1 = h_weektable3j(syear, aban, hakgi, weekt, gigan, adjust_height, dbpath, yangsicmy, sj_con, s_con, md_con);
            sj_con.Close();
            s_con.Close();
            md_con.Close();
            return xlsfilename1;
        }

    }
}
