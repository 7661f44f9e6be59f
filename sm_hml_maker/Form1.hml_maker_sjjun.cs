/*
 * Builds a Hangul word-processor XML document by filling text templates and writes it under the
 * hwp folder, optionally opening it afterwards. The page head comes from template "a" in a folder
 * under dbpath_hml, with the "g" subfolder used when garo is set. Each entry of nae is one table
 * whose rows are strings of fields separated by 'も'. Each table gets a head from t0, body rows
 * from t1/t2 or per-cell templates, and then either a tail template or a closing tag, and the
 * footer "b" ends the document. Four StringBuilders are reused: sb holds the whole document, sb2
 * the current segment, sb_cell one cell and sb3 the body rows of one table, and each is cleared
 * after being appended to the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Renders every table in nae in order. Index j of each per-table list (table_tail_linenum,
        /// nae_tablehead, replace_tablehead, endCol_Addr, rownae_replace and the style lists)
        /// refers to the same table. auto_search and nonumber are flag strings read by character
        /// position, where '1' switches that step to its alternate mode. auto_search is read at
        /// indices 0 to 7 and nonumber at 0 to 2.
        /// </summary>
        private void hml_maker_sjjun(
            String pjj,
            List<List<String>> nae,
            List<List<String>> nae_tablehead,
            List<List<String>> nae_tabletail,
            List<List<String>> nae_replace,
            List<List<String>> replace_tablehead,
            List<List<String>> replace_tabletail,
            String savefilename,
            List<int> hapcolum_idx_list,
            Boolean adj_height,
            Boolean garo,
            Boolean breakpage,
            String nonumber,
            int dellhap_num,
            String auto_search,
            int rowaddr_st_idx,
            List<int> table_tail_linenum,
            String tail2,
            List<List<String>> cellborderfill_list,
            List<List<String>> charshape_list,
            List<String> replace_pagehead,
            Boolean cellmust,
            List<String> cellfile_list,
            int line_height,
            int table_max_height,
            int[] extra_lines,
            Boolean t2is,
            int onerow_num,
            String hakgi,
            String hakyun,
            String hakyundo,
            String aban,
            String dataload_path,
            String linechangeb,
            List<List<String>> rownae_replace,
            List<String> endCol_Addr,
            List<List<String>> parashape_list,
            int maxlineheight,
            Boolean apply_userfont
            )
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            
            // The value "a" means "look it up": it is read from usd.ini in the working folder, or
            // in the dataload_path subfolder when one is given; the same applies to hakyundo and
            // aban below.
            if (hakyun == "a")
            {
                if (dataload_path == "")
                    hakyun = inicls.IniControl.getIni(".\\usd.ini", @"login", @"ayear");
                else
                    hakyun = inicls.IniControl.getIni(@".\" + dataload_path + "\\usd.ini", @"login", @"ayear");
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                    hakyundo = inicls.IniControl.getIni(".\\inis.ini", @"ayear", @"ayear");
                else
                    hakyundo = inicls.IniControl.getIni(@".\" + dataload_path + "\\inis.ini", @"ayear", @"ayear");
            }
            if (aban == "a")
            {
                if (dataload_path == "")
                    aban = inicls.IniControl.getIni(".\\usd.ini", @"login", @"aban");
                else
                    aban = inicls.IniControl.getIni(@".\" + dataload_path + "\\usd.ini", @"login", @"aban");
            }
            
            String apath = dbpath_hml + pjj + "\\";
            if (garo) apath = dbpath_hml + pjj + "\\g\\";
            // Goes between consecutive tables. With breakpage it closes the paragraph and opens
            // one with PageBreak="true"; otherwise it closes it, inserts an empty paragraph and
            // opens a new one.
            String jpchungb = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (breakpage == false) jpchungb = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            String br_rnrn = "\r\n";
            // Line breaks in inserted values are turned into a paragraph close-and-reopen so they
            // show as new paragraphs; br_jaewon uses ParaShape 2 and br_ok uses ParaShape 7.
            String br_jaewon = "</CHAR></TEXT></P><P ParaShape=\"2\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
            String br_ok = "</CHAR></TEXT></P><P ParaShape=\"7\" Style=\"0\"><TEXT CharShape=\"2\"><CHAR>";
            // Initial capacities only; the builders grow as needed.
            StringBuilder sb = new StringBuilder(1000000);
            StringBuilder sb2 = new StringBuilder(100000);
            StringBuilder sb_cell = new StringBuilder(10000);
            StringBuilder sb3 = new StringBuilder(50000);
            
            // t0 is the table head and t1 the first body row; t2, when t2is is set, is used for
            // every body row after the first.
            String df1 = get_fromfile(apath + "t0");
            String df2 = get_fromfile(apath + "t1");
            String df3 = "";
            if (t2is) df3 = get_fromfile(apath + "t2");
            List<String> cellfile_list2 = new List<String>();

            // Cell mode builds each row cell by cell, which is needed for row merging. The cell
            // templates come either from the listed files or from the cells found in the row
            // template.
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int xi = 0; xi < cellfile_list.Count; xi++)
                    {
                        cellfile_list2.Add(get_fromfile(cellfile_list[xi]));
                    }
                    // From here on, cellfile_list holds template text rather than file paths.
                    cellfile_list = cellfile_list2;
                }
                else
                {
                    if (t2is) cellfile_list = get_celllist(df3);
                    else cellfile_list = get_celllist(df2);
                }
            }

            // Each entry is "keyヲvalue". Unlike the table-level replacements, the key here is used
            // as given without passing through get_text.
            if (replace_pagehead != null && replace_pagehead.Count > 0)
            {
                sb2.Append(get_fromfile(apath + "a"));
                foreach (String a in replace_pagehead)
                {
                    String[] aa = a.Split('ヲ');
                    if (aa.Length >= 2)
                    {
                        sb2.Replace(aa[0], get_text(aa[1]).Replace(br_rnrn, br_ok));
                    }
                }
                sb.Append(sb2);
                sb2.Clear();
            }
            else
            {
                sb.Append(get_fromfile(apath + "a"));
            }

            if (apply_userfont == true)
            {
                String font2 = "";
                if (dataload_path == "")
                    font2 = inicls.IniControl.getIni(".\\printhml.ini", @"gyangsic", @"gfont");
                else
                    font2 = inicls.IniControl.getIni(@".\" + dataload_path + "\\printhml.ini", @"gyangsic", @"gfont");
                // The gfont setting is split on 'ロ' and needs at least seven parts. Parts 0 to 3
                // replace the face names for font Ids 2, 1, 3 and 0, and parts 5 and 6 replace the
                // two FaceColor values.
                String[] font3 = font2.Split('ロ');
                if (font3.Length >= 7)
                {
                    sb.Replace("Id=\"2\" Name=\"맑은 고딕\"", "Id=\"2\" Name=\"" + font3[0] + "\"");
                    sb.Replace("Id=\"1\" Name=\"돋움\"", "Id=\"1\" Name=\"" + font3[1] + "\"");
                    sb.Replace("Id=\"3\" Name=\"바탕\"", "Id=\"3\" Name=\"" + font3[2] + "\"");
                    sb.Replace("Id=\"0\" Name=\"굴림\"", "Id=\"0\" Name=\"" + font3[3] + "\"");
                    // The colours are swapped through temporary markers. If the new first colour
                    // equalled the old second colour, a direct replacement would then be changed
                    // again by the second replacement.
                    sb.Replace("FaceColor=\"15198183\"", "レf배경색1レ");
                    sb.Replace("FaceColor=\"15987699\"", "レf배경색2レ");
                    sb.Replace(@"レf배경색1レ", "FaceColor=\"" + font3[5] + "\"");
                    sb.Replace(@"レf배경색2レ", "FaceColor=\"" + font3[6] + "\"");
                }
            }

            for (int j = 0; j < nae.Count; j++)
            {
                // Inserts the separator before every table except the first.
                if (j > 0) sb.Append(jpchungb);
                List<String> nae2 = nae[j];

                // Total table row count: the head rows before rowaddr_st_idx, one block of
                // onerow_num rows per data row, plus the tail rows. For example, with start 2, a
                // tail of 1, 10 rows and onerow_num 1, this gives 13 and makes EndRowAddr 12.
                int xend_r = rowaddr_st_idx + table_tail_linenum[j] + nae2.Count * onerow_num;
                int line_h = 1366;

                if (adj_height == true && nae2.Count > 0)
                {
                    // These assignments change the parameters themselves, so defaults chosen for
                    // the first table stay in effect for the tables after it.
                    if (line_height == 0) line_height = line_h;
                    
                    int nae2_cnt = nae2.Count;
                    if (extra_lines != null && extra_lines.Length > j)
                        nae2_cnt = nae2_cnt + extra_lines[j];

                    if (table_max_height == 0)
                    {
                        if (garo == true) table_max_height = 38000; else table_max_height = 62000;
                    }

                    // Spreads the leftover height evenly across the rows using integer division.
                    // For example, with 20 rows, a line height of 1366 and a maximum of 62000, ee
                    // is 34680, each row gains 1734 and line_h becomes 3100, which is then capped
                    // at 2600 by default.
                    int base_line = nae2_cnt * line_height;
                    int ee = table_max_height - base_line;
                    if (ee > 10)
                    {
                        int eulim_base = ee / nae2_cnt;
                        line_h = line_height + eulim_base;
                    }
                    else if (line_height != 0) line_h = line_height;
                    else if (ee < -10) line_h = line_height + 400; //음수일때. 기본값 너무 작은것

                    if (maxlineheight <= 0) maxlineheight = 2600;
                    if (line_h > maxlineheight) line_h = maxlineheight;
                }

                List<String> arae_view = new List<String>();
                List<int> eeble_rs = new List<int>();
                List<String> eebled = new List<String>();
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    // Finds runs of equal values in each merge column. For a run, the first row is
                    // recorded in arae_view together with its total span in eeble_rs, and every
                    // following row of that run is listed in eebled so its cell can be skipped.
                    // Keys take the form "row_column".
                    for (int h = 0; h < hapcolum_idx_list.Count; h++)
                    {
                        int iromd = -1;
                        int eeble_r = onerow_num;
                        // The sentinel marks "no previous value", so the first row always starts a
                        // new run.
                        String zv_old = "はzzz";

                        int hapcolum_idx = hapcolum_idx_list[h]; //0값은 안됨
                        
                        for (int k = 0; k < nae2.Count; k++)
                        {
                            String zv_new = nae2[k].Split('も')[hapcolum_idx];
                            if (zv_old == zv_new)
                            {
                                // For example, if the column values are A, A, B and onerow_num is
                                // 1, row 1 joins row 0's run, "1_c" goes into eebled, and when B
                                // arrives "0_c" is recorded with a span of 2.
                                eeble_r = eeble_r + onerow_num;
                                eebled.Add(k.ToString() + "_" + hapcolum_idx.ToString());
                            }
                            else
                            {
                                if (zv_old != "はzzz" && eeble_r != onerow_num)
                                {
                                    arae_view.Add(iromd.ToString() + "_" + hapcolum_idx.ToString());
                                    eeble_rs.Add(eeble_r);
                                }
                                iromd = k;
                                eeble_r = onerow_num;
                                zv_old = zv_new;
                            }
                        }
                        // Flushes a run that reaches the last row, because no differing value
                        // follows it to trigger the flush above.
                        if (zv_old != "はzzz" && eeble_r != onerow_num)
                        {
                            arae_view.Add(iromd.ToString() + "_" + hapcolum_idx.ToString());
                            eeble_rs.Add(eeble_r);
                        }
                    }
                }

                sb2.Append(df1);

                // Table-head replacements are "keyヲvalue" pairs, and both the key and the value
                // are passed through get_text.
                if (replace_tablehead != null && replace_tablehead.Count > j)
                {
                    foreach (String a in replace_tablehead[j])
                    {
                        String[] aa = a.Split('ヲ');
                        if (aa.Length >= 2)
                        {
                            sb2.Replace(get_text(aa[0]), get_text(aa[1]).Replace(br_rnrn, br_ok));
                        }
                    }
                }

                // In auto mode, the first RowCount attribute found is rewritten whatever its value
                // is. Otherwise, only the literal RowCount="6" and the ム로카 marker are replaced.
                if (auto_search[2] == '1')
                {
                    String tt3 = find_xmlxx_stringbuilder(sb2, "RowCount=\"");
                    if (tt3 != "") sb2.Replace(tt3, "RowCount=\"" + xend_r.ToString() + "\"");
                }
                else
                {
                    sb2.Replace(@"RowCount=""6""", "RowCount=\"" + xend_r.ToString() + "\"");
                    sb2.Replace(@"ム로카", xend_r.ToString());
                }

                if (auto_search[3] == '1')
                {
                    String tt3 = find_xmlxx_stringbuilder(sb2, "EndRowAddr=\"");
                    if (tt3 != "") sb2.Replace(tt3, "EndRowAddr=\"" + (xend_r - 1).ToString() + "\"");
                }
                else
                {
                    sb2.Replace(@"EndRowAddr=""5""", "EndRowAddr=\"" + (xend_r - 1).ToString() + "\"");
                    sb2.Replace(@"ム셀존로", (xend_r - 1).ToString());
                }

                // EndColAddr is set only for tables without tail rows. This reuses the same
                // auto_search flag as EndRowAddr.
                if (table_tail_linenum[j] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3] == '1')
                    {
                        String tt3 = find_xmlxx_stringbuilder(sb2, "EndColAddr=\"");
                        if (tt3 != "") sb2.Replace(tt3, "EndColAddr=\"" + endCol_Addr[j] + "\"");
                    }
                    else
                    {
                        sb2.Replace(@"EndColAddr=""0""", "EndColAddr=\"" + endCol_Addr[j] + "\"");
                        sb2.Replace(@"ム셀존콜", endCol_Addr[j]);
                    }
                }

                // Sequential mode: each "レ" in the head is replaced, in the order it appears, by
                // the next head value. The scan resumes just after the replaced position, so the
                // loop also walks through the text it has just inserted.
                if (nonumber[0] == '1') //제일 긴번호
                {
                    int xvv = 0;
                    for (int k = 0; k < sb2.Length; k++)
                    {
                        if (sb2[k].ToString() == "レ")
                        {
                            sb2.Replace("レ", get_text(nae_tablehead[j][xvv]).Replace(br_rnrn, br_ok), k, 1);
                            xvv++;
                        }
                    }
                }
                else if (nae_tablehead != null && nae_tablehead.Count > j)
                {
                    // Counting down matters. Replacing "レ1" first would also hit the "レ1" prefix
                    // of "レ10" to "レ19" and leave a stray trailing digit.
                    for (int k = nae_tablehead[j].Count - 1; k >= 0; k--)
                    {
                        sb2.Replace("レ" + k.ToString(), get_text(nae_tablehead[j][k]).Replace(br_rnrn, br_ok));
                    }
                }
                // These are fixed head placeholders for the year, grade, class and optional
                // semester, filled from the values resolved at the start.
                sb2.Replace("20○○", hakyundo);
                sb2.Replace("○학년", hakyun + "학년");
                sb2.Replace("○반", aban + "반");
                if (hakgi != "") sb2.Replace("○학기", hakgi + "학기");
                
                sb.Append(sb2);
                sb2.Clear();

                // iro2 is the running row address. It continues from the body rows into the tail
                // rows of the same table.
                int iro2 = rowaddr_st_idx;
                // These are the row addresses used inside the templates: t1 rows start at
                // rowaddr_st_idx, and t2 rows start one block later. For example, with a start of
                // 2 and onerow_num of 2, they are {2,3} and {4,5}.
                List<int> arae_eeble = new List<int>();
                List<int> arae_eeble2 = new List<int>();
                for (int ixx = 0; ixx < onerow_num; ixx++)
                {
                    arae_eeble.Add(ixx + rowaddr_st_idx);
                    arae_eeble2.Add(ixx + rowaddr_st_idx + onerow_num);
                }
                for (int i = 0; i < nae2.Count; i++ )
                {
                    List<int> aarr2 = arae_eeble;
                    String df_row = df2;
                    if (t2is == true && i != 0)
                    {
                        df_row = df3;
                        aarr2 = arae_eeble2;
                    }

                    if (cellmust == true || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        sb2.Append(@"<ROW>");
                        String[] narr1 = nae2[i].Split('も');

                        String[] cellft = null;
                        // A style list is used only when it has one entry per table and the
                        // current table has at least one entry per row. Each row entry is then
                        // split on 'も' into one value per cell.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count && cellborderfill_list[j].Count >= nae2.Count)
                        {
                            cellft = cellborderfill_list[j][i].Split('も');
                        }

                        String[] cellfs = null;
                        if (charshape_list != null && charshape_list.Count == nae.Count && charshape_list[j].Count >= nae2.Count)
                        {
                            cellfs = charshape_list[j][i].Split('も');
                        }

                        String[] cellfp = null;
                        if (parashape_list != null && parashape_list.Count == nae.Count && parashape_list[j].Count >= nae2.Count)
                        {
                            cellfp = parashape_list[j][i].Split('も');
                        }

                        // The cell index k is matched against the merge keys. A merge column index
                        // must therefore equal the position of its cell template.
                        for (int k = 0; k < cellfile_list.Count; k++)
                        {
                            String kk = conv_2num(k);
                            int eeble_r = onerow_num;
                            String kkzxx = i.ToString() + "_" + k.ToString();
                            // For a cell absorbed into a merge above it, nothing is added to
                            // sb_cell, so the empty builder contributes nothing to the row.
                            if (eebled.IndexOf(kkzxx) == -1)
                            {
                                int kkzxx_idx = arae_view.IndexOf(kkzxx);
                                if (kkzxx_idx != -1) 
                                    eeble_r = eeble_rs[kkzxx_idx];

                                sb_cell.Append(cellfile_list[k]);

                                if (auto_search[5] == '1')
                                {
                                    String tt3 = find_xmlxx_stringbuilder(sb_cell, "RowSpan=\"");
                                    if (tt3 != "") sb_cell.Replace(tt3, "RowSpan=\"" + eeble_r.ToString() + "\"");
                                }
                                else
                                {
                                    // RowSpan is the default onerow_num, or the whole run's span
                                    // for the first row of a merge.
                                    sb_cell.Replace("RowSpan=\"1\"", "RowSpan=\"" + eeble_r.ToString() + "\"");
                                    sb_cell.Replace(@"ム로스", eeble_r.ToString());
                                }

                                if (adj_height == true)
                                {
                                    if (auto_search[4] == '1')
                                    {
                                        String tt3 = find_xmlxx_stringbuilder(sb_cell, "Height=\"");
                                        if (tt3 != "") sb_cell.Replace(tt3, "Height=\"" + line_h.ToString() + "\"");
                                    }
                                    else
                                    {
                                        sb_cell.Replace("Height=\"1366\"", "Height=\"" + line_h.ToString() + "\"");
                                        sb_cell.Replace(@"ム높이", line_h.ToString());
                                    }
                                }

                                // An empty style value still clears the numbered marker by setting
                                // it to the template default (border fill 2, char shape 3, para
                                // shape 7).
                                if (cellft != null && cellft.Length > k)
                                {
                                    String zao = cellft[k];
                                    if (zao != @"")
                                    {
                                        if (auto_search[0] == '1') //sb_cell, <CELL 부터
                                        {
                                            String tt = find_xmlxx_stringbuilder(sb_cell, "<CELL BorderFill=\"");
                                            if (tt != "") sb_cell.Replace(tt, @"<CELL BorderFill=" + '\u0022' + zao + '\u0022');
                                        }
                                        else
                                        {
                                            sb_cell.Replace(@"<CELL BorderFill=""2""", @"<CELL BorderFill=" + '\u0022' + zao + '\u0022');
                                            sb_cell.Replace(@"コ" + kk, zao);
                                        }
                                    }
                                    else
                                    {
                                        sb_cell.Replace(@"コ" + kk, "2"); //코xx -> 기본값
                                    }
                                }
                                if (cellfs != null && cellfs.Length > k)
                                {
                                    String zao = cellfs[k];
                                    if (zao != @"")
                                    {
                                        if (auto_search[1] == '1') //sb_cell TEXT부터
                                        {
                                            String tt = find_xmlxx_stringbuilder(sb_cell, "<TEXT CharShape=\"");
                                            if (tt != "") sb_cell.Replace(tt, @"<TEXT CharShape=" + '\u0022' + zao + '\u0022');
                                        }
                                        else
                                        {
                                            sb_cell.Replace(@"<TEXT CharShape=""3""", @"<TEXT CharShape=" + '\u0022' + zao + '\u0022');
                                            sb_cell.Replace(@"よ" + kk, zao);
                                        }
                                    }
                                    else
                                    {
                                        sb_cell.Replace(@"よ" + kk, "3");
                                    }
                                }
                                if (cellfp != null && cellfp.Length > k)
                                {
                                    String zao = cellfp[k];
                                    if (zao != @"")
                                    {
                                        // Para-shape lookup reuses the same auto_search flag as
                                        // the char shape.
                                        if (auto_search[1] == '1')
                                        {
                                            String tt = find_xmlxx_stringbuilder(sb_cell, "<P ParaShape=\"");
                                            if (tt != "") sb_cell.Replace(tt, @"<P ParaShape=" + '\u0022' + zao + '\u0022');
                                        }
                                        else
                                        {
                                            sb_cell.Replace(@"<P ParaShape=""7""", @"<P ParaShape=" + '\u0022' + zao + '\u0022');
                                            sb_cell.Replace(@"ろ" + kk, zao);
                                        }
                                    }
                                    else
                                    {
                                        sb_cell.Replace(@"ろ" + kk, "7");
                                    }
                                }

                                // A row whose text is exactly "ロ" still gets spans, heights and
                                // styles, but its text markers are left unfilled.
                                if (narr1.Length > k && nae2[i] != "ロ")
                                {
                                    if (nonumber[1] == '1') //제일 긴번호
                                    {
                                        if (k == 0)
                                        {
                                            // In sequential cell mode, every "レ" in the cell gets
                                            // this cell's value. Line breaks in the first cell use
                                            // ParaShape 2, and in the others ParaShape 7.
                                            sb_cell.Replace("レ", get_text(narr1[k]).Replace(br_rnrn, br_jaewon));
                                        }
                                        else
                                        {
                                            sb_cell.Replace("レ", get_text(narr1[k]).Replace(br_rnrn, br_ok));
                                        }
                                    }
                                    else
                                    {
                                        sb_cell.Replace("レ" + kk, get_text(narr1[k]).Replace(br_rnrn, br_ok));
                                        // When there are fewer than ten cells, the single-digit
                                        // marker form is also filled.
                                        if (cellfile_list.Count < 10) sb_cell.Replace("レ" + k.ToString(), get_text(narr1[k]).Replace(br_rnrn, br_ok));
                                    }
                                }
                            }
                            sb2.Append(sb_cell);

                            sb_cell.Clear();
                        }

                        sb2.Append(@"</ROW>");
                    }
                    else
                    {
                        // Template-row mode copies the whole row template and fills it field by
                        // field. Here the style lists hold one entry per column for table j and
                        // are applied to every row, not one entry per row.
                        int eeble_r = onerow_num;
                        sb2.Append(df_row);
                        sb2.Replace("ム로스", eeble_r.ToString());
                        if (adj_height == true)
                        {
                            if (auto_search[4] == '1')
                            {
                                String tt3 = find_xmlxx_stringbuilder(sb2, @"Height=""");
                                if (tt3 != "") sb2.Replace(tt3, "Height=\"" + line_h.ToString() + "\"");
                            }
                            else
                            {
                                sb2.Replace("Height=\"1366\"", "Height=\"" + line_h.ToString() + "\"");
                                sb2.Replace(@"ム높이", line_h.ToString());
                            }
                        }

                        String[] narr1 = nae2[i].Split('も');

                        for (int k = 0; k < narr1.Length; k++)
                        {
                            String kk = conv_2num(k); //코xx

                            if (cellborderfill_list != null && cellborderfill_list[j].Count >= narr1.Length)
                            {
                                String zao = cellborderfill_list[j][k];
                                if (zao != @"")
                                {
                                    sb2.Replace(@"コ" + kk, zao);
                                }
                                else
                                {
                                    sb2.Replace(@"コ" + kk, "2");
                                }
                            }
                            if (charshape_list != null && charshape_list[j].Count >= narr1.Length)
                            {
                                String zao = charshape_list[j][k];
                                if (zao != @"")
                                {
                                    sb2.Replace(@"よ" + kk, zao);
                                }
                                else
                                {
                                    sb2.Replace(@"よ" + kk, "3");
                                }
                            }

                            if (nonumber[1] != '1')
                            {
                                sb2.Replace("レ" + kk, get_text(narr1[k]).Replace(br_rnrn, br_ok));
                            }

                        }
                        if (nonumber[1] == '1') //제일 긴번호
                        {
                            int xvv = 0;
                            for (int k = 0; k < sb2.Length; k++)
                            {
                                if (sb2[k].ToString() == "レ")
                                {
                                    sb2.Replace("レ", get_text(narr1[xvv]).Replace(br_rnrn, br_ok), k, 1);
                                    xvv++;
                                }
                            }
                        }
                        
                    }

                    // Auto mode reads the first RowAddr it finds and parses the text between the
                    // first pair of quotes as the template's starting address. It then renumbers
                    // onerow_num consecutive addresses to the running iro2. If parsing fails, only
                    // that one found attribute is rewritten.
                    if (auto_search[6] == '1')
                    {
                        String aa3 = find_xmlxx_stringbuilder(sb2, @"RowAddr=""");
                        if (aa3 != "")
                        {
                            try
                            {
                                int ee = int.Parse(aa3.Replace('"', 'レ').Split('レ')[1]);
                                for (int rs2 = 0; rs2 < onerow_num; rs2++)
                                {
                                    sb2.Replace(@"RowAddr=""" + ee.ToString() + @"""", @"RowAddr=""" + iro2.ToString() + @"""");
                                    ee++;
                                    iro2++;
                                }
                            }
                            catch
                            {
                                sb2.Replace(aa3, "RowAddr=\"" + iro2.ToString() + "\"");
                                iro2++;
                            }
                        }
                    }
                    else
                    {
                        // Fixed mode rewrites the known template addresses and the ム로에N markers of
                        // this row's block to the running addresses.
                        for (int rs2 = 0; rs2 < onerow_num; rs2++)
                        {
                            sb2.Replace(@"RowAddr=""" + aarr2[rs2] + @"""", @"RowAddr=""" + iro2.ToString() + @"""");
                            sb2.Replace("ム로에" + rs2.ToString(), iro2.ToString());
                            iro2++;
                        }
                    }

                    // Per-row replacements: entry i holds "keyヲvalue" pairs separated by 'も' and
                    // is applied to this row only.
                    if (rownae_replace != null && rownae_replace[j].Count > i)
                    {
                        String[] rr = rownae_replace[j][i].Split('も');
                        foreach (String a in rr)
                        {
                            String[] aa = a.Split('ヲ');
                            if (aa.Length >= 2)
                            {
                                sb2.Replace(aa[0], get_text(aa[1]).Replace(br_rnrn, br_ok));
                            }
                        }
                    }


                    sb3.Append(sb2);
                    sb2.Clear();
                }

                // Removes the は markers from the highest number down to 0 and then any bare は.
                // Going downward means "は12" is removed whole instead of "は1" leaving a stray "2".
                if (dellhap_num > 0)
                {
                    for (int k = dellhap_num; k >= 0; k--)
                    {
                        sb3.Replace("は" + k.ToString(), "");
                    }
                    sb3.Replace("は", "");
                }

                // Body replacements apply across all rows of the table at once, with line breaks
                // converted on both the key and the value.
                if (nae_replace != null && nae_replace.Count > j)
                {
                    foreach (String a in nae_replace[j])
                    {
                        String[] aa = a.Split('ヲ');
                        if (aa.Length >= 2)
                        {
                            sb3.Replace(get_text(aa[0]).Replace(br_rnrn, br_ok), get_text(aa[1]).Replace(br_rnrn, br_ok));
                        }
                    }
                }

                sb.Append(sb3);
                sb3.Clear();

                if (table_tail_linenum[j] > 0)
                {
                    // The second table (j == 1) can use its own tail file; every other table uses
                    // t3.
                    if (j == 1 && tail2 != "")
                    {
                        sb2.Append(get_fromfile(apath + tail2));
                    }
                    else
                    {
                        sb2.Append(get_fromfile(apath + "t3"));
                    }


                    if (auto_search[7] == '1')
                    {
                        String tt = find_xmlxx_stringbuilder(sb2, @"RowAddr="""); //요 뒤로 돌면서 행번호 +1
                        if (tt != "")
                        {
                            try
                            {
                                // Two passes: old addresses first become temporary へ tokens and
                                // only then get new numbers. This keeps a newly written address
                                // from matching a later old address and being renumbered twice.
                                List<String> reps = new List<String>();
                                int ee = int.Parse(tt.Replace('"', 'レ').Split('レ')[1]);
                                for (int ss = 0; ss < table_tail_linenum[j]; ss++)
                                {
                                    String reps1 = "へ" + conv_2num(ss);
                                    sb2.Replace(@"RowAddr=""" + ee.ToString() + @"""", reps1);
                                    reps.Add(reps1);
                                    ee++;
                                }
                                for (int ss = 0; ss < table_tail_linenum[j]; ss++)
                                {
                                    sb2.Replace(reps[ss].ToString(), @"RowAddr=""" + iro2.ToString() + @"""");
                                    iro2++;
                                }
                            }
                            catch
                            {
                                sb2.Replace(tt, "RowAddr=\"" + iro2.ToString() + "\"");
                                iro2++;
                            }
                        }
                    }
                    else
                    {
                        for (int ss = 0; ss < table_tail_linenum[j]; ss++)
                        {
                            // Replace changes every occurrence, so the literal only matters on the
                            // first pass. The per-line ム로에N markers take the successive addresses.
                            sb2.Replace("RowAddr=\"5\"", "RowAddr=\"" + iro2.ToString() + "\"");
                            sb2.Replace("ム로에" + ss.ToString(), iro2.ToString());
                            iro2++;
                        }
                    }



                    if (replace_tabletail != null && replace_tabletail.Count > j)
                    {
                        foreach (String a in replace_tabletail[j])
                        {
                            String[] aa = a.Split('ヲ');
                            if (aa.Length >= 2)
                            {
                                sb2.Replace(get_text(aa[0]), get_text(aa[1]).Replace(br_rnrn, br_ok));
                            }
                        }
                    }

                    // Same sequential "レ" filling as the head, using the tail values.
                    if (nonumber[2] == '1') //제일 긴번호
                    {
                        int xvv = 0;
                        for (int k = 0; k < sb2.Length; k++)
                        {
                            if (sb2[k].ToString() == "レ")
                            {
                                sb2.Replace("レ", get_text(nae_tabletail[j][xvv]).Replace(br_rnrn, br_ok), k, 1);
                                xvv++;
                            }
                        }
                    }
                    else if (nae_tabletail != null && nae_tabletail.Count > j)
                    {
                        for (int k = nae_tabletail[j].Count - 1; k >= 0; k--)
                        {
                            sb2.Replace("レ" + k.ToString(), get_text(nae_tabletail[j][k]).Replace(br_rnrn, br_ok));
                        }
                    }

                    if (hakgi != "") sb2.Replace("○학기", hakgi + "학기");

                    // Fills the hours placeholder with the row count of table j.
                    sb2.Replace("○시간", nae[j].Count + "시간");
                }
                else
                {
                    // Without tail rows, the table is only closed here.
                    sb2.Append("</TABLE>");
                }

                sb.Append(sb2);

                sb2.Clear();
            }

            // The footer template ends the document after all tables.
            sb.Append(get_fromfile(apath + "b"));

            // An empty name falls back to a default file name. Otherwise ".hwp" is appended unless
            // the name already ends with it, so "report" becomes "report.hwp".
            savefilename = fix_hwpfilename(savefilename);
            if (savefilename == "")
            {
                savefilename = "한글변환파일.hwp";
            }
            else if (savefilename.Length > 5 && savefilename.Substring(savefilename.Length - 4) == ".hwp")
            {

            }
            else
            {
                savefilename = savefilename + ".hwp";
            }
            String msFilePath = "hwp\\" + savefilename;
            // The path is relative to the working directory, and an existing file of that name is
            // overwritten.
            System.IO.StreamWriter mm = new System.IO.StreamWriter(msFilePath);
            mm.Write(sb);
            mm.Close();

            System.Windows.Forms.Cursor.Current = Cursors.Default;

            // ee_hwpopen opens the written file with the program associated with it by the shell.
            if (ee_hwpopen == true) System.Diagnostics.Process.Start(msFilePath);
            
        }
        
        /// <summary>
        /// Forwards with empty values for the two extra arguments, passes jujaea once and sets
        /// orderbyji to false.
        /// </summary>
        public void hml_jujaea_select(String syear, String hakgi, String subjarr, String jujaea, String savefilename)
        {
            hml_select_jujaea(syear, hakgi, subjarr, "", jujaea, "", false, savefilename);
        }

        /// <summary>
        /// Same as the select variant, but passes jujaea in both positions and requests ordering
        /// with orderbyji set to true.
        /// </summary>
        public void hml_jujaea(String syear, String hakgi, String subjarr, String jujaea, String savefilename)
        {
            Boolean orderbyji = true;
            hml_select_jujaea(syear, hakgi, subjarr, "", jujaea, jujaea, orderbyji, savefilename);
        }
    }
}
