/*
 * Builds one HML document as text from template fragments read from disk, writes it out as a .hwp
 * file and can then open it. hml_maker_ssin starts from a head template. For each table in nae it
 * then appends a table head, one block per data row and a tail, filling markers and XML attributes
 * such as RowCount, RowAddr, RowSpan and Height by plain string replacement. Four StringBuilders
 * pass text along: cell_sb feeds part_sb, part_sb feeds body_sb or page_sb, and body_sb feeds
 * page_sb, each cleared after it is copied on. hml_btime opens a Jet database connection and hands
 * it to an overload.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using dravalio.schoolmaster.inicls;

namespace dravalio.schoolmaster.sm_hml_maker
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Positional flag strings drive most choices: auto_search is indexed up to 7 and nonumber
        /// up to 2, so they need at least eight and three characters. Per-table lists such as
        /// table_tail_linenum need an entry for every table in nae. Row strings split on 'も' into
        /// cells, and replacement entries split on 'ヲ' into a find part and a replace part; entries
        /// without 'ヲ' are ignored.
        /// </summary>
        private void hml_maker_ssin(string pjj, List<List<string>> nae, List<List<string>> nae_tablehead, List<List<string>> nae_tabletail,
                                    List<List<string>> nae_replace, List<List<string>> replace_tablehead, List<List<string>> replace_tabletail,
                                    string savefilename, List<int> hapcolum_idx_list, bool adj_height, bool garo, bool breakpage, string nonumber, int dellhap_num,
                                    string auto_search, int rowaddr_st_idx, List<int> table_tail_linenum, string tail2, List<List<string>> cellborderfill_list,
                                    List<List<string>> charshape_list, List<string> replace_pagehead, bool cellmust, List<string> cellfile_list, int line_height,
                                    int table_max_height, int[] extra_lines, bool t2is, int onerow_num, string hakgi, string hakyun, string hakyundo, string aban,
                                    string dataload_path, string linechangeb, List<List<string>> rownae_replace, List<string> endCol_Addr, List<List<string>> parashape_list, bool viewnusisu)
        {
            // Shown while the whole document is assembled and reset only after the file has been
            // written.
            Cursor.Current = Cursors.WaitCursor;

            // The value "a" means load the value from an ini file, from the working directory when
            // dataload_path is empty and otherwise from that subfolder; hakyun and aban come from
            // usd.ini, hakyundo from inis.ini.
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

            // Template fragments a, t0, t1, t2, t3 and b are read from this folder, or from its g
            // subfolder when garo is set.
            string hwpfilepath = this.dbpath_hml + pjj + "\\";
            if (garo) hwpfilepath = this.dbpath_hml + pjj + "\\g\\";

            // Placed between tables from the second one on: it closes the current paragraph and
            // opens one with PageBreak set, or, without breakpage, inserts an empty paragraph and
            // goes on on the same page.
            string add_word_other_page = "<CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";
            if (!breakpage) add_word_other_page = "<CHAR /></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\"/></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"1\">";

            // sero_linechange is the line-break text searched for in values, and se_linechange the
            // markup put in its place, which ends one paragraph and starts another so a value
            // spans several lines inside its cell.
            string sero_linechange = "\r\n";
            string se_linechange = "</CHAR></TEXT></P><P ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"3\"><CHAR>";

            // linechangeb splits on '_': a single part becomes the searched break text; a first
            // and second part set the ParaShape and CharShape of the new paragraph; a third part
            // becomes the searched break text. For example "7_5" keeps "\r\n" and opens paragraphs
            // with ParaShape 7 and CharShape 5, while "7_5_|" also searches for "|".
            if (linechangeb != "")
            {
                string[] lca = linechangeb.Split('_'); // 000_0

                if (lca.Length == 1) sero_linechange = linechangeb;

                if (lca.Length >= 2) se_linechange = "</CHAR></TEXT></P><P ParaShape=\"" + lca[0] + "\" Style=\"0\"><TEXT CharShape=\"" + lca[1] + "\"><CHAR>";

                if (lca.Length >= 3) sero_linechange = lca[2];
            }

            // Capacities are only starting sizes; each builder grows as text is added.
            StringBuilder page_sb;
            page_sb = new StringBuilder(1000000);

            StringBuilder part_sb;
            part_sb = new StringBuilder(100000);

            StringBuilder cell_sb;
            cell_sb = new StringBuilder(10000);

            StringBuilder body_sb;
            body_sb = new StringBuilder(50000);

            string t0, t1, t2; // t2 : 보강표

            // t0 is the table head and t1 the row template used for every row unless t2is switches
            // later rows to t2.
            t0 = get_fromfile(hwpfilepath + "t0");
            t1 = get_fromfile(hwpfilepath + "t1");
            t2 = "";
            if (t2is) t2 = get_fromfile(hwpfilepath + "t2");

            List<string> cell_cont_list;

            cell_cont_list = new List<string>();

            // Per-cell assembly is used when cellmust is set or merge columns are given, since &&
            // binds tighter than ||. With cellfile_list given as paths, their contents go into
            // cell_cont_list; otherwise get_celllist splits t2 or t1, and cellfile_list then holds
            // the cell text itself, so cell_cont_list stays empty.
            if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
            {
                if (cellfile_list != null && cellfile_list.Count > 0)
                {
                    for (int i = 0; i < cellfile_list.Count; i++) 
                    {
                        cell_cont_list.Add(get_fromfile(cellfile_list[i]));
                    }
                }
                else if(t2is)
                {
                    cellfile_list = get_celllist(t2); 
                }
                else
                {
                    cellfile_list = get_celllist(t1); 
                }
            }
            // When page-head replacements are given, they are applied to the template "a" before it is appended.
            if (replace_pagehead != null && replace_pagehead.Count > 0)
                {
                    part_sb.Append(get_fromfile(hwpfilepath + "a"));
                    foreach (string ssa in replace_pagehead)
                    {
                        // Only the replace part goes through get_text and line-break conversion;
                        // the find part is used as written.
                        string[] ssa_ok = ssa.Split('ヲ');
                        if (ssa_ok.Length >= 2) part_sb.Replace(ssa_ok[0], get_text(ssa_ok[1]).Replace(sero_linechange, se_linechange));
                    }
                    page_sb.Append(part_sb);
                    part_sb.Clear();
                }

            else page_sb.Append(get_fromfile(hwpfilepath + "a"));

            // Each entry of nae is one table, and each string in it is one data row.
            for (int k = 0; k < nae.Count; k++)
            {
                if (k > 0) page_sb.Append(add_word_other_page);

                List<string>
                    row;

                row = nae[k];
            
                int
                    rowddr_et_idx;

                // rowddr_et_idx is the table's total row count: the rows before the body, the tail
                // rows and onerow_num rows per data row. For example a start of 1, two tail rows,
                // ten data rows and onerow_num 1 give 13, so RowCount becomes 13 and EndRowAddr
                // 12.
                rowddr_et_idx = rowaddr_st_idx + table_tail_linenum[k] + row.Count * onerow_num;

                // 1366 is the row height used when no adjustment applies, and the value the
                // non-search Height replacement looks for.
                int
                    height_base = 1366;

                // Free table height is shared out evenly. With line_height 1366, ten rows and
                // table_max_height 20000, 13660 is used and 6340 left, so each row gains 634 and
                // rows become 2000 high. If little or nothing is left, the line height is used as
                // it is; the result is capped at 2600.
                if (adj_height && row.Count > 0) 
                {
                    // line_height and table_max_height are parameters changed in place, so values
                    // set here carry over to later tables. table_max_height is computed only while
                    // it is still zero, so a value computed for the first table is kept for all
                    // later ones.
                    if (line_height == 0) line_height = height_base;

                    int c_1 = row.Count;
                    // extra_lines adds rows that count toward the height split without being data
                    // rows.
                    if (extra_lines != null && extra_lines.Length > k) c_1 = c_1 + extra_lines[k];

                    if (table_max_height == 0)
                    {
                        if (garo)
                        {
                            if (k == 0)
                                table_max_height = get_table_max_height(7895, 4098, true);
                            else
                                table_max_height = get_table_max_height(7895, 8196, true);
                        }
                        else
                        {
                            if (k == 0)
                                table_max_height = get_table_max_height(7895, 4098, false);
                            else
                                table_max_height = get_table_max_height(7895, 8196, false);
                        }

                    }

                    int c_2 = c_1 * line_height;
                    int c_3 = table_max_height - c_2;

                    if (c_3 > 10)
                    {
                        int c_4 = c_3 / c_1;
                        height_base = line_height + c_4;
                    }
                    else
                    {
                        if (line_height != 0) height_base = line_height;
                        else if (c_3 < -10) height_base = line_height + 400;
                    }

                    if (height_base > 2600) height_base = 2600;
                }

                // hap_list holds "row_column" keys for the first row of each run of equal values,
                // and hap_length the matching RowSpan. hap_exception_list holds the keys of cells
                // covered by a run, which are skipped when cells are written.
                List<string> hap_list = new List<string>();
                List<int> hap_length = new List<int>();
                List<string> hap_exception_list = new List<string>();

                if (hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                {

                    // For each merge column, consecutive rows with the same value form a run. With
                    // onerow_num 1 and values A, A, B, C, C, C in column 1, key 0_1 gets span 2
                    // and 3_1 span 3, and 1_1, 4_1 and 5_1 are skipped. Single-row runs such as B
                    // are not recorded because their span stays onerow_num. "はzzz" marks that no
                    // run has started yet.
                    for (int i = 0; i < hapcolum_idx_list.Count; i++)
                    {
                        int c_1 = -1;
                        int c_2 = onerow_num;
                        string c_3 = "はzzz";
                        int c_4 = hapcolum_idx_list[i];

                        for (int j = 0; j < row.Count; j++)
                        {

                            // Every row needs at least c_4 + 1 parts separated by 'も' for this
                            // index.
                            string temp_1 = row[j].Split('も')[c_4];

                            if (c_3 == temp_1)
                            {
                                c_2 += onerow_num;
                                hap_exception_list.Add(j + "_" + c_4);
                            }
                            else
                            {
                                if (c_3 != "はzzz" && c_2 != onerow_num) 
                                {
                                    hap_list.Add(c_1.ToString() + "_" + c_4);
                                    hap_length.Add(c_2);
                                }

                                c_1 = j;
                                c_2 = onerow_num;
                                c_3 = temp_1;
                            }
                        }
                        // The last run is recorded after the loop, since no differing value
                        // follows to close it.
                        if (c_3 != "はzzz" && c_2 != onerow_num)
                        {
                            hap_list.Add(c_1.ToString() + "_" + c_4);
                            hap_length.Add(c_2);
                        }
                    }
                }

                part_sb.Append(t0);

                // Head replacements run on t0 before its markers are filled, and here the find
                // part also goes through get_text.
                if (replace_tablehead != null && replace_tablehead.Count > k)
                {
                    foreach (string ssa in replace_tablehead[k])
                    {
                        string[] ssa_ok = ssa.Split('ヲ');
                        if (ssa_ok.Length >= 2) part_sb.Replace(get_text(ssa_ok[0]), get_text(ssa_ok[1]).Replace(sero_linechange, se_linechange));
                    }

                }

                // Each auto_search flag picks how an attribute is set. "1" locates the attribute
                // with find_xmlxx_stringbuilder and replaces that exact text; any other value
                // replaces a fixed default such as RowCount="6" plus its marker. Flags 2 and 3
                // cover the table head.
                if (auto_search[2].ToString() == "1")
                {
                    string xx3 = find_xmlxx_stringbuilder(part_sb, "RowCount=\"");
                    if (xx3 != "") part_sb.Replace(xx3, "RowCount=\"" + rowddr_et_idx + "\"");
                }
                else
                {
                    part_sb.Replace("RowCount=\"6\"", "RowCount=\"" + rowddr_et_idx + "\"");
                    part_sb.Replace("ム로카", rowddr_et_idx.ToString());
                }

                // Row addresses start at zero, so the last address is one less than the count.
                int rowend = rowddr_et_idx - 1;

                if (auto_search[3].ToString() == "1")
                {
                    string xx4 = find_xmlxx_stringbuilder(part_sb, "EndRowAddr=\"");
                    if (xx4 != "") part_sb.Replace(xx4, "EndRowAddr=\"" + rowend + "\"");
                }
                else
                {
                    part_sb.Replace("EndRowAddr=\"5\"", "EndRowAddr=\"" + rowend + "\"");
                    part_sb.Replace("ム셀존로", rowend.ToString());
                }

                // EndColAddr is set only for tables without tail rows, from endCol_Addr[k], and
                // its search mode reuses flag 3.
                if (table_tail_linenum[k] == 0 && endCol_Addr != null)
                {
                    if (auto_search[3].ToString() == "1")
                    {
                        string xx2 = find_xmlxx_stringbuilder(part_sb, "EndColAddr=\"");
                        if (xx2 != "") part_sb.Replace(xx2, "EndColAddr=\"" + endCol_Addr[k] + "\"");
                    }
                    else
                    {
                        part_sb.Replace("EndColAddr=\"0\"", "EndColAddr=\"" + endCol_Addr[k] + "\"");
                        part_sb.Replace("ム셀존콜", endCol_Addr[k]);
                    }
                }
                                
                // With flag 0 of nonumber, each bare "レ" gets the next value of nae_tablehead[k]
                // in order; Replace with start j and count 1 touches only that one marker.
                // Otherwise numbered markers are filled from the highest index down, so "レ1" is
                // not replaced inside "レ10" first.
                if (nonumber[0].ToString() == "1")
                {
                    int c_1 = 0;

                    for (int j = 0; j < part_sb.Length; j++)
                    {
                        if (part_sb[j].ToString() == "レ")
                        {
                            part_sb.Replace("レ", get_text(nae_tablehead[k][c_1]).Replace(sero_linechange, se_linechange), j, 1);

                            c_1++;

                        }
                    }
                }
                else
                {
                    if (nae_tablehead != null && nae_tablehead.Count > k)
                    {
                        for (int j = (nae_tablehead[k].Count - 1); j >= 0; j--)
                        {
                            part_sb.Replace("レ" + j.ToString(), get_text(nae_tablehead[k][j]).Replace(sero_linechange, se_linechange));
                        }
                    }
                }

                // These fixed placeholders get the values resolved at the top; the 학기 one is
                // touched only when hakgi is given.
                part_sb.Replace("20○○", hakyundo);
                part_sb.Replace("○학년", hakyun + "학년");
                part_sb.Replace("○반", aban + "반");

                if (hakgi != "") part_sb.Replace("○학기", hakgi + "학기");

                page_sb.Append(part_sb);
                part_sb.Clear();

                // rowaddr_used_idx is the next free row address and keeps counting through the
                // body rows and then the tail rows of this table.
                int rowaddr_used_idx = rowaddr_st_idx;

                List<int> rowaddr_srt_init_list;
                List<int> rowaddr_end_init_list;

                rowaddr_srt_init_list = new List<int>();

                rowaddr_end_init_list = new List<int>();

                // These are the RowAddr values looked for in the row templates: the t1 set starts
                // at rowaddr_st_idx and the t2 set one block of onerow_num further. With a start
                // of 1 and onerow_num 2 they are 1,2 and 3,4.
                for (int row_i = 0; row_i < onerow_num; row_i++)
                {
                    rowaddr_srt_init_list.Add(row_i + rowaddr_st_idx);

                    rowaddr_end_init_list.Add(row_i + rowaddr_st_idx + onerow_num);
                }
                                
                for (int i = 0; i < row.Count; i++)
                {

                    List<int> rowaddr_sr_init_list; // rowaddr_srt_init_list or rowaddr_end_init_list
                    string hwpfilename;

                    hwpfilename = t1;
                    rowaddr_sr_init_list = rowaddr_srt_init_list;

                    // When t2is is set, rows after the first switch to t2 and its address set.
                    if (t2is && i != 0) 
                    {
                        hwpfilename = t2;
                        rowaddr_sr_init_list = rowaddr_end_init_list;
                    }

                    if (cellmust || hapcolum_idx_list != null && hapcolum_idx_list.Count > 0)
                    {
                        part_sb.Append("<ROW>");
                        
                        string[] row_temp = row[i].Split('も');

                        string[] bda = null; // borderfill_array
                        string[] csa = null; // charshape_array
                        string[] psa = null; // parashape_array

                        // Shape lists apply only when they hold one entry per table and at least
                        // one string per row. Each such string splits on 'も' into one value per
                        // cell.
                        if (cellborderfill_list != null && cellborderfill_list.Count == nae.Count
                                                     && cellborderfill_list[k].Count >= row.Count)
                        {
                            bda = cellborderfill_list[k][i].Split('も');
                        }

                        if (charshape_list != null && charshape_list.Count == nae.Count
                                                     && charshape_list[k].Count >= row.Count)
                        {
                            csa = charshape_list[k][i].Split('も');
                        }

                        if (parashape_list != null && parashape_list.Count == nae.Count
                                                     && parashape_list[k].Count >= row.Count)
                        {
                            psa = parashape_list[k][i].Split('も');
                        }

                        // One cell template per column; temp is the conv_2num form of the column
                        // index used in marker names.
                        for (int j = 0; j < cellfile_list.Count; j++)
                        {
                            string temp = conv_2num(j);

                            int c_9 = onerow_num;
                            string c_a = i.ToString() + "_" + j.ToString();

                            // Cells covered by a merge run are left out of the row entirely, while
                            // the first cell of a run takes the run length as its RowSpan.
                            if (hap_exception_list.IndexOf(c_a) != -1) continue;

                            int c_b = hap_list.IndexOf(c_a);

                            if (c_b != -1) c_9 = hap_length[c_b];

                            // Content comes from the loaded file when there is one, else from the
                            // cellfile_list entry itself.
                            cell_sb.Append(cell_cont_list.Count > 0 ? cell_cont_list[j] : cellfile_list[j]);

                            if (auto_search[5].ToString() == "1")
                            {
                                string xx5 = find_xmlxx_stringbuilder(cell_sb, "RowSpan=\"");
                                if (xx5 != "") cell_sb.Replace(xx5, "RowSpan=\"" + c_9 + "\"");
                            }
                            else
                            {
                                cell_sb.Replace("RowSpan=\"1\"", "RowSpan=\"" + c_9 + "\"");
                                cell_sb.Replace("ム로스", c_9.ToString());
                            }

                            // Every cell in the table gets the same height_base.
                            if (adj_height)
                            {
                                if (auto_search[4].ToString() == "1")
                                {
                                    string xx4 = find_xmlxx_stringbuilder(cell_sb, "Height=\"");
                                    if (xx4 != "") cell_sb.Replace(xx4, "Height=\"" + height_base + "\"");
                                }
                                else
                                {
                                    cell_sb.Replace("Height=\"1366\"", "Height=\"" + height_base + "\"");
                                    cell_sb.Replace("ム높이", height_base.ToString());
                                }
                            }

                            // An empty value makes the marker fall back to 2 for border fill, 3
                            // for character shape or 7 for paragraph shape. These are the same
                            // defaults the non-search replacements look for.
                            if (bda != null && bda.Length > j)
                            {
                                string temp_bda = bda[j];

                                if (temp_bda != "")
                                {
                                    if (auto_search[0].ToString() == "1")
                                    {
                                        string xx0 = find_xmlxx_stringbuilder(cell_sb, "<CELL BorderFill=\"");
                                        if (xx0 != "") cell_sb.Replace(xx0, "<CELL BorderFill=\"" + temp_bda + "\"");
                                    }
                                    else
                                    {
                                        cell_sb.Replace("<CELL BorderFill=\"2\"", "<CELL BorderFill=\"" + temp_bda + "\"");
                                        cell_sb.Replace("コ" + temp, temp_bda);
                                    }
                                }
                                else
                                {
                                    cell_sb.Replace("コ" + temp, "2");
                                }
                            }

                            if (csa != null && csa.Length > j)
                            {
                                string temp_csa = csa[j];

                                if (temp_csa != "")
                                {
                                    if (auto_search[1].ToString() == "1")
                                    {
                                        string xx1 = find_xmlxx_stringbuilder(cell_sb, "<TEXT CharShape=\"");
                                        if (xx1 != "") cell_sb.Replace(xx1, "<TEXT CharShape=\"" + temp_csa + "\"");
                                    }
                                    else
                                    {
                                        cell_sb.Replace("<TEXT CharShape=\"3\"", "<TEXT CharShape=\"" + temp_csa + "\"");
                                        cell_sb.Replace("よ" + temp, temp_csa);
                                    }
                                }
                                else
                                {
                                    cell_sb.Replace("よ" + temp, "3");
                                }
                            }

                            if (psa != null && psa.Length > j)
                            {
                                string temp_psa = psa[j];

                                if (temp_psa != "")
                                {
                                    // The paragraph-shape search reuses flag 1 of auto_search, the
                                    // flag also used for character shape.
                                    if (auto_search[1].ToString() == "1")
                                    {
                                        string xx1 = find_xmlxx_stringbuilder(cell_sb, "<P ParaShape=\"");
                                        if (xx1 != "") cell_sb.Replace(xx1, "<P ParaShape=\"" + temp_psa + "\"");
                                    }
                                    else
                                    {
                                        cell_sb.Replace("<P ParaShape=\"7\"", "<P ParaShape=\"" + temp_psa + "\"");
                                        cell_sb.Replace("ろ" + temp, temp_psa);
                                    }
                                }
                                else
                                {
                                    cell_sb.Replace("ろ" + temp, "7");
                                }
                            }


                            // A row that is exactly "ロ" keeps its text markers unfilled.
                            if (row_temp.Length > j)
                            {
                                if (row[i] != "ロ")
                                {
                                    // With flag 1 of nonumber, the first three cells take their
                                    // value whole. Later cells expect "first∕second": first goes
                                    // into "レ", and second into "ロ" or an empty string when
                                    // viewnusisu is off. A value without '∕' leaves both markers
                                    // as they are.
                                    if (nonumber[1].ToString() == "1")
                                    {
                                        if (j < 3)
                                        {
                                            cell_sb.Replace("レ", get_text(row_temp[j]).Replace(sero_linechange, se_linechange));
                                        }
                                        else
                                        {
                                            string[] row_temp_u = row_temp[j].Split('∕'); // row_temp_u_0 row_temp_u_1

                                            if (row_temp_u.Length > 1)
                                            {
                                                cell_sb.Replace("レ", get_text(row_temp_u[0]).Replace(sero_linechange, se_linechange));

                                                if(viewnusisu) cell_sb.Replace("ロ", get_text(row_temp_u[1]).Replace(sero_linechange, se_linechange));
                                                else cell_sb.Replace("ロ", "");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Numbered markers use the conv_2num form of the column,
                                        // and with fewer than ten cells also the plain digit.
                                        cell_sb.Replace("レ" + temp, get_text(row_temp[j]).Replace(sero_linechange, se_linechange));
                                        if (cellfile_list.Count < 10) cell_sb.Replace("レ" + j.ToString(), get_text(row_temp[j]).Replace(sero_linechange, se_linechange));
                                    }
                                }
                            }

                            part_sb.Append(cell_sb);
                            cell_sb.Clear();
                        }

                        part_sb.Append("</ROW>");

                    }
                    else
                    {
                        // Without per-cell assembly the whole row template is appended and filled
                        // in place, and its RowSpan marker gets onerow_num.
                        int rowbreak = onerow_num;

                        part_sb.Append(hwpfilename);

                        part_sb.Replace("ム로스", rowbreak.ToString());

                        if (adj_height)
                        {
                            if (auto_search[4].ToString() == "1")
                            {
                                string xx4 = find_xmlxx_stringbuilder(part_sb, "Height=\"");
                                if (xx4 != "") part_sb.Replace(xx4, "Height=\"" + height_base + "\"");
                            }
                            else
                            {
                                part_sb.Replace("Height=\"1366\"", "Height=\"" + height_base + "\"");
                                part_sb.Replace("ム높이", height_base.ToString());
                            }
                        }

                        string[] row_temp = row[i].Split('も');

                        for (int j = 0; j < row_temp.Length; j++)
                        {
                            string temp = conv_2num(j);

                            // Here the shape lists are indexed by column j within table k, not by
                            // row. They apply only when table k has at least as many entries as
                            // the row has cells.
                            if (cellborderfill_list != null && cellborderfill_list[k].Count >= row_temp.Length)
                            {
                                string temp_bda = cellborderfill_list[k][j];
                                if (temp_bda != "") part_sb.Replace("コ" + temp, temp_bda);
                                else part_sb.Replace("コ" + temp, "2");
                            }

                            if (charshape_list != null && charshape_list[k].Count >= row_temp.Length)
                            {
                                string temp_csa = charshape_list[k][j];
                                if (temp_csa != "") part_sb.Replace("よ" + temp, temp_csa);
                                else part_sb.Replace("よ" + temp, "3");
                            }

                            if (nonumber[1].ToString() != "1")
                                part_sb.Replace("レ" + temp, get_text(row_temp[j]).Replace(sero_linechange, se_linechange));
                        }

                        // Positional fill: each bare "レ" in part_sb gets the next cell value of
                        // this row.
                        if (nonumber[1].ToString() == "1")
                        {
                            int c_1 = 0;

                            for (int j = 0; j < part_sb.Length; j++)
                            {
                                if (part_sb[j].ToString() == "レ")
                                {
                                    part_sb.Replace("レ", get_text(row_temp[c_1]).Replace(sero_linechange, se_linechange), j, 1);

                                    c_1++;
                                }
                            }
                        }
                    }

                    // With flag 6, the found RowAddr number is read from between its quotes, e.g.
                    // RowAddr="7" gives 7. onerow_num consecutive addresses from there are then
                    // rewritten to the next free addresses.
                    if (auto_search[6].ToString() == "1")
                    {
                        string xx6 = find_xmlxx_stringbuilder(part_sb, "RowAddr=\"");
                        if (xx6 != "")
                        {
                            try
                            {
                                int int_ =
                                    int.Parse(xx6.Replace('"', 'レ').Split('レ')[1]);

                                for (int j = 0; j < onerow_num; j++)
                                {
                                    part_sb.Replace("RowAddr=\"" + int_ + "\"", "RowAddr=\"" + rowaddr_used_idx + "\"");

                                    int_ += 1;

                                    rowaddr_used_idx += 1;

                                }
                            }
                            catch
                            {
                                // When the number cannot be parsed, only the found text is
                                // replaced, with a single address.
                                part_sb.Replace(xx6, "RowAddr=\"" + rowaddr_used_idx + "\"");

                                rowaddr_used_idx += 1;
                            }
                        }
                    }
                    else
                    {
                        // Without search, the known addresses of the chosen template and the
                        // numbered "ム로에" markers are set to consecutive free addresses.
                        for (int j = 0; j < onerow_num; j++)
                        {
                            part_sb.Replace("RowAddr=\"" + rowaddr_sr_init_list[j] + "\"", "RowAddr=\"" + rowaddr_used_idx + "\"");
                            part_sb.Replace("ム로에" + j.ToString(), rowaddr_used_idx.ToString());
                            rowaddr_used_idx += 1;
                        }
                    }

                    // Per-row replacements: rownae_replace[k][i] holds several find/replace pairs
                    // separated by 'も'.
                    if (rownae_replace != null && rownae_replace[k].Count > i)
                    {
                        string[] rownae_replace_att = rownae_replace[k][i].Split('も');

                        foreach (string ssa in rownae_replace_att) 
                        {
                            string[] ssa_ok = ssa.Split('ヲ');

                            if (ssa_ok.Length >= 2) part_sb.Replace(ssa_ok[0], get_text(ssa_ok[1]).Replace(sero_linechange, se_linechange));
                        }
                    }

                    body_sb.Append(part_sb);
                    part_sb.Clear();

                }

                // Removes "は" markers numbered from dellhap_num down to 0, then any bare ones.
                // Going downward keeps "は1" from being cut out of "は12" and leaving a stray "2".
                if (dellhap_num > 0)
                {
                    for (int j = dellhap_num; j >= 0; j--)
                    {
                        body_sb.Replace("は" + j.ToString(), "");
                    }
                    body_sb.Replace("は", "");
                }

                // Table-wide replacements run over the finished body, with both parts passed
                // through get_text and line-break conversion.
                if (nae_replace != null && nae_replace.Count > k)
                {
                    foreach (string ssa in nae_replace[k])
                    {
                        string[] ssa_ok = ssa.Split('ヲ');
                        if (ssa_ok.Length >= 2) body_sb.Replace(get_text(ssa_ok[0]).Replace(sero_linechange, se_linechange), get_text(ssa_ok[1]).Replace(sero_linechange, se_linechange));
                    }
                }

                page_sb.Append(body_sb);
                body_sb.Clear();

                // Tables with tail rows get t3, or the tail2 template for the second table when
                // tail2 is set; tables without tail rows only get a closing </TABLE>.
                if (table_tail_linenum[k] > 0)
                {

                    if (k == 1 && tail2 != "")
                    {
                        part_sb.Append(get_fromfile(hwpfilepath + tail2));
                    }
                    else
                    {
                        part_sb.Append(get_fromfile(hwpfilepath + "t3"));
                    }

                    if (auto_search[7].ToString() == "1")
                    {
                        string xx6 = find_xmlxx_stringbuilder(part_sb, "RowAddr=\"");
                        if (xx6 != "")
                        {
                            try
                            {
                                // Found addresses are first swapped for "へ" placeholders and only
                                // then for new numbers, so a new address equal to an old one still
                                // waiting is not rewritten a second time.
                                List<string> temp_list = new List<string>();

                                int int_ = int.Parse(xx6.Replace('"', 'レ').Split('レ')[1]);
                               
                                for (int j = 0; j < table_tail_linenum[k]; j++)
                                {
                                    string temp = "へ" + conv_2num(j);
                                    
                                    part_sb.Replace("RowAddr=\"" + int_ + "\"", temp);

                                    temp_list.Add(temp);

                                    int_ += 1;
                                }

                                for (int j = 0; j < table_tail_linenum[k]; j++)
                                {
                                    part_sb.Replace(temp_list[j], "RowAddr=\"" + rowaddr_used_idx + "\"");

                                    rowaddr_used_idx += 1;
                                }

                                
                            }
                            catch
                            {
                                part_sb.Replace(xx6, "RowAddr=\"" + rowaddr_used_idx + "\"");

                                rowaddr_used_idx += 1;
                            }
                        }
                    }
                    else
                    {
                        // Without search, the default RowAddr="5" and the numbered "ム로에" markers
                        // are set to consecutive free addresses.
                        for (int j = 0; j < table_tail_linenum[k]; j++)
                        {
                            part_sb.Replace("RowAddr=\"5\"", "RowAddr=\"" + rowaddr_used_idx + "\"");
                            part_sb.Replace("ム로에" + j.ToString(), rowaddr_used_idx.ToString());
                            rowaddr_used_idx += 1;
                        }
                    }

                    if (replace_tabletail != null && replace_tabletail.Count > k)
                    {
                        foreach (string ssa in replace_tabletail[k])
                        {
                            string[] ssa_ok = ssa.Split('ヲ');
                            if (ssa_ok.Length >= 2) part_sb.Replace(get_text(ssa_ok[0]), get_text(ssa_ok[1]).Replace(sero_linechange, se_linechange));
                        }
                    }

                    // Tail markers follow the same positional or numbered scheme as the head,
                    // using flag 2 of nonumber and nae_tabletail.
                    if (nonumber[2].ToString() == "1")
                    {
                        int c_1 = 0;

                        for (int j = 0; j < part_sb.Length; j++)
                        {
                            if (part_sb[j].ToString() == "レ")
                            {
                                part_sb.Replace("レ", get_text(nae_tabletail[k][c_1]).Replace(sero_linechange, se_linechange), j, 1);

                                c_1++;
                            }

                        }
                    }
                    else if (nae_tabletail != null && nae_tabletail.Count > k)
                    {
                        for (int j = (nae_tabletail[k].Count - 1); j >= 0; j--)
                        {
                            part_sb.Replace("レ" + j.ToString(), get_text(nae_tabletail[k][j]).Replace(sero_linechange, se_linechange));
                        }
                    }

                    if (hakgi != "") part_sb.Replace("○학기", hakgi + "학기");

                    // The 시간 placeholder gets the number of data rows in this table.
                    part_sb.Replace("○시간", row.Count + "시간");
                }
                else
                {
                    part_sb.Append("</TABLE>");
                }

                // "</TABLE>" has 'E' just before its last character, so the tag is added only when
                // the text does not already end that way.
                if (part_sb.ToString()[part_sb.Length - 2].ToString() != "E") part_sb.Append("</TABLE>");

                page_sb.Append(part_sb);
                part_sb.Clear();

            }

            // The closing template b ends the document after the last table.
            page_sb.Append(get_fromfile(hwpfilepath + "b"));

            savefilename = fix_hwpfilename(savefilename);

            // An empty name gets a default, and ".hwp" is added to names that do not end in it;
            // "report" becomes "report.hwp".
            if (savefilename == "") savefilename = "한글변환파일.hwp";
            else if (savefilename.Length <= 5 || savefilename.Substring(savefilename.Length - 4) != ".hwp") savefilename = savefilename + ".hwp";

            // The file goes into the hwp folder under the working directory, which must already
            // exist for StreamWriter. StreamWriter writes UTF-8 by default.
            string filename = "hwp\\" + savefilename;

            StreamWriter sw = new StreamWriter(filename);

            sw.Write(page_sb);

            sw.Close();

            Cursor.Current = Cursors.Default;

            // When ee_hwpopen is set, the file is opened with the program the system links to its
            // extension.
            if (this.ee_hwpopen) Process.Start(filename);

        }

        /// <summary>
        /// Opens a Jet OLE DB connection to year_table.mdb in the working directory, passes it to
        /// the overload that takes a connection, then closes it.
        /// </summary>
        public void hml_btime(string syear, string hakgi)
        {
            OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb");
            conn.Open();
            hml_btime(syear, hakgi, conn);
            conn.Close();

        }

    }

}
