/*
 * Builds one table-based document as markup text and writes it under hwp\ with a .hwp name, which
 * can then be opened. hml_maker_hangsa4 first resolves its year and class values, then loads
 * template fragments from a folder chosen by pjj and garo: "a" (page head), "t0" (table head),
 * "t1" and an optional "t2" (rows), "t3" or tail2 (table tail), and "b" (closing). For each table
 * in nae it appends a head with its row counts filled in, then one row fragment per data row with
 * cell attributes, merged spans and row addresses rewritten, then a tail or a closing tag. Three
 * StringBuilders (cu_content, cu_content_cell, cu_content_row) are reused as scratch and cleared
 * after each append, because their Replace calls act on everything they hold. The smaller helpers
 * build marker strings, join two texts, pack rows for hml_maker, and expose the ee_redown_jt
 * field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using dravalio.schoolmaster.inicls;
using dravalio.schoolmaster.smhamsu;
using dravalio.schoolmaster;
using dravalio.web_hamsu;
using System.Diagnostics;
using dravalio.schoolmaster.setting_ban;
using dravalio.schoolmaster.tukbulsil;
using dravalio.schoolmaster.g_siilsu_get;
using dravalio.schoolmaster.sj_jaegusung;
using dravalio.schoolmaster.kju_zip_class;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        #region HML 만들기 - def hml_maker_hangsa4(pjj, 내용, 표머리, 표꼬리, 내용치환, 표머리치환, 표꼬리치환, 저장파일명, 배열칸번호, 높이조절,garo,breakpage,nonumber,dellhap,...)
        /// <summary>
        /// Flag strings are read by position. auto_search needs at least 8 characters: '1' at index
        /// 0 BorderFill, 1 CharShape and ParaShape, 2 RowCount, 3 EndRowAddr and EndColAddr, 4
        /// Height, 5 RowSpan, 6 body RowAddr, 7 tail RowAddr means the attribute is found by prefix
        /// through find_xmlxx_stringbuilder and replaced whole; any other character means fixed
        /// template literals and ム-prefixed markers are replaced. In nonumber (3 characters: head,
        /// rows, tail), '1' fills bare レ markers in order of appearance; otherwise numbered markers
        /// are filled.
        /// </summary>
        private void hml_maker_hangsa4(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail, List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail, string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num, string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list, List<List<string>> charshape_list, List<string> replace_pagehead, bool cellmust, List<string> cellfile_list, int line_height, int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban, string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, List<List<string>> parashape_list)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (hakyun == "a")
            {
                if (dataload_path == "")
                {
                    hakyun = IniControl.getIni(@".\usd.ini", "login", "ayear");
                }
                else
                {
                    hakyun = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "ayear");
                }
            }
            if (hakyundo == "a")
            {
                if (dataload_path == "")
                {
                    hakyundo = IniControl.getIni(@".\inis.ini", "ayear", "ayear");
                }
                else
                {
                    hakyundo = IniControl.getIni(@".\" + dataload_path + @"\inis.ini", "ayear", "ayear");
                }
            }
            if (aban == "a")
            {
                if (dataload_path == "")
                {
                    aban = IniControl.getIni(@".\usd.ini", "login", "aban");
                }
                else
                {
                    aban = IniControl.getIni(@".\" + dataload_path + @"\usd.ini", "login", "aban");
                }
            }

            // Separator placed between consecutive tables: with breakpage it closes the current
            // paragraph and opens one that starts a new page. Without breakpage it inserts an
            // empty paragraph instead.
            string line_change_xml = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage)
            {
                line_change_xml = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            }
            // line_change_val is the break token searched for in every inserted text, and
            // line_change_after is the markup that replaces it, so a multi-line value ends its
            // paragraph and opens a new one instead of keeping a raw line break.
            string line_change_val = "\r\n";
            string line_change_after = "</CHAR></TEXT></P><P ParaShape=\"5\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";
            if (linechangeb != "")
            {
                // linechangeb is split on '_': one part (no underscore) sets only the break token.
                // Two parts give the ParaShape and CharShape of the follow-on paragraph, e.g.
                // "5_3". A third part also sets the break token, e.g. "5_3_|".
                string[] linechangeb_s = linechangeb.Split('_');
                if (linechangeb_s.Length == 1)
                {
                    line_change_val = linechangeb;
                }
                if (linechangeb_s.Length >= 2)
                {
                    line_change_after = "</CHAR></TEXT></P><P ParaShape=\"" + linechangeb_s[0] + "\" Style=\"0\"><TEXT CharShape=\"" + linechangeb_s[1] + "\"><CHAR>";
                }
                if (linechangeb_s.Length >= 3)
                {
                    line_change_val = linechangeb_s[2];
                }
            }

            // Initial capacities only size the buffers; allcontent collects the whole document,
            // and the other three hold one table head or tail, one cell and one table body while
            // they are being rewritten.
            StringBuilder allcontent = new StringBuilder(1000000);

            StringBuilder cu_content = new StringBuilder(100000);
            StringBuilder cu_content_cell = new StringBuilder(10000);
            StringBuilder cu_content_row = new StringBuilder(50000);

            // Landscape (garo) templates live in a "g" subfolder of the same template folder.
            string path_tat1 = dbpath_hml + pjj + "\\";
            if (garo)
            {
                 path_tat1 = dbpath_hml + pjj + "\\g\\";
            }

            string c0 = get_fromfile(path_tat1 + "t0");
            string c1 = get_fromfile(path_tat1 + "t1");
            // c2 stays empty unless t2is is set; it is then the row template used for every row
            // after the first.
            string c2 = "";
            if (t2is)
            {
                c2 = get_fromfile(path_tat1 + "t2");
            }
            List<string> cell_content_list = new List<string>();

            // Cell-by-cell building is used when cellmust is set or any merge column is given.
            // After this block cellfile_list holds cell markup, not paths: either the text loaded
            // for each listed path, or the cells get_celllist splits out of the row template (c2
            // when t2is is set, else c1).
            if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++)
                    {
                        cell_content_list.Add(get_fromfile(cellfile_list[i]));
                    }
                    cellfile_list = cell_content_list;
                }
                else
                {
                    if (t2is)
                    {
                        cellfile_list = get_celllist(c2);
                    }
                    else
                    {
                        cellfile_list = get_celllist(c1);
                    }
                }
            }
            


            // Each replace_pagehead entry is "find ヲ replacement". The find part is used as
            // written, while the replacement goes through get_text and the line-break conversion.
            // Entries without a ヲ are skipped.
            if (replace_pagehead != null && replace_pagehead.Count > 0)
            {
                cu_content_row.Append(get_fromfile(path_tat1 + "a"));
                foreach (string pagehead_row in replace_pagehead)
                {
                    string[] pagehead_row_s = pagehead_row.Split('ヲ');
                    if (pagehead_row_s.Length >= 2)
                    {
                        cu_content_row.Replace(pagehead_row_s[0], get_text(pagehead_row_s[1]).Replace(line_change_val, line_change_after));
                    }
                }
                allcontent.Append(cu_content_row);
                cu_content_row.Clear();
            }
            else
            {
                allcontent.Append(get_fromfile(path_tat1 + "a"));
            }
            


            for (int p = 0; p < nae.Count; p++)
            {
                #region 표내용
                // Every table except the first is preceded by the separator chosen above.
                if (p > 0)
                {
                    allcontent.Append(line_change_xml);
                }
                List<string> now_list = nae[p];
                // Total row count of the table's markup: data rows times rows per record, plus the
                // head rows and tail rows. Example: 10 rows, onerow_num 1, rowaddr_st_idx 3, 2
                // tail lines gives RowCount 15 and EndRowAddr 14. table_tail_linenum needs an
                // entry for every table.
                int rowaddr = (now_list.Count * onerow_num) + rowaddr_st_idx + table_tail_linenum[p];

                // Default cell height; it is kept unless adj_height is on and the table has rows.
                int col_height = 1366;

                // Stretches row heights so the table fills the page height (table_max_height,
                // default 38000 landscape or 62000 portrait). The height each row needs is
                // subtracted, and what is left is shared over the lines.
                if (adj_height && now_list.Count > 0)
                {
                    if (line_height == 0)
                    {
                        line_height = col_height;
                    }
                    // extra_lines[p], when given, adds lines to this table's share count, so the
                    // leftover height is spread over more lines.
                    int extra_ln = now_list.Count;
                    if (extra_lines != null && extra_lines.Length > p)
                    {
                        extra_ln = extra_ln + extra_lines[p];
                    }

                    if (table_max_height == 0)
                    {
                        if(garo)
                        {
                            table_max_height = 38000;
                        }
                        else
                        {
                            table_max_height = 62000;
                        }
                        
                    }

                    // Base height: one line_height per counted line, e.g. 10 lines at 1366 give
                    // 13660.
                    int this_table_height_basic = extra_ln * line_height;

                    #region plustable_height - 추가 라인되는 부분 추가

                    int plustable_height_sum = 0;
                    // These fonts are used only to measure how many lines a text wraps to, and
                    // they are disposed after the loop. Each row must have at least 7 も-separated
                    // fields, because fields 2, 5 and 6 are measured.
                    System.Drawing.Font f_cellmust_top = new System.Drawing.Font("굴림", 8f);
                    System.Drawing.Font f_cellmust_btm = new System.Drawing.Font("굴림", 6f);
                    foreach (string rowstring in now_list)
                    {
                        string[] rowstring_s = rowstring.Split('も');
                        // The taller of fields 2 (width 129) and 5 (width 260) in the 8-point font
                        // decides the upper line count. That count is passed to
                        // get_only_anurri_autofix with the candidate heights 1366, 2166 and 2966.
                        int basic_last1_ln_num = get_boxlines(rowstring_s[2], 129f, f_cellmust_top);
                        int plus11_ln_num = get_boxlines(rowstring_s[5], 260f, f_cellmust_top);
                        if (plus11_ln_num > basic_last1_ln_num)
                        {
                            basic_last1_ln_num = plus11_ln_num;
                        }
                        
                        int basic_ln_height = get_only_anurri_autofix(basic_last1_ln_num, 1366, 1366 + 800, 1366 + (800 * 2));
                        
                        // Field 6 is measured at width 99 in the 6-point font and given its own
                        // candidate heights. The row adds whichever of the two results is larger
                        // to plustable_height_sum.
                        int basic_last2_num = get_boxlines(rowstring_s[6], 99f, f_cellmust_btm);
                        int basic_last2_height = get_only_anurri_autofix(basic_last2_num, 1366, 1366 + 400, 2366);

                        int max_height = basic_ln_height;
                        if (basic_last2_height > max_height)
                        {
                            max_height = basic_last2_height;
                        }
                        plustable_height_sum = plustable_height_sum + max_height;
                    }
                    this_table_height_basic = this_table_height_basic + plustable_height_sum;
                    f_cellmust_top.Dispose();
                    f_cellmust_btm.Dispose();

                    #endregion

                    // Height still free on the page. Example: max 62000, base 13660 plus row
                    // extras 13660 leaves 34680. Over 10 lines that is 3468 each, so col_height
                    // would be 4834 before the cap below.
                    int this_table_height = table_max_height - this_table_height_basic;

                    if (this_table_height > 10)
                    {
                        int will_plus = (int)(this_table_height / (double)(extra_ln));
                        col_height = line_height + will_plus;
                    }
                    else if (line_height != 0)
                    {
                        col_height = line_height;
                    }
                    else  if (this_table_height < -10)
                    {
                        col_height = line_height + 400;
                    }

                    // Upper limit for any adjusted cell height, so the example above ends at 2600.
                    if (col_height > 2600)
                    {
                        col_height = 2600;
                    }
                }

                List<string> hap_list2 = new List<string>();
                List<int> firstrow_addrnum = new List<int>();
                List<string> ignore_list = new List<string>();
                // Finds vertical merges for each merge column by comparing each row with the row
                // above. Example with onerow_num 1 and values A,A,A,B: hap_list2 gets "0_c" with
                // span 3 in firstrow_addrnum, and rows 1 and 2 go to ignore_list as "1_c" and
                // "2_c" so their cells are left out. A run of one row (B) is not recorded.
                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {
                    for (int i = 0; i < hapcolum_idx_list.Count; i++)
                    {
                        int fastart = -1;
                        int passcnt = onerow_num;
                        // Start value compared with the first row; a first row whose value matched
                        // it would be treated as a repeat.
                        string atemp = "はzzz";
                        int h_idx = hapcolum_idx_list[i];
                        for (int r = 0; r < now_list.Count; r++)
                        {
                            string onerow_atom = now_list[r].Split('も')[h_idx];
                            
                            if (atemp == onerow_atom)
                            {
                                passcnt = passcnt + onerow_num;
                                ignore_list.Add(r.ToString() + "_" + h_idx.ToString());
                            }
                            else
                            {
                                if (atemp != "はzzz" && passcnt != onerow_num)
                                {
                                    hap_list2.Add(fastart.ToString() + "_" + h_idx.ToString());
                                    firstrow_addrnum.Add(passcnt);
                                }
                                fastart = r;
                                passcnt = onerow_num;
                                atemp = onerow_atom;
                            }
                        }
                        // Closes a run that reaches the last row, since the loop only records a
                        // run when a different value follows.
                        if (atemp != "はzzz" && passcnt != onerow_num)
                        {
                            hap_list2.Add(fastart.ToString() + "_" + h_idx.ToString());
                            firstrow_addrnum.Add(passcnt);
                        }
                    }
                }



                // cu_content is empty here, so the Replace calls below touch only this table's
                // head.
                cu_content.Append(c0);

                #region 표머리칸치환

                if (replace_tablehead != null && replace_tablehead.Count > p)
                {
                    foreach (string ix in replace_tablehead[p])
                    {
                        string[] rrr = ix.Split('ヲ');
                        if (rrr.Length >= 2)
                        {
                            // Unlike the page-head pairs, both sides of a table-head pair pass
                            // through get_text, and only the replacement gets the line-break
                            // conversion.
                            cu_content.Replace(get_text(rrr[0]), get_text(rrr[1]).Replace(line_change_val, line_change_after));
                        }
                    }
                }
                #endregion

                #region 치환
                //조건부 autoindex
                //TABLE RowCount="6"
                char endrow_ch = auto_search[2];
                // The RowCount attribute is rewritten either by locating the first RowCount="
                // attribute or by replacing the template literal RowCount="6" and the ム로카 marker.
                if (endrow_ch.ToString() == "1")
                {
                    string findrowcount_s = find_xmlxx_stringbuilder(cu_content, "RowCount=\"");
                    if (findrowcount_s != "")
                    {
                        cu_content.Replace(findrowcount_s, "RowCount=\"" + rowaddr.ToString() + "\"");
                    }
                }
                else
                {
                    cu_content.Replace("RowCount=\"6\"", "RowCount=\"" + rowaddr.ToString() + "\"");
                    cu_content.Replace("ム로카", rowaddr.ToString());
                }

                //TABLE EndRowAddr="5"
                int erow = rowaddr - 1;
                // EndRowAddr is the last row index, one less than the row count. It uses
                // auto_search[3], and so does the EndColAddr step below.
                endrow_ch = auto_search[3];
                if (endrow_ch.ToString() == "1")
                {
                    string findsp = find_xmlxx_stringbuilder(cu_content, "EndRowAddr=\"");
                    if (findsp != "")
                    {
                        cu_content.Replace(findsp, "EndRowAddr=\"" + erow.ToString() + "\"");
                    }
                }
                else
                {
                    cu_content.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + erow.ToString() + "\"");
                    cu_content.Replace("ム셀존로", erow.ToString());
                }

                // EndColAddr is rewritten only for tables without tail lines, and then endCol_Addr
                // needs an entry for this table.
                if (table_tail_linenum[p] == 0 && endCol_Addr != null)
                {
                    endrow_ch = auto_search[3];
                    if (endrow_ch.ToString() == "1")
                    {
                        string findsp = find_xmlxx_stringbuilder(cu_content, "EndColAddr=\"");
                        if (findsp != "")
                        {
                            cu_content.Replace(findsp, "EndColAddr=\"" + endCol_Addr[p] + "\"");
                        }
                    }
                    else
                    {
                        cu_content.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[p] + "\"");
                        cu_content.Replace("ム셀존콜", endCol_Addr[p]);
                    }
                }
                #endregion

                #region 번호없음 1열 작업

                char nonumber_ch = nonumber[0];

                // With nonumber[0] = '1', each bare レ in the head takes the next nae_tablehead[p]
                // value in order, and the list must hold at least as many values as there are
                // markers.
                if (nonumber_ch.ToString() == "1")
                {
                    int caddr_num = 0;
                    for (int r = 0; r < cu_content.Length; r++)
                    {
                        nonumber_ch = cu_content[r];
                        if (nonumber_ch.ToString() == "レ")
                        {
                            cu_content.Replace("レ", get_text(nae_tablehead[p][caddr_num]).Replace(line_change_val, line_change_after), r, 1);
                            caddr_num++;
                        }
                    }
                }
                else
                {
                    if (nae_tablehead != null && nae_tablehead.Count > p)
                    {
                        // Numbered markers are replaced from the highest index down, so that "レ1"
                        // is not replaced inside "レ12" before "レ12" itself is handled.
                        for (int i = nae_tablehead[p].Count - 1; i >= 0; i--)
                        {
                            cu_content.Replace("レ" + i.ToString(), get_text(nae_tablehead[p][i]).Replace(line_change_val, line_change_after));
                        }
                    }
                }
                #endregion

                #region 표머리작업
                // Fills the year, grade, class and, if given, term placeholders of the head with
                // the values resolved at the start.
                cu_content.Replace("20○○", hakyundo);
                cu_content.Replace("○학년", hakyun + "학년");
                cu_content.Replace("○반", aban + "반");
                if (hakgi != "")
                {
                    cu_content.Replace("○학기", hakgi + "학기");
                }

                allcontent.Append(cu_content);
                cu_content.Clear();

                #endregion


                // addr is the running row address for this table, starting after the head rows and
                // carried from the body into the tail.
                int addr = rowaddr_st_idx;

                // Template row addresses for each row template. Example: rowaddr_st_idx 2 and
                // onerow_num 2 give [2,3] for c1 and [4,5] for c2, which is used for rows after
                // the first when t2is is set.
                List<int> expectaddr_list = new List<int>();
                List<int> nextaddr_list = new List<int>();
                for (int k = 0; k < onerow_num; k++)
                {
                    expectaddr_list.Add(k + rowaddr_st_idx);
                    nextaddr_list.Add(k + rowaddr_st_idx + onerow_num);
                }

                for (int r = 0; r < now_list.Count; r++)
                {
                    List<int> add_list = expectaddr_list;
                    string addcontent = c1;
                    if (t2is && r != 0)
                    {
                        addcontent = c2;
                        add_list = nextaddr_list;
                    }

                    // Cell-by-cell path: each row is written as <ROW> plus one rewritten cell
                    // template per column, so merged and per-cell attributes can differ.
                    if (cellmust || (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0))
                    {
                        cu_content.Append("<ROW>");
                        string[] now_list_atom = now_list[r].Split('も');

                        string[] cellborderfill_atom = null;
                        // A per-cell attribute list is used only if it has one entry per table and
                        // at least one entry per row of this table. Its row string is split on も
                        // into one value per column.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count && cellborderfill_list[p].Count >= now_list.Count)
                        {
                            cellborderfill_atom = cellborderfill_list[p][r].Split('も');
                        }
                        string[] charshape_atom = null;
                        if (charshape_list != null && charshape_list.Count == nae.Count && charshape_list[p].Count >= now_list.Count)
                        {
                            charshape_atom = charshape_list[p][r].Split('も');
                        }
                        string[] parashape_atom = null;
                        if (parashape_list != null && parashape_list.Count == nae.Count && parashape_list[p].Count >= now_list.Count)
                        {
                            parashape_atom = parashape_list[p][r].Split('も');
                        }

                        // conv_2num(term_c) supplies the column suffix for the per-column markers
                        // (コ, よ, ろ, レ).
                        for (int term_c = 0; term_c < cellfile_list.Count; term_c++)
                        {
                            string term_2num = conv_2num(term_c);

                            int rowspancount_num = onerow_num;
                            string this_row_column = r.ToString() + "_" + term_c.ToString();
                            // Cells covered by a merge above are skipped entirely. The first cell
                            // of a merge gets its recorded span; other cells span onerow_num.
                            if (ignore_list.IndexOf(this_row_column) == -1)
                            {
                                int found_idx = hap_list2.IndexOf(this_row_column);
                                if (found_idx != -1)
                                {
                                    rowspancount_num = firstrow_addrnum[found_idx];
                                }

                                cu_content_cell.Append(cellfile_list[term_c]);

                                #region RowSpan 작업

                                endrow_ch = auto_search[5];
                                if (endrow_ch.ToString() == "1")
                                {
                                    string findsp = find_xmlxx_stringbuilder(cu_content_cell, "RowSpan=\"");
                                    if (findsp != "")
                                    {
                                        cu_content_cell.Replace(findsp, "RowSpan=\"" + rowspancount_num.ToString() + "\"");
                                    }
                                }
                                else
                                {
                                    cu_content_cell.Replace("RowSpan=\"1\"", "RowSpan=\"" + rowspancount_num.ToString() + "\"");
                                    cu_content_cell.Replace("ム로스", rowspancount_num.ToString());
                                }

                                #endregion

                                #region 셀 높이 작업

                                // The height from the fill-the-page calculation is written into
                                // every cell; the fixed literal Height="1366" is the template
                                // default.
                                if (adj_height)
                                {
                                    endrow_ch = auto_search[4];
                                    if (endrow_ch.ToString() == "1")
                                    {
                                        string findhei = find_xmlxx_stringbuilder(cu_content_cell, "Height=\"");
                                        if (findhei != "")
                                        {
                                            cu_content_cell.Replace(findhei, "Height=\"" + col_height.ToString() + "\"");
                                        }
                                    }
                                    else
                                    {
                                        cu_content_cell.Replace("Height=\"1366\"", "Height=\"" + col_height.ToString() + "\"");
                                        cu_content_cell.Replace("ム높이", col_height.ToString());
                                    }
                                    
                                }
                                #endregion


                                #region 셀배경작업


                                // A non-empty value replaces the BorderFill attribute. An empty
                                // value only turns the コ column marker into 2, the same number as
                                // the default literal.
                                if (cellborderfill_atom != null && cellborderfill_atom.Length > term_c)
                                {
                                    string cellborder_now_atom = cellborderfill_atom[term_c];
                                    if (cellborder_now_atom != "")
                                    {
                                        endrow_ch = auto_search[0];
                                        if (endrow_ch.ToString() == "1")
                                        {
                                            string cellborder_found = find_xmlxx_stringbuilder(cu_content_cell, "<CELL BorderFill=\"");
                                            if (cellborder_found != "")
                                            {
                                                cu_content_cell.Replace(cellborder_found, "<CELL BorderFill=\"" + cellborder_now_atom + "\"");
                                            }
                                        }
                                        else
                                        {
                                            cu_content_cell.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + cellborder_now_atom + "\"");
                                            cu_content_cell.Replace("コ" + term_2num, cellborder_now_atom);
                                        }
                                    }
                                    else
                                    {
                                        cu_content_cell.Replace("コ" + term_2num, "2");
                                    }
                                }

                                #endregion

                                #region CharShape작업

                                // Same scheme for CharShape, with 3 as the value used for an empty
                                // entry.
                                if (charshape_atom != null && charshape_atom.Length > term_c)
                                {
                                    string charshape_now_atom = charshape_atom[term_c];
                                    if (charshape_now_atom != "")
                                    {
                                        endrow_ch = auto_search[1];
                                        if (endrow_ch.ToString() == "1")
                                        {
                                            string charshape_now_found = find_xmlxx_stringbuilder(cu_content_cell, "<TEXT CharShape=\"");
                                            if (charshape_now_found != "")
                                            {
                                                cu_content_cell.Replace(charshape_now_found, "<TEXT CharShape=\"" + charshape_now_atom + "\"");
                                            }
                                        }
                                        else
                                        {
                                            cu_content_cell.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + charshape_now_atom + "\"");
                                            cu_content_cell.Replace("よ" + term_2num, charshape_now_atom);
                                        }
                                    }
                                    else
                                    {
                                        cu_content_cell.Replace("よ" + term_2num, "3");
                                    }
                                }

                                #endregion

                                #region ParaShape작업

                                // Same scheme for ParaShape, using the auto_search[1] flag like
                                // CharShape, with 7 as the value used for an empty entry.
                                if (parashape_atom != null && parashape_atom.Length > term_c)
                                {
                                    string parashape_now_atom = parashape_atom[term_c];
                                    if (parashape_now_atom != "")
                                    {
                                        endrow_ch = auto_search[1];
                                        if (endrow_ch.ToString() == "1")
                                        {
                                            string parashape_now_found = find_xmlxx_stringbuilder(cu_content_cell, "<P ParaShape=\"");
                                            if (parashape_now_found != "")
                                            {
                                                cu_content_cell.Replace(parashape_now_found, "<P ParaShape=\"" + parashape_now_atom + "\"");
                                            }
                                        }
                                        else
                                        {
                                            cu_content_cell.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + parashape_now_atom + "\"");
                                            cu_content_cell.Replace("ろ" + term_2num, parashape_now_atom);
                                        }
                                    }
                                    else
                                    {
                                        cu_content_cell.Replace("ろ" + term_2num, "7");
                                    }
                                }


                                #endregion

                                // A row whose whole text is "ロ" gets no cell values, and columns
                                // beyond the row's fields stay unfilled.
                                if (now_list_atom.Length > term_c && now_list[r] != "ロ")
                                {
                                    nonumber_ch = nonumber[1];
                                    if (nonumber_ch.ToString() == "1")
                                    {
                                        cu_content_cell.Replace("レ", get_text(now_list_atom[term_c]).Replace(line_change_val, line_change_after));
                                    }
                                    else
                                    {
                                        cu_content_cell.Replace("レ" + term_2num, get_text(now_list_atom[term_c]).Replace(line_change_val, line_change_after));
                                        // The single-digit marker form is also filled when there
                                        // are fewer than 10 cells; with 10 or more, "レ1" would
                                        // also match inside "レ10".
                                        if (cellfile_list.Count < 10)
                                        {
                                            cu_content_cell.Replace("レ" + term_c.ToString(), get_text(now_list_atom[term_c]).Replace(line_change_val, line_change_after));
                                        }
                                    }
                                }

                                

                            }
                            cu_content.Append(cu_content_cell);
                            cu_content_cell.Clear();
                        }
                        cu_content.Append("</ROW>");
                    }
                    else
                    {
                        // Whole-row path: the row template is appended once and its markers are
                        // replaced directly, with the span fixed at onerow_num.
                        int rowspancount_num = onerow_num;

                        cu_content.Append(addcontent);

                        cu_content.Replace("ム로스", rowspancount_num.ToString());

                        if (adj_height)
                        {
                            endrow_ch = auto_search[4];
                            if (endrow_ch.ToString() == "1")
                            {
                                string findhei = find_xmlxx_stringbuilder(cu_content, "Height=\"");
                                if (findhei != "")
                                {
                                    cu_content.Replace(findhei, "Height=\"" + col_height.ToString() + "\"");
                                }
                            }
                            else
                            {
                                cu_content.Replace("Height=\"1366\"", "Height=\"" + col_height.ToString() + "\"");
                                cu_content.Replace("ム높이", col_height.ToString());
                            }
                        }

                        string[] now_list_atom = now_list[r].Split('も');
                        for (int c = 0; c < now_list_atom.Length; c++)
                        {
                            string c_2num = conv_2num(c);
                            // Here the attribute lists are read by column: entry c of the table's
                            // list applies to column c of every row. They are used only when the
                            // list has at least as many entries as the row has fields.
                            if (cellborderfill_list != null && cellborderfill_list[p].Count >= now_list_atom.Length)
                            {
                                string type_now = cellborderfill_list[p][c];
                                if (type_now != "")
                                {
                                    cu_content.Replace("コ" + c_2num, type_now);
                                }
                                else
                                {
                                    cu_content.Replace("コ" + c_2num, "2");
                                }
                            }

                            if (charshape_list != null && charshape_list[p].Count >= now_list_atom.Length)
                            {
                                string charshape_now = charshape_list[p][c];
                                if (charshape_now != "")
                                {
                                    cu_content.Replace("よ" + c_2num, charshape_now);
                                }
                                else
                                {
                                    cu_content.Replace("よ" + c_2num, "3");
                                }
                            }

                            nonumber_ch = nonumber[1];
                            if (nonumber_ch.ToString() != "1")
                            {
                                cu_content.Replace("レ" + c_2num, get_text(now_list_atom[c]).Replace(line_change_val, line_change_after));
                            }
                        }

                        nonumber_ch = nonumber[1];
                        // With nonumber[1] = '1', bare レ markers take this row's fields in order
                        // of appearance.
                        if (nonumber_ch.ToString() == "1")
                        {
                            int caddr_num = 0;
                            for (int rr = 0; rr < cu_content.Length; rr++)
                            {
                                nonumber_ch = cu_content[rr];
                                if (nonumber_ch.ToString() == "レ")
                                {
                                    cu_content.Replace("レ", get_text(now_list_atom[caddr_num]).Replace(line_change_val, line_change_after), rr, 1);
                                    caddr_num++;
                                }
                            }
                        }
                    }

                    #region 행식작업
                    // Row addresses with auto_search[6] = '1': the number in the first RowAddr
                    // found is parsed by turning its quotes into レ and splitting, e.g. RowAddr="5"
                    // gives 5. That address and the next onerow_num-1 are then renumbered to the
                    // running addr. If parsing fails, only that one attribute is replaced.
                    endrow_ch = auto_search[6];
                    if (endrow_ch.ToString() == "1")
                    {
                        string row_rowaddr_found = find_xmlxx_stringbuilder(cu_content, "RowAddr=\"");
                        if (row_rowaddr_found != "")
                        {
                            try
                            {
                                int new_addnum = int.Parse(row_rowaddr_found.Replace('"', 'レ').Split('レ')[1]);

                                for (int r_span = 0; r_span < onerow_num; r_span++)
                                {
                                    cu_content.Replace("RowAddr=\"" + new_addnum.ToString() + "\"", "RowAddr=\"" + addr.ToString() + "\"");
                                    new_addnum++;
                                    addr++;
                                }
                            }
                            catch
                            {
                                cu_content.Replace(row_rowaddr_found, "RowAddr=\"" + addr.ToString() + "\"");
                                addr++;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the template addresses for this row template are replaced in
                        // order with the running addr, along with the numbered ム로에 markers.
                        for (int r_span = 0; r_span < onerow_num; r_span++)
                        {
                            cu_content.Replace("RowAddr=\"" + add_list[r_span] + "\"", "RowAddr=\"" + addr.ToString() + "\"");
                            cu_content.Replace("ム로에" + r_span.ToString(), addr.ToString());
                            addr++;
                        }
                    }

                    // Per-row pairs: rownae_replace[p][r] holds も-separated "find ヲ replacement"
                    // items. Find text is used as written.
                    if (rownae_replace != null && rownae_replace[p].Count > r)
                    {
                        foreach (string rix in rownae_replace[p][r].Split('も'))
                        {
                            string[] rrr = rix.Split('ヲ');
                            if (rrr.Length >= 2)
                            {
                                cu_content.Replace(rrr[0], get_text(rrr[1]).Replace(line_change_val, line_change_after));
                            }
                        }
                    }
                    #endregion

                    // The finished row moves to the table body and cu_content is cleared, so the
                    // next row's Replace calls see only that row.
                    cu_content_row.Append(cu_content);
                    cu_content.Clear();
                }

                #region 합계삭제

                // Removes は-numbered markers from the body, highest number first so "は12" is
                // removed whole rather than leaving "2" after "は1". The bare は is removed last.
                // Nothing is removed when dellhap_num is 0.
                if (dellhap_num > 0)
                {
                    for (int i = dellhap_num; i >= 0; i--)
                    {
                        cu_content_row.Replace("は" + i.ToString(), "");
                    }
                    cu_content_row.Replace("は", "");
                }
                #endregion

                #region 치환
                // Table-wide pairs act on the whole body after all rows are built. Both sides get
                // get_text and the line-break conversion.
                if (nae_replace != null && nae_replace.Count > p)
                {
                    foreach (string ir in nae_replace[p])
                    {
                        string[] rr = ir.Split('ヲ');
                        if (rr.Length >= 2)
                        {
                            cu_content_row.Replace(get_text(rr[0]).Replace(line_change_val, line_change_after), get_text(rr[1]).Replace(line_change_val, line_change_after));
                        }
                    }
                }
                #endregion


                allcontent.Append(cu_content_row);
                cu_content_row.Clear();

                #region 표꼬리작업
                // The tail fragment is tail2 for the second table when tail2 is set, otherwise
                // "t3". Tables without tail lines are closed with </TABLE> instead.
                if (table_tail_linenum[p] > 0)
                {
                    if (p == 1 && tail2 != "")
                    {
                        cu_content.Append(get_fromfile(path_tat1 + tail2));
                    }
                    else
                    {
                        cu_content.Append(get_fromfile(path_tat1 + "t3"));
                    }

                    #region 행식작업
                    // Tail addresses are renumbered in two passes: first each found address
                    // becomes a へNN marker, then the markers become running addresses. Example:
                    // tail rows at 5 and 6 with addr at 6; a direct pass would turn 5 into 6 and
                    // then renumber that 6 again.
                    endrow_ch = auto_search[7];
                    if (endrow_ch.ToString() == "1")
                    {
                        string row_rowaddr_found = find_xmlxx_stringbuilder(cu_content, "RowAddr=\"");
                        if (row_rowaddr_found != "")
                        {
                            try
                            {
                                List<string> refill = new List<string>();
                                int new_addnum = int.Parse(row_rowaddr_found.Replace('"', 'レ').Split('レ')[1]);
                                for (int r_span = 0; r_span < table_tail_linenum[p]; r_span++)
                                {
                                    string yo = "へ" + conv_2num(r_span);
                                    cu_content.Replace("RowAddr=\"" + new_addnum.ToString() + "\"", yo);
                                    refill.Add(yo);
                                    new_addnum++;
                                }
                                for (int i = 0; i < table_tail_linenum[p]; i++)
                                {
                                    cu_content.Replace(refill[i], "RowAddr=\"" + addr.ToString() + "\"");
                                    addr++;
                                }
                            }
                            catch
                            {
                                cu_content.Replace(row_rowaddr_found, "RowAddr=\"" + addr.ToString() + "\"");
                                addr++;
                            }
                        }
                    }
                    else
                    {
                        // Without the flag every tail row replaces the literal RowAddr="5" and its
                        // ム로에 marker, one row address per tail line.
                        for (int r_span = 0; r_span < table_tail_linenum[p]; r_span++)
                        {
                            cu_content.Replace("RowAddr=\"5\"", "RowAddr=\"" + addr.ToString() + "\"");
                            cu_content.Replace("ム로에" + r_span.ToString(), addr.ToString());
                            addr++;
                        }
                    }

                    if (replace_tabletail != null && replace_tabletail.Count > p)
                    {
                        foreach (string ik in replace_tabletail[p])
                        {
                            string[] aa = ik.Split('ヲ');
                            if (aa.Length >= 2)
                            {
                                cu_content.Replace(get_text(aa[0]), get_text(aa[1]).Replace(line_change_val, line_change_after));
                            }
                        }
                    }
                    #endregion

                    #region 표꼬리칸치환
                    // Tail values follow the same bare or numbered marker rules as the head, using
                    // nonumber[2] and nae_tabletail.
                    nonumber_ch = nonumber[2];
                    if (nonumber_ch.ToString() == "1")
                    {
                        int caddr_num = 0;
                        for (int i = 0; i < cu_content.Length; i++)
                        {
                            nonumber_ch = cu_content[i];
                            if (nonumber_ch.ToString() == "レ")
                            {
                                cu_content.Replace("レ", get_text(nae_tabletail[p][caddr_num]).Replace(line_change_val, line_change_after), i, 1);
                                caddr_num++;
                            }
                        }
                    }
                    else
                    {
                        if (nae_tabletail != null && nae_tabletail.Count > p)
                        {
                            for (int i = nae_tabletail[p].Count - 1; i >= 0; i--)
                            {
                                cu_content.Replace("レ" + i.ToString(), get_text(nae_tabletail[p][i]).Replace(line_change_val, line_change_after));
                            }
                        }
                    }
                    #endregion

                    if (hakgi != "")
                    {
                        cu_content.Replace("○학기", hakgi + "학기");
                    }
                    // The ○시간 placeholder in the tail becomes the number of data rows in this
                    // table.
                    cu_content.Replace("○시간", now_list.Count.ToString() + "시간");
                }
                else
                {
                    cu_content.Append("</TABLE>");
                }

                allcontent.Append(cu_content);
                cu_content.Clear();

                #endregion
                #endregion
            }

            // After all tables the closing fragment "b" ends the document.
            allcontent.Append(get_fromfile(path_tat1 + "b"));

            // The name passes through fix_hwpfilename. An empty result gets a default name, and
            // other names get ".hwp" added unless they already end with it, e.g. "report" becomes
            // "report.hwp".
            savefilename = fix_hwpfilename(savefilename);
            if (savefilename == "") 
            { 
                savefilename = "한글변환파일.hwp";
            }
            else if (savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp")
            {
                savefilename = savefilename + ".hwp";
            }

            // The path is relative to the current working folder, and an existing file with the
            // same name is overwritten.
            string s_path = "hwp\\" + savefilename;
            StreamWriter sw_pjj = new StreamWriter(s_path);
            sw_pjj.Write(allcontent);
            sw_pjj.Close();


            Cursor.Current = Cursors.Default;

            // The written file is passed to Process.Start only when ee_hwpopen is set.
            if (ee_hwpopen)
            {
                Process.Start(s_path);
            }
        }
        #endregion


        #region 요일갈호
        /// <summary>
        /// Returns "ロ" followed by the second-to-last character of yy. A string shorter than two
        /// characters, or null, raises an exception, and the fixed fallback is returned instead.
        /// </summary>
        private string get_yuil_galho(string yy)
        {
            try
            {
                return "ロ" + yy[yy.Length - 2];
            }
            catch
            {
                return "ロ월";
            }
        }
        #endregion

        /// <summary>
        /// Joins two texts with a line break only when both are non-empty. Otherwise it returns
        /// whichever one is non-empty, or "" when both are empty.
        /// </summary>
        private string get_string_hap(string n1, string n2)
        {
            if (n1 == "" && n2 != "")
            {
                return n2;
            }
            else if (n1 != "" && n2 == "")
            {
                return n1;                
            }
            else if (n1 == "" && n2 == "")
            {
                return "";
            }
            else
            {
                return n1 + "\r\n" + n2;
            }
        }

        /// <summary>
        /// Packs dbnae into one table for hml_maker. Every entry after the first becomes a row, so
        /// a list of one or zero entries gives an empty table.
        /// </summary>
        public void hml_hangsa_jd(List<string> dbnae)
        {
            Cursor.Current = Cursors.WaitCursor;

            List<List<string>> la = new List<List<string>>();
            List<List<string>> lb = new List<List<string>>();
            List<List<string>> lc = new List<List<string>>();
            List<List<string>> ld = new List<List<string>>();
            List<List<string>> le = new List<List<string>>();
            List<List<string>> lf = new List<List<string>>();
            List<string> lb_in = new List<string>();
            List<string> lc_in = new List<string>();
            List<int> csno = new List<int>();
            List<int> dchk = new List<int>();
            List<string> chn1 = new List<string>();
            List<string> chn2 = new List<string>();
            // Head replacement pairs are built as "find ヲ replacement": the year and term
            // placeholder becomes the year from inis.ini plus 학년도, and the grade and class
            // placeholder becomes 전담: plus the name stored in usd.ini.
            chn1.Add("20○○학년도 ○학기");
            chn2.Add(IniControl.getIni(@".\inis.ini", "ayear", "ayear") + "학년도");
            chn1.Add("○학년 ○반");
            chn2.Add("전담: " + IniControl.getIni(@".\usd.ini", "login", "aname"));
            // One table-wide pair whose replacement part is empty.
            lc_in.Add("▶합계ヲ");
            for (int k = 0; k < chn1.Count; k++)
            {
                lb_in.Add(chn1[k] + "ヲ" + chn2[k]);
            }

            string mtname = "행사현황_전담";
            string fld = "hangsa_jd";

            List<string> dd = new List<string>();
            if (dbnae.Count > 1)
            {
                for (int i = 1; i < dbnae.Count; i++)
                {
                    dd.Add(dbnae[i]);
                }
            }

            la.Add(dd);
            lb.Add(lb_in);
            lc.Add(lc_in);
            // csno holds one value, 1, for the single table; dchk holds two values, 0 and 1; ld,
            // le and lf stay empty lists.
            csno.Add(1);
            dchk.Add(0);
            dchk.Add(1);

            int onerow_num = 0;
            // The flag strings "010" and "11111111" and the remaining fixed arguments are passed
            // positionally, and onerow_num is passed as 0.
            hml_maker(fld, la, null, null, le, lb, lc, mtname, dchk, true, false, true, "010", 0, "11111111", 3, csno, "", ld, lf, null, true, null, 0, onerow_num, null, false, 1, "", "", "", "", "", "", null, null, null);

            Cursor.Current = Cursors.Default;
        }



        #region 인스턴스 변수 정의

        /// <summary>
        /// Property giving read and write access to the ee_redown_jt field.
        /// </summary>
        public bool Ee_redown_jt
        {
            get { return ee_redown_jt; }
            set { ee_redown_jt = value; }
        }

        #endregion
    }
}
